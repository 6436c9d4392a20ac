/*
 * Looks up the VIP panel's child components by fixed hierarchy paths in Awake and exposes them to
 * Panel_VIP as protected fields. The paths must match the panel prefab's layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_VIPVw : XUIController
{
    protected override void Awake()
    {
        base.Awake();

        // Receives the card sprite for the player's current level.
        CurLevelBg = XTransform.FindInChild(transform, "Bg/CurLevelBg").GetComponent<Image>();

        // Shows the next level's card and is hidden once the player is at max VIP.
        NextLevelBg = XTransform.FindInChild(transform, "Bg/NextLevel/NextLevelBg").GetComponent<Image>();

        CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();

        ProgramText = XTransform.FindInChild(transform, "ProgressBg/Image/ProgramText").GetComponent<Text>();

        ProgramPercent = XTransform.FindInChild(transform, "ProgressBg/ProgramPercent").GetComponent<Text>();

        // Shown in place of the next-level card only at max VIP.
        LevelMaxTxt = XTransform.FindInChild(transform, "Bg/NextLevel/LevelMaxTxt").GetComponent<Text>();

        ScrollView = XTransform.FindInChild(transform, "ScrollView/ScrollView").GetComponent<ScrollRect>();

        // Parent under which Panel_VIP creates the privilege rows.
        Content = XTransform.FindInChild(transform, "ScrollView/ScrollView/Viewport/Content").GetComponent<VerticalLayoutGroup>();

        Progress = XTransform.FindInChild(transform, "ProgressBg/Progress").GetComponent<Image>();

        // Parent of both the progress bar and the percent text, so hiding it at max VIP hides the
        // whole progress display.
        ProgressBg = XTransform.FindInChild(transform, "ProgressBg").GetComponent<Image>();
    }

    protected Image CurLevelBg;

    protected Image NextLevelBg;

    protected Button CloseBtn;

    protected Text ProgramText;

    protected Text ProgramPercent;

    protected Text LevelMaxTxt;

    protected ScrollRect ScrollView;

    protected VerticalLayoutGroup Content;

    protected Image Progress;

    protected Image ProgressBg;
}
