/*
 * Caches, in Awake, the Text on the child named CombinationText for derived code to set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_CombinationVw : XUIWidget
{
    protected Text CombinationText;

    protected override void Awake()
    {
        base.Awake();
        CombinationText = XTransform.FindInChild(transform, "CombinationText").GetComponent<Text>();
    }
}
