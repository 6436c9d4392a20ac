/*
 * Finds the statistics scroll view and its Content in Awake; Content's vertical layout stacks the
 * rows the subclass adds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_PlayerInfo_InfoVw : XUIController
{
    protected ScrollRect ScrollView;
    protected VerticalLayoutGroup Content;

    protected override void Awake()
    {
        base.Awake();
        ScrollView = XTransform.FindInChild(transform, "ScrollView").GetComponent<ScrollRect>();
        Content = XTransform.FindInChild(transform, "ScrollView/Viewport/Content").GetComponent<VerticalLayoutGroup>();
    }
}
