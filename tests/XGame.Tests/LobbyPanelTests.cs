/*
 * Drives the lobby's side panels through the harness the way a player would: it clicks widgets by
 * scene path, answers each client request with a scripted server message, and then checks the
 * texts and toggles shown and the messages sent. A test that needs the player seated uses AtTable,
 * which joins a room and seats only the player. The Friends helper answers the friend-list request
 * and returns the first row's path. Rows are named at runtime, so a caller must use the path it
 * returns rather than a fixed one.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>Jobs 35, 40, 42, 43, 49: the chip shop, friends, mail and rank panels opened from the lobby; the card-code converter.</summary>
[Collection("Game")]
public class LobbyPanelTests
{
    [Fact]
    public void ChipShopShowsOffersAndAnUnpaidPurchaseCreditsNothing()
    {
        using (var h = Harness.InLobby())
        {
            // The offer list is sent before the shop opens so the panel builds its rows from it.
            // The expected 130,000 is 100,000 chips with the list's 10 percent and the row's 20
            // percent added. The expected 195,000 is that figure times the 1.5 multiple, which the
            // row shows for VipChipAdd 50.
            h.Send(new G2CSendRechargeChipListMessage { TotalAdd = 10, Chips = new List<RechargeChipInfo> { new RechargeChipInfo { RechargeId = 3, ProductId = "chips1", Cash = 499, Chips = 100000, RechargeAdd = 20, VipChipAdd = 50 } } });
            h.Do("click BuyChipsBtn");
            Assert.NotNull(h.Panel<Panel_Recharge>());
            // The rows are filled only after the panel has run for a short time, so Single() is
            // checked after this and not straight after the click.
            h.Run(0.3);
            var row = h.Panel<Panel_Recharge>().GetComponentsInChildren<Widget_Recharge>().Single();
            // Cash is held in cents, so 499 is shown as "$4.99".
            Assert.Equal("$4.99", row.transform.Find("RechargeBtn/RechargeBtnText").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("+10%", h.Text("Panel_Recharge/VIPBG/TotalImage/TotalAddText"));
            Assert.Equal(new[] { "130,000", "1.5", "195,000" }, new[] { "ValueText1", "Image/VipMultipleText", "ValueText3" }.Select(p => row.transform.Find(p).GetComponent<UnityEngine.UI.Text>().text));
            // Counts the client messages before the buy click, so the final assert can prove that
            // the unpaid purchase sent nothing.
            int sent = h.Server.Received.Count;
            Assert.Equal(0L, GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP));
            // The buy button is clicked through the EventSystem and not through h.Do, so the
            // handler on the row widget receives a real pointer click.
            UnityEngine.EventSystems.ExecuteEvents.Execute(row.transform.Find("RechargeBtn").gameObject, new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
            h.Run(0.3);
            Assert.Equal(0L, GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP));
            Assert.Equal(sent, h.Server.Received.Count);
        }
    }

    [Fact]
    public void NotEnoughChipsOffersTheShop()
    {
        using (var h = Harness.InLobby())
        {
            // The default lobby player has 0 chips (see the assert in the chip-shop test), so
            // auto-match shows the notice instead of sending a find-table request.
            h.Do("click AutoMatchBtn");
            Assert.Equal("Not enough chips. Buy chips now?", h.Text("Panel_SystemNotice/Panel/BG/PanelNoticeText"));
            // The notice's OK opens the shop, so the panel is checked only after this short run.
            h.Do("click Panel_SystemNotice/Panel/OkButton");
            h.Run(0.2);
            Assert.NotNull(h.Panel<Panel_Recharge>());
        }
    }

    [Fact]
    public void MailListAndItsCount()
    {
        using (var h = Harness.InLobby())
        {
            h.Do("click EmailBtn");
            // The mail list is answered only after the panel's request has been seen, so the reply
            // cannot arrive before the panel listens for it.
            h.WaitFor<C2GReqMailListMessage>();
            h.Send(new G2CSendMailListMessage { Mails = new List<MailInfo> { new MailInfo { MailId = 7, ConfigId = 1, TitleParam = "Ann" } } });
            // ConfigId 1 picks the gift template, and TitleParam fills its name slot, which gives
            // the "Ann sent you a gift" text checked next.
            Assert.True(h.RunUntil(() => GameApp.RedSystem.MailTotalNum.Value == 1));
            var info = h.Panel<Panel_Mail>().GetComponentsInChildren<UnityEngine.UI.Text>().Where(t => t.name == "InfoText");
            Assert.Equal(new[] { "Ann sent you a gift" }, info.Select(t => t.text));
        }
    }

    [Fact]
    public void FriendListAndRankList()
    {
        using (var h = Harness.InLobby())
        {
            h.Do("click FriendBtn");
            h.WaitFor<C2GReqFriendListMessage>();
            h.Send(new G2CSendFriendListMessage { Friends = new List<FriendBrief> { new FriendBrief { PlayerId = 5, Name = "Ann", Level = 3, HeadIcon = "1" } }, SendChipsList = new List<long>() });
            Assert.True(h.RunUntil(() => h.Panel<Panel_Friend>().GetComponentsInChildren<Widget_Friend>().Length == 1));
            // The friend panel is closed first, because the rank button on the menu sits beneath
            // it.
            h.Do("click Panel_Friend/CloseBtn");
            h.Do("click RankBtn");
            // With no tab chosen, the rank panel asks for the chips ranking.
            Assert.Equal((int)RankSystem.ERankType.Chips, h.WaitFor<C2GReqRankListMessage>().RankType);
            h.Send(new G2CSendRankListMessage { RankType = 1, Ranks = new List<RankInfo> { new RankInfo { PlayerId = 5, Name = "Ann", HeadIcon = "1", Value = 5000 } } });
            Assert.True(h.RunUntil(() => h.Panel<Panel_Rank>().GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.name == "NameText" && t.text == "Ann")));
        }
    }

    static Harness AtTable()
    {
        var h = Harness.InLobby();
        // The table-info reply seats only player 1001, the lobby's own player, at seat 2. Every
        // other seat is empty, so callers can click an empty seat's invite button.
        h.JoinRoom();
        h.Send(new F2CSendTxTableInfosMessage { Type = 1, Stage = 2, TurnInterval = 15, BigBlind = 2000,
            SeatInfos = { new SeatInfo { PlayerId = 1001, PlayerName = "Bob", SeatNo = 2, ChipSum = 40000, PlayerState = 1, PlayerIcon = "1" } } });
        Assert.True(h.RunUntil(() => h.Panel<Panel_TexasTable>() != null));
        // Extra running time lets the table widgets lay out before a caller clicks a seat path.
        h.Run(0.1);
        return h;
    }

    /// <summary>The list answered (801); returns the first row's path (the cells are named by the scroll view).</summary>
    static string Friends(Harness h, params FriendBrief[] friends)
    {
        h.Send(new G2CSendFriendListMessage { Friends = friends.ToList(), SendChipsList = new List<long>() });
        // Waits until the row count equals the number of friends sent, because rows are created
        // over several frames. With an empty array this passes at once, and GetComponentInChildren
        // then finds no row.
        Assert.True(h.RunUntil(() => h.Panel<Panel_Friend>().GetComponentsInChildren<Widget_Friend>().Length == friends.Length));
        // GetComponentInChildren returns the first Widget_Friend found, which is the first row in
        // hierarchy order.
        return "Panel_Friend/Bg/ScrollView/Viewport/Content/" + h.Panel<Panel_Friend>().GetComponentInChildren<Widget_Friend>().name + "/";
    }

    /// <summary>
    /// A friend counts as playing when it has FightServerId and TableToken. BigBlind 200 shows as
    /// "100 200", small and big blind. SumSeat 9 with RemainSeat 3 shows as "6 9", seated and total
    /// seats.
    /// </summary>
    static readonly FriendBrief Playing = new FriendBrief { PlayerId = 5, Name = "Ann", Level = 3, HeadIcon = "1", OnlineState = 1, FightServerId = 2, TableToken = "tk5", BigBlind = 200, SumSeat = 9, RemainSeat = 3 };
    /// <summary>
    /// Online but with no table, so this row has no join data.
    /// </summary>
    static readonly FriendBrief Resting = new FriendBrief { PlayerId = 6, Name = "Cid", Level = 4, HeadIcon = "1", OnlineState = 1 };

    [Fact]
    public void FriendJoinsAFriendsTableAndDeletesOne()
    {
        using (var h = Harness.InLobby())
        {
            h.Do("click FriendBtn");
            string row = Friends(h, Playing, Resting);
            // Only the first row is read, so the list keeps the sent order with Ann first.
            Assert.Equal(new[] { "Join", "100 200", "6 9" }, new[] { "JoinBtn/JoinBtnText", "FriendInfo/BlindTxt", "FriendInfo/PlayerNumTxt" }.Select(p => h.Text(row + p)));
            h.Do("click " + row + "JoinBtn");
            // A direct join carries Ann's FightServerId and TableToken unchanged.
            var join = h.WaitFor<C2GReqJoinTableDirectlyMessage>();
            Assert.Equal((2, "tk5"), (join.FightServerId, join.TableToken));
            // The panel's delete button turns on delete mode, which makes each row's own delete
            // button live.
            h.Do("click Panel_Friend/DeleteBtn");
            h.Do("click " + row + "DeleteBtn");
            Assert.Equal("Remove Ann from your friends?", h.Text("Panel_SystemNotice/Panel/BG/PanelNoticeText"));
            h.Do("click Panel_SystemNotice/Panel/OkButton");
            Assert.Equal(5, h.WaitFor<C2GReqDeleteFriendMessage>().PlayerId);
            // The row disappears once the delete request is sent, with no server reply, and only
            // Cid is left.
            Assert.Equal("Cid", h.Panel<Panel_Friend>().GetComponentsInChildren<Widget_Friend>().Single().transform.Find("HeadBg/PlayerNameTxt").GetComponent<UnityEngine.UI.Text>().text);
        }
    }

    [Fact]
    public void SendChipsTabSendsOnceToAFriendNotYetSent()
    {
        using (var h = Harness.InLobby())
        {
            h.Do("click FriendBtn");
            // SendChipsList holds the ids already given chips today. Ann (5) is in it, so only Cid
            // can be sent chips.
            h.Send(new G2CSendFriendListMessage { Friends = new List<FriendBrief> { Playing, Resting }, SendChipsList = new List<long> { 5 } });
            h.Run(0.2);
            // Group/1 is the send-chips tab. Its rows follow the friend order, so [0] is Ann and
            // [1] is Cid.
            h.Do("click Panel_Friend/Group/1");
            const string rows = "Panel_Friend/Bg/ScrollView/Viewport/Content/";
            Assert.Equal(new[] { false, true }, h.Panel<Panel_Friend>().GetComponentsInChildren<Widget_SendChips>().Select(r => r.transform.Find("SendBtn").gameObject.activeSelf));
            h.Do("click " + rows + "[1]/SendBtn");
            Assert.Equal(6, h.WaitFor<C2GGiveAwayChipsToGameMessage>().PlayerId);
            // After sending, the button is hidden straight away, so a second click on it cannot
            // happen.
            Assert.False(h.Find(rows + "[1]/SendBtn").activeSelf);
            Assert.Single(h.Received<C2GGiveAwayChipsToGameMessage>());
        }
    }

    [Fact]
    public void AFriendIsInvitedOnceAndInvitationsAtATableAreIgnored()
    {
        using (var h = AtTable())
        {
            // Opening the friend list from a seat puts the panel in invite mode. In this mode the
            // delete button is hidden and each row's join button sends an invite.
            h.Do("click Panel_TexasTable/MiddelCenterLayout/SetPosNode/Widget_Texas5SeatPos/OperateNode/Widget_SeatOperation1/Invite");  // an empty seat
            string row = Friends(h, Resting);
            Assert.False(h.Find("Panel_Friend/DeleteBtn").activeSelf);
            h.Do("click " + row + "JoinBtn");
            Assert.Equal(6, h.WaitFor<C2FInviteFriendJoinTableClientToFightMessage>().TargetId);
            // A second invite to the same friend is dropped on the client, which is why only one
            // invite message is found afterwards.
            h.Do("click " + row + "JoinBtn");
            h.Run(0.2);
            Assert.Single(h.Received<C2FInviteFriendJoinTableClientToFightMessage>());
            h.Send(new G2CInviteFriendJoinTableGameToClientMessage { InvitorInfo = Playing, FightServerId = 2, TableToken = "tk5" });  // ignored at a table
            h.Run(0.3);
            Assert.Null(h.Panel<Panel_InviteFromFriend>());
        }
    }

    [Fact]
    public void AFriendInvitedEarlierCanBeJoinedFromTheLobby()
    {
        using (var h = AtTable())
        {
            // Dan is first sent with no table, so the row's join button can only invite him.
            var dan = new FriendBrief { PlayerId = 12, Name = "Dan", Level = 2, HeadIcon = "1", OnlineState = 1 };
            h.Do("click Panel_TexasTable/MiddelCenterLayout/SetPosNode/Widget_Texas5SeatPos/OperateNode/Widget_SeatOperation1/Invite");
            h.Do("click " + Friends(h, dan) + "JoinBtn");
            h.WaitFor<C2FInviteFriendJoinTableClientToFightMessage>();
            h.Do("click Panel_Friend/CloseBtn");
            // Leaving the table returns to the lobby. The friend panel is opened again there, with
            // a fresh list.
            h.Send(new G2CTellClientFightServerLeaveTableMessage());
            Assert.True(h.RunUntil(() => h.Panel<Panel_MainMenu>() != null));
            h.Do("click FriendBtn");
            // The same object is changed in place before it is sent again. Friends builds a new
            // list from it, so the second reply shows Dan at a table.
            dan.FightServerId = 2; dan.TableToken = "tk12";  // now playing
            string row = Friends(h, dan);
            // The info block appears only for a friend at a table, so waiting for it shows the
            // join data has arrived.
            Assert.True(h.RunUntil(() => h.Find(row + "FriendInfo").activeSelf));
            h.Do("click " + row + "JoinBtn");
            Assert.Equal("tk12", h.WaitFor<C2GReqJoinTableDirectlyMessage>().TableToken);
        }
    }

    [Fact]
    public void FacebookInviteSendsTheSelectedFriends()
    {
        using (var h = Harness.InLobby())
        {
            h.Do("click FriendBtn");
            h.Do("click Panel_Friend/BottomBtn");
            // The invite panel starts with all 50 of its rows ticked.
            Assert.Equal(50, h.Panel<Panel_Facebook_invite>().GetComponentsInChildren<UnityEngine.UI.Toggle>().Count(t => t.name == "SelectToggle" && t.isOn));
            // Select-all turns every row off. Ticking the first row then leaves only that row, so
            // its id alone is sent.
            h.Do("click Panel_Facebook_invite/SelectAllToggle");
            h.Do("click Panel_Facebook_invite/Bg/ScrollView/Viewport/Content/FriendItem/SelectToggle");
            h.Do("click Panel_Facebook_invite/InviteBtn");
            Assert.Equal(new List<string> { "aaa0" }, h.WaitFor<C2GReqInviteFackBookFriendsMessage>().Friends);
            Assert.Null(h.Panel<Panel_Facebook_invite>());
        }
    }

    [Fact]
    public void NewMailsAtATableSlideInOneAfterAnother()
    {
        using (var h = AtTable())
        {
            // Both mails are sent in the same frame. The panel queues the second one and shows it
            // only after the first has slid out.
            foreach (var name in new[] { "Ann", "Cid" }) h.Send(new G2CSendNewMailMessage { Mail = new MailInfo { MailId = 8, ConfigId = 1, TitleParam = name } });
            Assert.True(h.RunUntil(() => h.Panel<Panel_MailNotice>() != null));
            h.Run(0.2);
            Assert.Equal(2, GameApp.RedSystem.MailTotalNum.Value);
            Assert.Equal("Ann sent you a gift", h.Text("Panel_MailNotice/Bg/InfoText"));
            // 7.1 s is enough for the first notice to finish and the queued one to be shown. After
            // that the queue is empty.
            h.Run(7.1);
            Assert.Equal("Cid sent you a gift", h.Text("Panel_MailNotice/Bg/InfoText"));
            Assert.Empty(GameApp.MailSystem.NoticeNewMailQueue);
        }
    }

    [Fact]
    public void RankFromTheChampionTable()
    {
        using (var h = Harness.InLobby())
        {
            h.Do("click ChampionMatchBtn");
            h.Do("click Panel_ChampionTable/RankBtn");
            Assert.Equal((int)RankSystem.ERankType.Chips, h.WaitFor<C2GReqRankListMessage>().RankType);
            // Opening the rank screen closes the champion table panel instead of stacking on top
            // of it.
            Assert.Null(h.Panel<Panel_ChampionTable>());
            Assert.True(h.Find("Panel_Rank/Group/ChipToggle").GetComponent<UnityEngine.UI.Toggle>().isOn);
        }
    }

    [Fact]
    public void CardCodeConverterTurnsACodeIntoCardsAndPickedCardsIntoACode()
    {
        using (var h = Harness.InLobby())
        {
            const string P = "GameGUI/PopUpLayer/Panel_PokerConverter/";
            h.Do("open Panel_PokerConverter");
            // The number is typed in decimal and decoded one byte per card, from the low byte up.
            h.Do("type " + P + "PokerInput " + 0x3A2D1E);  // from the low byte: A of spades, K of hearts, 10 of diamonds
            h.Do("click " + P + "Long2PokerBtn");
            var widgets = h.Find(P + "PokerLayout").GetComponentsInChildren<Widget_SinglePokerConverter>();
            // Checks that the widgets hold the byte codes in the same low-to-high order.
            Assert.Equal(new sbyte[] { 0x1E, 0x2D, 0x3A }, widgets.Select(w => w.poker.Code));
            h.Do("set " + P + "PokerLayout/[0]/SuitDropdown 3");  // clubs
            h.Do("set " + P + "PokerLayout/[0]/NumberDropdown 3");  // 5
            h.Do("click " + P + "MinusButton");  // the last card goes
            h.Do("click " + P + "Poker2LongBtn");
            // The edited first card becomes the low byte 0x45. Ann's second card stays 0x2D, and
            // the removed third card adds no byte.
            Assert.Equal(0x2D45.ToString(), h.Find(P + "PokerInput").GetComponent<UnityEngine.UI.InputField>().text);
            // Decoding three cards shows the widget that the minus button hid, and encoding again
            // gives back the typed number.
            h.Do("type " + P + "PokerInput " + 0x3A2D1E);  // three cards again: the hidden card shows
            h.Do("click " + P + "Long2PokerBtn");
            h.Do("click " + P + "Poker2LongBtn");
            Assert.Equal(0x3A2D1E.ToString(), h.Find(P + "PokerInput").GetComponent<UnityEngine.UI.InputField>().text);
        }
    }
}
