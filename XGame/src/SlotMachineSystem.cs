/*
 * Client-side slot machine state and messaging. The request methods send game messages, except
 * buying, which goes through SDKHelper.Pay. Reply handlers store what they receive and forward it
 * to Panel_SlotMachine only when that panel is open. Panel info stores TopInfo and Tickets before
 * updating the panel; spin results are passed straight to the panel's Bingo. UsableCount is read
 * from the player's ticket attribute and copied into GameApp.RedSystem.SlotsTotalNum.
 */
using System.Collections.Generic;
public class SlotMachineSystem : KernelSystem
{
    public enum ESlotType
    {
        SEVEN = 1,
        BAR = 2,
        LEMON = 3,
        DIAMOND = 4,
        CHERRY = 5,
        BELL = 6,
        WATERMELON = 7
    }
    public int UsableCount { get; private set; }
    public BlasterTop TopInfo { get; private set; }

    public List<BlasterTicket> Tickets { get; private set; }

    public override bool Init()
    {
        return true;
    }

    public override void Clear()
    {
    }

    public override void OnQuit()
    {
    }

    public override void OnUpdate(float timespan)
    {
    }

    /// <summary>
    /// 请求老虎机中奖
    /// </summary>
    public void C2GBlasterToGame()
    {
        GameApp.Client.Send2Game(new C2GBlasterToGameMessage());
    }

    /// <summary>
    ///  请求老虎机界面信息
    /// </summary>
    public void C2GReqBlasterPanelToGame()
    {
        GameApp.Client.Send2Game(new C2GReqBlasterPanelToGameMessage());
    }

    /// <summary>
    /// 请求购买老虎机次数
    /// </summary>
    public void C2GReqBuyBlasterTicket(BlasterTicket ticket)
    {
        // No game message is sent here, and UsableCount does not change until UpdateUsableCount
        // next runs.
        SDKHelper.Pay(RechargeSystem.ERechargeType.SlotMation, ticket.ItemId, ticket.ProductId, ticket.Cash);
    }

    /// <summary>
    /// 返回老虎机中奖结果
    /// </summary>
    public void G2CBlasterResultToClient(G2CBlasterResultToClientMessage msg)
    {
        // When the panel is closed the result is dropped, since nothing stores it.
        if (GameApp.Gui.IsOpenUI<Panel_SlotMachine>("Panel_SlotMachine", out Panel_SlotMachine panel))
        {
            panel.Bingo(msg.BlasterResult);
        }
    }

    /// <summary>
    /// 返回老虎机界面信息
    /// </summary>
    public void G2CResBlasterPanelResultToClient(G2CResBlasterPanelResultToClientMessage msg)
    {

        // These are stored before the panel check, so they are kept even while the panel is
        // closed.
        TopInfo = msg.BlasterTop;
        Tickets = msg.BlasterTicket;


        if (GameApp.Gui.IsOpenUI<Panel_SlotMachine>("Panel_SlotMachine", out Panel_SlotMachine panel))
        {
            panel.UpdateData();
        }
    }

    public void UpdateUsableCount()
    {
        UsableCount = (int)GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.BLASTER_TICKET);

        if (GameApp.Gui.IsOpenUI<Panel_SlotMachine>("Panel_SlotMachine", out Panel_SlotMachine panel))
        {
            panel.UpdateTimes();
        }

        // This is updated whether or not the panel is open.
        GameApp.RedSystem.SlotsTotalNum.Value = UsableCount;
    }


}
