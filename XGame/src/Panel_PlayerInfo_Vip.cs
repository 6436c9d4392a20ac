/*
 * Shows the VIP card for the player's level, the point total and the progress toward that level's
 * point figure; the button opens the VIP panel if it is not already open.
 */
using System;
using UnityEngine;

public class Panel_PlayerInfo_Vip : Panel_PlayerInfo_VipVw
{
    public bool IsInstantiated { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        IsInstantiated = true;
        VipBtn.onClick.AddListener(OnOpenVip);
    }

    private void OnOpenVip()
    {
        if (GameApp.Gui.IsOpenUI("Panel_VIP") == false)
        {
            GameApp.Gui.OpenUI<Panel_VIP>("Panel_VIP");
        }
    }

    public void SetData(PlayerVipInfo info)
    {
        VipImg.sprite = VipSystem.GetVipCardImg(info.VipLevel);
        XUIUtility.Format(VipPointText, info.VipPoint);
        // A level without a row or a zero point value shows 0, as Panel_VIP does.
        int maxPoint = D_Vip.Find(info.VipLevel) != null ? D_Vip.Find(info.VipLevel).Point : 0;
        float percent = maxPoint <= 0 ? 0 : (float)info.VipPoint / maxPoint;
        Progress.fillAmount = percent;
        // The text is not clamped, so 1500 of 1000 reads 150 % while the bar, clamped by Image, is
        // simply full.
        ProgressText.text = percent.ToString("p0");
    }
}
