using System.Collections.Generic;

/// <summary>
/// The chip shop: its offers, the player's total recharge bonus and the panel that sells them.
/// </summary>
public class RechargeSystem : KernelSystem
{
    /// <summary>What a payment buys; SDKHelper.Pay sends HalfMonthCard as its own kind.</summary>
    public enum ERechargeType
    {
        Chips,
        HalfMonthCard,
        SlotMation,
        Champion,
        ChangeNameCard,
    }

    public List<RechargeChipInfo> ChipInfos = new List<RechargeChipInfo>();
    /// <summary>The player's bonus percent added to every chip offer.</summary>
    public int TotalAdd { get; private set; }

    public override bool Init() { return true; }
    public override void OnQuit() { }
    public override void OnUpdate(float timespan) { }

    public override void Clear()
    {
        ChipInfos.Clear();
        TotalAdd = 0;
    }

    public override void OnEnterGame()
    {
        C2GReqRechargeChipList();
    }

    public void ShowBuyChipPanel()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_Recharge"))
        {
            GameApp.Gui.OpenUI<Panel_Recharge>("Panel_Recharge");
        }
    }

    public void C2GReqRechargeChipList()
    {
        GameApp.Client.Send2Game(new C2GReqRechargeChipListMessage());
    }

    public void G2CSendRechargeChipList(G2CSendRechargeChipListMessage msg)
    {
        TotalAdd = msg.TotalAdd;
        ChipInfos = msg.Chips ?? new List<RechargeChipInfo>();
        Panel_MainMenu menu;
        if (GameApp.Gui.IsOpenUI<Panel_MainMenu>("Panel_MainMenu", out menu))
        {
            menu.UpdateRechargeAdd();
        }
        Panel_Recharge panel;
        if (GameApp.Gui.IsOpenUI<Panel_Recharge>("Panel_Recharge", out panel))
        {
            panel.UpdateList();
        }
    }
}
