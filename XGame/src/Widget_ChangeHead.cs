/*
 * Shows one selectable avatar and works out whether the player owns it, can afford it or lacks
 * chips; SetData must run first because UpdateHead reads the stored config.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Widget_ChangeHead : Widget_ChangeHeadVw
{
    public enum EUseType
    {
        CanUse,
        NeedRecharge,
        NeedBuy,
    }

    private D_HeadIcon config;

    public int Index { get; private set; }
    public int HeadId { get; private set; }

    public EUseType UseType { get; private set; }

    public void SetData(D_HeadIcon data, int index)
    {
        config = data;
        Index = index;
        HeadId = config.HeadId;
        HeadImg.sprite = PlayerSystem.GetPlayerHeadIcon(config.Res);
        HeadName.text = XLocale.Lan(config.Name);
        UpdateHead();
    }

    public void UpdateHead()
    {
        // Ownership wins over price, and a price equal to the chip count still counts as
        // affordable, giving NeedBuy.
        if (GameApp.PlayerSystem.OwnedHeadList.IndexOf(config.HeadId) != -1)
            UseType = EUseType.CanUse;
        else if (config.Price > GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP))
            UseType = EUseType.NeedRecharge;
        else
            UseType = EUseType.NeedBuy;

        XTransform.ActiveGameobject(OwnedText, UseType == EUseType.CanUse);
        XTransform.ActiveGameobject(ChipsIcon, UseType != EUseType.CanUse);
        // N0 adds group separators and no decimals, so 12000 shows as 12,000 under an English
        // culture.
        ChipsText.text = config.Price.ToString("N0");
    }

    public void ChangeOwnedText(string txt)
    {
        OwnedText.text = txt;
    }
}
