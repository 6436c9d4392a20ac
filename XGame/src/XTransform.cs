using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Transform helpers of the views, usable as static calls or extension methods.
/// </summary>
public static class XTransform
{
    /// <summary>
    /// The child at a relative path ("a/b"); if there is none, the first descendant with that name.
    /// </summary>
    public static Transform FindInChild(this Transform parent, string name)
    {
        if (parent == null) return null;
        Transform found = parent.Find(name);
        if (found != null) return found;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name) return child;
            found = FindInChild(child, name);
            if (found != null) return found;
        }
        return null;
    }

    public static Transform FindInChild(this Component parent, string name)
    {
        return parent == null ? null : FindInChild(parent.transform, name);
    }

    public static void ActiveGameobject(this GameObject gameObject, bool isEnable)
    {
        if (gameObject != null && gameObject.activeSelf != isEnable) gameObject.SetActive(isEnable);
    }

    public static void ActiveGameobject(this Component transform, bool isEnable)
    {
        if (transform != null) ActiveGameobject(transform.gameObject, isEnable);
    }

    public static void IsEnable(this Selectable selectable, bool enable)
    {
        if (selectable != null) selectable.interactable = enable;
    }

    /// <summary>
    /// A copy of the prefab under the parent, keeping its local layout, named without "(Clone)".
    /// uiLayer puts it on the parent's layer, recursively also its descendants.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab, bool uiLayer = false, bool recursively = false)
    {
        GameObject go = Object.Instantiate(prefab, parent.transform, false);
        go.name = XUtility.CutCloneMarkForName(go.name);
        if (uiLayer) SetLayer(go.transform, parent.layer, recursively);
        return go;
    }

    public static T AddChild<T>(GameObject parent, GameObject prefab, bool uiLayer = false, bool recursively = false) where T : Component
    {
        return AddChild(parent, prefab, uiLayer, recursively).GetComponent<T>();
    }

    static void SetLayer(Transform t, int layer, bool recursively)
    {
        t.gameObject.layer = layer;
        if (!recursively) return;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i), layer, true);
    }

    /// <summary>
    /// Children are detached before they are destroyed, so childCount is 0 at once.
    /// </summary>
    public static void DestroyChildren(this Transform parent)
    {
        foreach (Transform child in GetChildList(parent))
        {
            child.SetParent(null, false);
            Object.Destroy(child.gameObject);
        }
    }

    public static List<Transform> GetChildList(this Transform parent)
    {
        var list = new List<Transform>(parent.childCount);
        for (int i = 0; i < parent.childCount; i++) list.Add(parent.GetChild(i));
        return list;
    }

    public static void SetLocalX(this Transform t, float x)
    {
        Vector3 p = t.localPosition;
        p.x = x;
        t.localPosition = p;
    }

    public static void SetLocalScaleY(this Transform t, float y)
    {
        Vector3 s = t.localScale;
        s.y = y;
        t.localScale = s;
    }
}
