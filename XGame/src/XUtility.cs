using System.IO;
using UnityEngine;

/// <summary>
/// Scene-object and file helpers.
/// </summary>
public static class XUtility
{
    /// <summary>
    /// The first descendant of root (depth first) with the name, or null.
    /// </summary>
    public static GameObject FindGameObjectRecursively(GameObject root, string name)
    {
        if (root == null) return null;
        Transform t = root.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject child = t.GetChild(i).gameObject;
            if (child.name == name) return child;
            GameObject found = FindGameObjectRecursively(child, name);
            if (found != null) return found;
        }
        return null;
    }

    public static string CutCloneMarkForName(string name)
    {
        const string mark = "(Clone)";
        while (name.EndsWith(mark)) name = name.Substring(0, name.Length - mark.Length).TrimEnd();
        return name;
    }

    public static T FindOrCreateComponent<T>(this GameObject parent) where T : Component
    {
        T component = parent.GetComponent<T>();
        return component != null ? component : parent.AddComponent<T>();
    }

    public static T FindOrCreateComponent<T>(this Component parent) where T : Component
    {
        return FindOrCreateComponent<T>(parent.gameObject);
    }

    public static string StreamingAssetsPath(string relativePath)
    {
        return Path.Combine(Application.streamingAssetsPath, relativePath);
    }

    /// <summary>
    /// The whole file as text; empty when it is missing.
    /// </summary>
    public static string ReadTextFromStreamingAssets(string path)
    {
        return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
    }
}
