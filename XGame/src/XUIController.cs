using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every panel. GameGui parents it under its Layer, sets Property and calls Open; Close
/// hides it, and destroys it when DestoryOnClose is set.
/// </summary>
public class XUIController : MonoBehaviour
{
    // The layer each screen's prefab is authored with; a screen not listed here is a pop-up.
    static readonly Dictionary<string, GameUILayer> s_layers = new Dictionary<string, GameUILayer>
    {
        { "Panel_CheckVersion", GameUILayer.FIXED }, { "Panel_Splash", GameUILayer.FIXED },
        { "Panel_MainMenu", GameUILayer.FIXED }, { "Panel_TexasTable", GameUILayer.FIXED },
        { "Panel_SystemNotice", GameUILayer.TOP }, { "Panel_WaitingTips", GameUILayer.TOP },
        { "Panel_TxGuide", GameUILayer.TOP },
    };

    GameUILayer? m_layer;
    public GameUILayer Layer
    {
        get
        {
            GameUILayer layer;
            if (m_layer == null) m_layer = s_layers.TryGetValue(GetType().Name, out layer) ? layer : GameUILayer.POPUP;
            return m_layer.Value;
        }
        set { m_layer = value; }
    }

    public XTable Property { get; set; }
    public bool DestoryOnClose = true;
    public bool IsShow { get; private set; }
    protected bool m_useTween = true;
    protected GameObject m_blocker;

    public RectTransform rectTransform { get { return transform as RectTransform; } }

    protected virtual void Awake()
    {
        if (Property == null) Property = new XTable();
        LoadPrefabFields(this);
    }

    protected virtual void Start() { }
    protected virtual void OnEnable() { }
    protected virtual void OnDisable() { }
    protected virtual void OnDestroy() { DestroyBlocker(m_blocker); }

    public virtual void Open()
    {
        IsShow = true;
        if (!gameObject.activeSelf) gameObject.SetActive(true);
        transform.SetAsLastSibling();
        if (m_useTween && gameObject.activeInHierarchy) StartCoroutine(OpenTween());
    }

    public virtual void Close()
    {
        IsShow = false;
        DestroyBlocker(m_blocker);
        m_blocker = null;
        if (DestoryOnClose) Destroy(gameObject);
        else if (gameObject.activeSelf) gameObject.SetActive(false);
    }

    // Scales the panel up from 80% to full size over 0.2 s of real time.
    IEnumerator OpenTween()
    {
        const float duration = 0.2f;
        for (float t = 0; t < duration; t += Time.unscaledDeltaTime)
        {
            transform.localScale = Vector3.one * (0.8f + 0.2f * t / duration);
            yield return null;
        }
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// A full-screen transparent graphic under the root canvas, sorted just below this panel, so
    /// clicks outside the panel are swallowed.
    /// </summary>
    protected virtual GameObject CreateBlocker(Canvas rootCanvas)
    {
        var blocker = new GameObject("Blocker", typeof(RectTransform));
        var rt = (RectTransform)blocker.transform;
        rt.SetParent(rootCanvas.transform, false);
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.sizeDelta = Vector2.zero;
        var own = GetComponent<Canvas>();
        var canvas = blocker.AddComponent<Canvas>();
        canvas.overrideSorting = true;
        canvas.sortingOrder = own != null && own.overrideSorting ? own.sortingOrder - 1 : rootCanvas.sortingOrder + 1;
        blocker.AddComponent<GraphicRaycaster>();
        blocker.AddComponent<Image>().color = Color.clear;
        return blocker;
    }

    protected virtual void DestroyBlocker(GameObject blocker)
    {
        if (blocker != null) Destroy(blocker);
    }

    /// <summary>
    /// Fills every empty field marked [XUIPrefab] with the prefab "GUI/Prefabs/<path>" (or its
    /// component of the field's type).
    /// </summary>
    internal static void LoadPrefabFields(Component owner)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type type = owner.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(flags))
            {
                var attr = (XUIPrefabAttribute)Attribute.GetCustomAttribute(field, typeof(XUIPrefabAttribute));
                if (attr == null || field.GetValue(owner) as UnityEngine.Object != null) continue;
                GameObject prefab = GameApp.Asset.Load<GameObject>("GUI/Prefabs/" + attr.Path);
                if (prefab == null) continue;
                if (field.FieldType == typeof(GameObject)) field.SetValue(owner, prefab);
                else if (typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(owner, prefab.GetComponent(field.FieldType));
            }
        }
    }
}
