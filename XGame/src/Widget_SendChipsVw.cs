/*
 * Serves as a base for one send-chips list row: after the base Awake, it looks up each control
 * once by its path under this row's transform and keeps it in a protected field for subclasses to
 * fill and wire. The paths must match the row prefab's hierarchy, so renaming or moving a child
 * changes which object, if any, each field refers to.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// View base for one row in the send-chips list; controls are found by path in Awake.
/// </summary>
public class Widget_SendChipsVw : XUIWidget
{
    protected Button SendBtn;
    protected Image HeadIcon;
    protected Text PlayerNameTxt;
    protected Image VipIcon;
    protected Text LvTxt;
    protected Text ChipsNumTxt;
    protected Text SendBtnTxt;
    protected Image ChipsIcon;
    protected Text RewardNum;
    protected Text SendTxt;
    protected Image Watch;

    /// <summary>
    /// RewardNum sits under ChipsIcon, so hiding the icon also hides the amount.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        SendBtn = XTransform.FindInChild(this.transform, "SendBtn").GetComponent<Button>();
        HeadIcon = XTransform.FindInChild(this.transform, "HeadBg/HeadIcon").GetComponent<Image>();
        PlayerNameTxt = XTransform.FindInChild(this.transform, "HeadBg/PlayerNameTxt").GetComponent<Text>();
        // VipIcon is a child of the name text, so hiding the name text also hides the VIP badge.
        VipIcon = XTransform.FindInChild(this.transform, "HeadBg/PlayerNameTxt/VipIcon").GetComponent<Image>();
        LvTxt = XTransform.FindInChild(this.transform, "HeadBg/LvTxt").GetComponent<Text>();
        ChipsNumTxt = XTransform.FindInChild(this.transform, "HeadBg/ChipsNumTxt").GetComponent<Text>();
        // The label lives under the send button, so it moves and hides with that button.
        SendBtnTxt = XTransform.FindInChild(this.transform, "SendBtn/SendBtnTxt").GetComponent<Text>();
        ChipsIcon = XTransform.FindInChild(this.transform, "ChipsIcon").GetComponent<Image>();
        RewardNum = XTransform.FindInChild(this.transform, "ChipsIcon/RewardNum").GetComponent<Text>();
        SendTxt = XTransform.FindInChild(this.transform, "SendTxt").GetComponent<Text>();
        Watch = XTransform.FindInChild(this.transform, "HeadBg/Watch").GetComponent<Image>();
    }
}
