/*
 * Binds the VIP tab's card image, point text, progress bar and its label, and the VIP button by
 * child path in Awake. The bar and its label sit under VipPointText's background.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Panel_PlayerInfo_VipVw : XUIController
{
    protected Image VipImg;
    protected Text VipPointText;
    protected Image Progress;
    protected Text ProgressText;
    protected Button VipBtn;

    protected override void Awake()
    {
        base.Awake();
        VipImg = XTransform.FindInChild(transform, "Image/VipImg").GetComponent<Image>();
        VipPointText = XTransform.FindInChild(transform, "VipPointText").GetComponent<Text>();
        Progress = XTransform.FindInChild(transform, "VipPointText/Background/Progress").GetComponent<Image>();
        ProgressText = XTransform.FindInChild(transform, "VipPointText/Background/ProgressText").GetComponent<Text>();
        VipBtn = XTransform.FindInChild(transform, "VipBtn").GetComponent<Button>();
    }
}
