/*
 * Binds the invite pop-up's twelve widgets from the prefab hierarchy in Awake;
 * Panel_InviteFromFriend then wires the buttons and fills the labels with the invitor's data.
 */
using UnityEngine.UI;

/// <summary>
/// View base for the invite pop-up; fields are found by child path and stay null until Awake runs.
/// </summary>
public class Panel_InviteFromFriendVw : XUIController
{
    protected Image HeadIcon;
    protected Text PlayerName;
    protected Text PlayerLevel;
    protected Text Chips;
    protected Text CarryChips;
    protected Text BlindText;
    protected Text LeftTime;
    protected Button CloseBtn;
    protected Button OkBtn;
    protected Button RefuseBtn;
    protected Image VipIcon;
    protected Image Watch;


    protected override void Awake()
    {
        // Base setup runs before the lookups, and a subclass must call this Awake first for its
        // own listeners to find the widgets.
        base.Awake();
        HeadIcon = XTransform.FindInChild(this.transform, "Bg/HeadBg/HeadIcon").GetComponent<Image>();
        PlayerName = XTransform.FindInChild(this.transform, "Bg/HeadBg/PlayerName").GetComponent<Text>();
        // The path segment is spelled PlayeLevel and must match the child name exactly as written.
        PlayerLevel = XTransform.FindInChild(this.transform, "Bg/HeadBg/PlayeLevel").GetComponent<Text>();
        Chips = XTransform.FindInChild(this.transform, "Bg/HeadBg/Chips").GetComponent<Text>();
        // The subclass saves this label's prefab color as the default it restores after showing
        // red.
        CarryChips = XTransform.FindInChild(this.transform, "Bg/Line/CarryChips").GetComponent<Text>();
        BlindText = XTransform.FindInChild(this.transform, "Bg/Line/BlindText").GetComponent<Text>();
        // The subclass's leftTime setter rewrites this label on every countdown change.
        LeftTime = XTransform.FindInChild(this.transform, "Bg/LeftTime").GetComponent<Text>();
        CloseBtn = XTransform.FindInChild(this.transform, "CloseBtn").GetComponent<Button>();
        OkBtn = XTransform.FindInChild(this.transform, "OkBtn").GetComponent<Button>();
        // "RefuseBtn " ends in a space, which must match the child name in the prefab.
        RefuseBtn = XTransform.FindInChild(this.transform, "RefuseBtn ").GetComponent<Button>();
        // Here VipIcon sits directly under HeadBg, unlike Panel_FriendAcceptVw, where it is nested
        // under PlayerName.
        VipIcon = XTransform.FindInChild(this.transform, "Bg/HeadBg/VipIcon").GetComponent<Image>();
        Watch = XTransform.FindInChild(this.transform, "Bg/HeadBg/Watch").GetComponent<Image>();
    }
}
