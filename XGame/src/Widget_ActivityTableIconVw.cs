/*
 * Caches a background and a mask image from children in Awake, plus a Button on the widget's own
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_ActivityTableIconVw : XUIWidget
{
    protected Image BgImg;

    protected Image MaskImg;

    protected Button Widget_ActivityTableIcon;

    protected override void Awake()
    {
        base.Awake();
        BgImg = XTransform.FindInChild(transform, "BgImg").GetComponent<Image>();
        MaskImg = XTransform.FindInChild(transform, "MaskImg").GetComponent<Image>();
        // The button is read from the root transform rather than a child, so it sits on the widget
        // object itself.
        Widget_ActivityTableIcon = transform.GetComponent<Button>();
    }
}
