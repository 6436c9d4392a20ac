using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the Widget_* views: the panel life cycle without the layer registry.
/// </summary>
public class XUIWidget : MonoBehaviour
{
    public RectTransform rectTransform { get { return transform as RectTransform; } }

    protected virtual void Awake() { XUIController.LoadPrefabFields(this); }
    protected virtual void Start() { }
    protected virtual void OnEnable() { }
    protected virtual void OnDisable() { }
    protected virtual void OnDestroy() { }

    /// <summary>
    /// Calls the action once after the given seconds, unless the widget is disabled or destroyed
    /// first.
    /// </summary>
    public Coroutine SetTimeOut(float seconds, Action action)
    {
        return StartCoroutine(TimeOut(seconds, action));
    }

    IEnumerator TimeOut(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        if (action != null) action();
    }
}
