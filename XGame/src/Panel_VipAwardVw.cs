/*
 * Finds the reward popup's text fields and send button by child path in Awake, for Panel_VipAward
 * to fill and wire.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_VipAwardVw : XUIController
{
    protected override void Awake()
    {
        base.Awake();

        LeftDayText = XTransform.FindInChild(transform, "Image/LeftDayText").GetComponent<Text>();

        RewardNum = XTransform.FindInChild(transform, "RewardNum").GetComponent<Text>();

        DesText = XTransform.FindInChild(transform, "DesText").GetComponent<Text>();

        SendBtn = XTransform.FindInChild(transform, "SendBtn").GetComponent<Button>();
    }

    protected Text LeftDayText;

    protected Text RewardNum;

    protected Text DesText;

    protected Button SendBtn;
}
