using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>Jobs 35, 40, 42, 43: the chip shop, friends, mail and rank panels opened from the lobby.</summary>
[Collection("Game")]
public class LobbyPanelTests
{
    static Harness Lobby()
    {
        var h = new Harness();
        h.LoginToLobby();
        return h;
    }

    [Fact]
    public void ChipShopShowsOffersAndAnUnpaidPurchaseCreditsNothing()
    {
        using (var h = Lobby())
        {
            h.Send(new G2CSendRechargeChipListMessage { TotalAdd = 10, Chips = new List<RechargeChipInfo> { new RechargeChipInfo { RechargeId = 3, ProductId = "chips1", Cash = 499, Chips = 100000, RechargeAdd = 20 } } });
            h.Do("click BuyChipsBtn");
            Assert.NotNull(h.Panel<Panel_Recharge>());
            h.Run(0.3);
            var row = h.Panel<Panel_Recharge>().GetComponentsInChildren<Widget_Recharge>().Single();
            Assert.Equal("$4.99", row.transform.Find("RechargeBtn/RechargeBtnText").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("+10%", h.Text("Panel_Recharge/VIPBG/TotalImage/TotalAddText"));
            int sent = h.Server.Received.Count;
            Assert.Equal(0L, GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP));
            UnityEngine.EventSystems.ExecuteEvents.Execute(row.transform.Find("RechargeBtn").gameObject, new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
            h.Run(0.3);
            Assert.Equal(0L, GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP));
            Assert.Equal(sent, h.Server.Received.Count);
        }
    }

    [Fact]
    public void NotEnoughChipsOffersTheShop()
    {
        using (var h = Lobby())
        {
            h.Do("click AutoMatchBtn");
            h.Do("click Panel_SystemNotice/Panel/OkButton");
            h.Run(0.2);
            Assert.NotNull(h.Panel<Panel_Recharge>());
        }
    }

    [Fact]
    public void MailListAndItsCount()
    {
        using (var h = Lobby())
        {
            h.Do("click EmailBtn");
            h.WaitFor<C2GReqMailListMessage>();
            h.Send(new G2CSendMailListMessage { Mails = new List<MailInfo> { new MailInfo { MailId = 7, ConfigId = 1, TitleParam = "Ann" } } });
            Assert.True(h.RunUntil(() => GameApp.RedSystem.MailTotalNum.Value == 1));
            var info = h.Panel<Panel_Mail>().GetComponentsInChildren<UnityEngine.UI.Text>().Where(t => t.name == "InfoText");
            Assert.Equal(new[] { XLocale.Format(1700, "Ann") }, info.Select(t => t.text));
        }
    }

    [Fact]
    public void FriendListAndRankList()
    {
        using (var h = Lobby())
        {
            h.Do("click FriendBtn");
            h.WaitFor<C2GReqFriendListMessage>();
            h.Send(new G2CSendFriendListMessage { Friends = new List<FriendBrief> { new FriendBrief { PlayerId = 5, Name = "Ann", Level = 3, HeadIcon = "1" } }, SendChipsList = new List<long>() });
            Assert.True(h.RunUntil(() => h.Panel<Panel_Friend>().GetComponentsInChildren<Widget_Friend>().Length == 1));
            h.Do("click Panel_Friend/CloseBtn");
            h.Do("click RankBtn");
            Assert.Equal((int)RankSystem.ERankType.Chips, h.WaitFor<C2GReqRankListMessage>().RankType);
            h.Send(new G2CSendRankListMessage { RankType = 1, Ranks = new List<RankInfo> { new RankInfo { PlayerId = 5, Name = "Ann", HeadIcon = "1", Value = 5000 } } });
            Assert.True(h.RunUntil(() => h.Panel<Panel_Rank>().GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.name == "NameText" && t.text == "Ann")));
        }
    }
}
