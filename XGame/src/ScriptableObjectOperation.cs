/*
 * Loads ScriptableObject assets of type T through Unity's Resources.Load, which returns null when
 * nothing matches.
 */
using UnityEngine;

public class ScriptableObjectOperation
{
    public static T LoadInstance<T>(string path) where T : ScriptableObject
    {
        return Resources.Load<T>(path);
    }

    private static T CreateInstance<T>(string path) where T : ScriptableObject
    {
        return ScriptableObject.CreateInstance<T>();
    }
}
