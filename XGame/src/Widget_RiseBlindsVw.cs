/*
 * Caches, in Awake, the Text on the child named RiseBlindsText for derived code.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_RiseBlindsVw : XUIWidget
{
    protected Text RiseBlindsText;

    protected override void Awake()
    {
        base.Awake();
        RiseBlindsText = XTransform.FindInChild(transform, "RiseBlindsText").GetComponent<Text>();
    }
}
