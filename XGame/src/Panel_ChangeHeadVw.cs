/*
 * Resolves the head-picker widgets by child path in Awake, including the arrow buttons and a
 * looping horizontal scroll view, and stores them in protected fields for a subclass to drive.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_ChangeHeadVw : XUIController
{
    protected Button CloseBtn;
    protected ToggleGroup ToggleGroup;
    protected Image HeadBg;
    protected Button UseBtn;
    protected Text UseBtnText;
    protected Text ChipsText;
    protected Text LevelText;
    protected Button LeftBtn;
    protected Button RightBtn;
    protected LoopHorizontalScrollRect3D ScrollView;

    protected override void Awake()
    {
        base.Awake();
        CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
        ToggleGroup = XTransform.FindInChild(transform, "ToggleGroup").GetComponent<ToggleGroup>();
        HeadBg = XTransform.FindInChild(transform, "HeadBg").GetComponent<Image>();
        UseBtn = XTransform.FindInChild(transform, "UseBtn").GetComponent<Button>();
        UseBtnText = XTransform.FindInChild(transform, "UseBtn/UseBtnText").GetComponent<Text>();
        // These two paths run through parents with generic names; each segment must match the
        // hierarchy exactly, including the space and brackets in the second path.
        ChipsText = XTransform.FindInChild(transform, "Text/Image/ChipsText").GetComponent<Text>();
        LevelText = XTransform.FindInChild(transform, "Text (1)/Image/LevelText").GetComponent<Text>();
        LeftBtn = XTransform.FindInChild(transform, "LeftBtn").GetComponent<Button>();
        RightBtn = XTransform.FindInChild(transform, "RightBtn").GetComponent<Button>();
        ScrollView = XTransform.FindInChild(transform, "HeadContent/ScrollView").GetComponent<LoopHorizontalScrollRect3D>();
    }
}
