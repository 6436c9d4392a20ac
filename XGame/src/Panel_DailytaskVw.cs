/*
 * Looks up the panel's scroll view, row container, close button and points slider by child path in
 * Awake, for Panel_Dailytask to use. These paths must match the panel's hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_DailytaskVw : XUIController
{
    protected ScrollRect ScrollView;
    protected VerticalLayoutGroup Content;
    protected Button CloseBtn;
    protected Slider Progress;

    protected override void Awake()
    {
        base.Awake();
        ScrollView = XTransform.FindInChild(transform, "Bg/ScrollView").GetComponent<ScrollRect>();
        Content = XTransform.FindInChild(transform, "Bg/ScrollView/Viewport/Content").GetComponent<VerticalLayoutGroup>();
        CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
        Progress = XTransform.FindInChild(transform, "Progress").GetComponent<Slider>();
    }
}
