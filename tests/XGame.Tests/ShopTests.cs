using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 35 and 36: the chip shop and the slot machine; payments through the stand-in kit, which answers unpaid.</summary>
[Collection("Game")]
public class ShopTests
{
    static void Attribute(Harness h, PlayerAttributeType type, long value) =>
        h.Send(new G2CSendPlayerCurrencyInfoMessage { PlayerAttributeInfo = { new PlayerAttributeInfo { AttributeType = (int)type, AttributeValue = value } } });

    // The kit's lines ("InnotechSDK.Pay PRODUCT ...") written while the action runs.
    static string[] Payments(Action action)
    {
        var sw = new StringWriter(); var old = Console.Out; Console.SetOut(sw);
        try { action(); } finally { Console.SetOut(old); }
        return sw.ToString().Split('\n').Where(l => l.StartsWith("InnotechSDK.Pay ")).ToArray();
    }

    static Harness SlotMachine(long spins, int vip = 2)
    {
        var h = Harness.InLobby();
        Attribute(h, PlayerAttributeType.BLASTER_TICKET, spins);
        h.Send(new G2CSendPlayerVipInfoPanelMessage { CurrLevel = vip });
        h.RunUntil(() => GameApp.MainPlayer.Vip == vip);
        h.Do("click SlotsBtn");
        h.WaitFor<C2GReqBlasterPanelToGameMessage>();
        var info = new G2CResBlasterPanelResultToClientMessage
        {
            BlasterTop = new BlasterTop { CurPot = 5000, LastWinnerName = "Ann", LastPot = 700 },
            BlasterTicket = { new BlasterTicket { ItemId = 1, TicketsNum = 5, Cash = 99, ProductId = "t5" }, new BlasterTicket { ItemId = 2, TicketsNum = 20, Cash = 299, ProductId = "t20" } },
        };
        h.Send(info);
        h.Send(info);  // a second 3591 (the panel asks on every open)
        h.RunUntil(() => h.Text("Panel_SlotMachine/HeadBg/PlayerName") == "Ann");
        h.Run(0.3);
        return h;
    }

    static void PullLever(Harness h) => h.Do("drag Panel_SlotMachine/Joystick/Ball 0 -100");

    [Theory]
    [InlineData(2, 1000, "1,500", SlotRow.Direction.DOWN)]  // times VIP 2's 1.5
    [InlineData(0, 1000, "1,000", SlotRow.Direction.DOWN)]  // VIP 0 has no bonus row: the award as it is
    [InlineData(2, 20, "30", SlotRow.Direction.UP)]  // an award under 40 counts up too; reels rolling up
    public void SlotMachineSpinsAndCountsTheAward(int vip, long award, string bonus, SlotRow.Direction direction)
    {
        using (var h = SlotMachine(2, vip))
        {
            foreach (var row in h.Panel<Panel_SlotMachine>().GetComponentsInChildren<SlotRow>()) { row.RollDirection = direction; row.ResetSlot(); }
            Assert.Equal("5,000", h.Text("Panel_SlotMachine/TotalPrizePool"));
            Assert.Equal("700", h.Text("Panel_SlotMachine/HeadBg/PlayerBonus"));
            Assert.Equal("2", h.Text("Panel_SlotMachine/Bg/Times"));
            Assert.Equal("$2.99", h.Text("Panel_SlotMachine/BuyBtnList[1]/Money"));
            PullLever(h);
            h.WaitFor<C2GBlasterToGameMessage>();
            h.Send(new G2CBlasterResultToClientMessage { BlasterResult = new BlasterResult { First = 1, Second = 5, Third = 8, Award = award } });
            h.Do("click Panel_SlotMachine/CloseBtn");  // ignored while the reels turn
            Assert.True(h.RunUntil(() => h.Text("Panel_SlotMachine/Bg/Bonus") == bonus));  // reels stopped, counted up, times the VIP bonus
            h.Run(1.5);  // past the flashing that ends with the bonus applied
            Assert.Equal(bonus, h.Text("Panel_SlotMachine/Bg/Bonus"));
            Assert.Equal(new[] { 1, 5, 8 }, h.Panel<Panel_SlotMachine>().GetComponentsInChildren<SlotRow>().Select(r => r.GetComponentsInChildren<SlotItem>().Single(i => i.transform.localPosition.y == 0).ID));
            h.Do("click AwardBtn");
            Assert.NotNull(h.Panel<Panel_AwardTable>());
        }
    }

    [Fact]
    public void NoSpinsLeftBuysTicketsOnceAndUnpaidCreditsNothing()
    {
        using (var h = SlotMachine(0))
        {
            var paid = Payments(() => PullLever(h));
            Assert.Equal(new[] { "InnotechSDK.Pay t5 0.99 (unpaid)" }, paid);
            Assert.Empty(h.Received<C2GBlasterToGameMessage>());
            Assert.Equal("0", h.Text("Panel_SlotMachine/Bg/Times"));
        }
    }
}
