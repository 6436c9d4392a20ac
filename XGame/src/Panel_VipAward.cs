/*
 * Shows the daily VIP reward popup, and any close of it, including the send button, first sends
 * the claim request to the server.
 */
using UnityEngine;
using XNetwork;

public class Panel_VipAward : Panel_VipAwardVw
{
    protected override void Awake()
    {
        base.Awake();

        SendBtn.onClick.AddListener(OnGet);
    }

    /// <summary>
    /// Because the claim is sent here, closing the popup by any path counts as claiming the reward.
    /// </summary>
    public override void Close()
    {
        //领取奖励
        GameApp.VipSystem.C2GReqReceiveVipCardReward();
        base.Close();
    }

    private void OnGet()
    {
        Close();
    }

    public void SetData(long chips, int days)
    {
        XUIUtility.Format(DesText, VipSystem.GetVipName(GameApp.MainPlayer.Vip));
        // "N0" adds group separators and no decimals, e.g. 1500000 shows as 1,500,000 in cultures
        // that use commas.
        RewardNum.text = chips.ToString("N0");
        XUIUtility.Format(LeftDayText, days);
    }
}
