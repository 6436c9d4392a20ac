/*
 * View base for a friend row. Awake caches the join and delete buttons, the head, VIP and watch
 * images, the name, level, chips, blind, seat-count and online texts, and the FriendInfo
 * container, all from fixed child paths. Widget_Friend inherits these fields and fills them per
 * friend.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_FriendVw : XUIWidget
{
    protected Button JoinBtn;
    protected Image HeadIcon;
    protected Text PlayerNameTxt;
    protected Image VipIcon;
    protected Text LvTxt;
    protected Text ChipsNumTxt;
    protected Text BlindTxt;
    protected Text PlayerNumTxt;
    protected RectTransform FriendInfo;
    protected Text OnlineTxt;
    protected Button DeleteBtn;
    protected Text JoinBtnText;
    protected Image Watch;

    protected override void Awake()
    {
        base.Awake();
        JoinBtn = XTransform.FindInChild(this.transform, "JoinBtn").GetComponent<Button>();
        HeadIcon = XTransform.FindInChild(this.transform, "HeadBg/HeadIcon").GetComponent<Image>();
        PlayerNameTxt = XTransform.FindInChild(this.transform, "HeadBg/PlayerNameTxt").GetComponent<Text>();
        // VipIcon is nested under PlayerNameTxt, as on the accept panel.
        VipIcon = XTransform.FindInChild(this.transform, "HeadBg/PlayerNameTxt/VipIcon").GetComponent<Image>();
        LvTxt = XTransform.FindInChild(this.transform, "HeadBg/LvTxt").GetComponent<Text>();
        ChipsNumTxt = XTransform.FindInChild(this.transform, "HeadBg/ChipsNumTxt").GetComponent<Text>();
        BlindTxt = XTransform.FindInChild(this.transform, "FriendInfo/BlindTxt").GetComponent<Text>();
        PlayerNumTxt = XTransform.FindInChild(this.transform, "FriendInfo/PlayerNumTxt").GetComponent<Text>();
        // FriendInfo is the parent of BlindTxt and PlayerNumTxt, so hiding it hides both table
        // details together.
        FriendInfo = XTransform.FindInChild(this.transform, "FriendInfo").GetComponent<RectTransform>();
        OnlineTxt = XTransform.FindInChild(this.transform, "OnlineTxt").GetComponent<Text>();
        DeleteBtn = XTransform.FindInChild(this.transform, "DeleteBtn").GetComponent<Button>();
        // JoinBtnText is a child of JoinBtn, so it is hidden whenever the join button is.
        JoinBtnText = XTransform.FindInChild(this.transform, "JoinBtn/JoinBtnText").GetComponent<Text>();
        Watch = XTransform.FindInChild(this.transform, "HeadBg/Watch").GetComponent<Image>();
    }
}
