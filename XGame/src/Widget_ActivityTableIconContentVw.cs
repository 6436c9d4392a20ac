/*
 * Caches, in Awake, the horizontal layout group on the child named Content, so derived code can
 * reach the row it arranges.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_ActivityTableIconContentVw : XUIWidget
{
    protected HorizontalLayoutGroup Content;

    protected override void Awake()
    {
        base.Awake();
        Content = XTransform.FindInChild(transform, "Content").GetComponent<HorizontalLayoutGroup>();
    }
}
