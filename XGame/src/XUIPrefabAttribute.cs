using System;

/// <summary>
/// Marks a field of a panel or widget that is filled with the prefab "GUI/Prefabs/<Path>" when the
/// view awakes.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class XUIPrefabAttribute : Attribute
{
    public string Path { get; private set; }

    public XUIPrefabAttribute(string path) { Path = path; }
}
