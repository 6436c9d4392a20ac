/*
 * View base for a friend-accept panel. Awake runs the base setup, then looks up fixed child paths
 * under this transform. It caches the head, VIP and watch images, the name, level, chips and title
 * texts, and the close, agree and refuse buttons as protected fields for a subclass to fill and
 * wire. The prefab hierarchy must match these paths exactly.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_FriendAcceptVw : XUIController
{
    protected Image HeadIcon;
    protected Text PlayerName;
    protected Image VipIcon;
    protected Text LvText;
    protected Text ChipsNum;
    protected Image Watch;
    protected Text MyName;
    protected Button CloseBtn;
    protected Button AgreeBtn;
    protected Button RefuseBtn;


    protected override void Awake()
    {
        // The base Awake runs before the lookups, so the controller's own setup comes first.
        base.Awake();
        HeadIcon = XTransform.FindInChild(this.transform, "Bg/HeadBg/HeadIcon").GetComponent<Image>();
        PlayerName = XTransform.FindInChild(this.transform, "Bg/HeadBg/PlayerName").GetComponent<Text>();
        // VipIcon is nested under the PlayerName text, not directly under HeadBg.
        VipIcon = XTransform.FindInChild(this.transform, "Bg/HeadBg/PlayerName/VipIcon").GetComponent<Image>();
        LvText = XTransform.FindInChild(this.transform, "Bg/HeadBg/LvText").GetComponent<Text>();
        ChipsNum = XTransform.FindInChild(this.transform, "Bg/HeadBg/ChipsNum").GetComponent<Text>();
        Watch = XTransform.FindInChild(this.transform, "Bg/HeadBg/Watch").GetComponent<Image>();
        MyName = XTransform.FindInChild(this.transform, "Title/MyName").GetComponent<Text>();
        CloseBtn = XTransform.FindInChild(this.transform, "CloseBtn").GetComponent<Button>();
        AgreeBtn = XTransform.FindInChild(this.transform, "AgreeBtn").GetComponent<Button>();
        RefuseBtn = XTransform.FindInChild(this.transform, "RefuseBtn").GetComponent<Button>();
    }
}
