/*
 * Drives the poker client end to end through a Harness. Each test starts in the lobby, clicks UI
 * paths, and waits for the client's outgoing requests with WaitFor or Received. It then answers
 * with server messages through Send and asserts on label text and open panels. The flows covered
 * are knockout and championship entry, tipping, chat, friend invites, gifts and the seated-player
 * info panel. Every server answer is handled asynchronously, so each Send is followed by a
 * RunUntil on a visible effect before the next step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests in one xUnit collection never run in parallel with each other. That matters because
/// GameApp state such as MainPlayer and the systems is static and shared.
/// </summary>
[Collection("Game")]
public class TableSocialTests
{
    /// <summary>
    /// Prefix of the lobby buttons, concatenated with a button name such as KnockoutMatchBtn.
    /// </summary>
    const string Lobby = "Panel_MainMenu/ContentBG/PlayContent/Viewport/Content/";

    /// <summary>A label's text, null while it isn't there.</summary>
    static string TextOrNull(Harness h, string path)
    {
        // Only ArgumentException from h.Text is taken as the label being absent; any other failure
        // still fails the test. This lets RunUntil poll for a label that appears later without
        // throwing.
        try { return h.Text(path); } catch (ArgumentException) { return null; }
    }

    /// <summary>
    /// The top notice label. A null while no notice is shown simply keeps a RunUntil comparison
    /// waiting.
    /// </summary>
    static string Tip(Harness h) => TextOrNull(h, "GameGUI/TopLayer/Panel_SystemNotice/TopTipsBG/TopTips");

    /// <summary>Find (773) answered with the room, join (774) answered with a match table (2561) and the seats left (2577).</summary>
    static void EnterMatch(Harness h, int type, int stage, int turn)
    {
        h.JoinRoom();
        // Turn is passed through so callers choose the round; the other fields are fixed, with a
        // big blind of 100.
        h.Send(new F2CSendTxTableInfosMessage { Type = type, Stage = stage, Turn = turn, TurnInterval = 15, DIndex = 1, BigBlind = 100 });
        // The table panel must exist before the seat count arrives, since the waiting panel opens
        // in response to that message.
        Assert.True(h.RunUntil(() => h.Panel<Panel_TexasTable>() != null));
        h.Send(new F2CSendRemainSeatSizeMessage { RemainSeatSize = 3 });
        Assert.True(h.RunUntil(() => h.Panel<Panel_WaitMachBegin>() != null));  // opened by the 2577
        // The remaining seat count of 3 is shown as plain text on the waiting panel.
        Assert.Equal("3", h.Text("Panel_WaitMachBegin/WaitPlayer"));
    }

    [Fact]
    public void Knockout()
    {
        // 100,000 chips covers the 20,000+2,000 entry; the using block disposes the harness when
        // the test ends.
        using (var h = Harness.InLobby(chips: 100000))
        {
            h.Do("click " + Lobby + "KnockoutMatchBtn");
            // One step up from the starting stake; the bet and reward texts asserted next follow
            // from that single step.
            h.Do("click Panel_SelectKnockout/AddButton");
            Assert.Equal("20,000+2,000", h.Text("Panel_SelectKnockout/RewardBG/BetText"));
            Assert.Equal("60,000", h.Text("Panel_SelectKnockout/RewardShows/RewardText"));
            h.Do("click Panel_SelectKnockout/StartBtn");
            var find = h.WaitFor<C2GFindUsableTXPokerTableMessage>();
            // Knockout asks for type 3, stage 2 and 5 seats, and EnterMatch is then given the same
            // type and stage.
            Assert.Equal(new[] { 3, 2, 5 }, new[] { find.TxType, find.TableStage, find.SeatCapacity });
            EnterMatch(h, 3, 2, 0);
            Assert.Equal("Knockout", h.Text("Panel_WaitMachBegin/TitleText"));
            // The second reward slot shows 30,000, half the 60,000 top reward shown on the select
            // panel.
            Assert.Equal("30,000", h.Text("Panel_WaitMachBegin/RewardShows[1]/RewardText"));
            // Rank 1 with 60,000 awarded opens the win panel, with the award formatted with
            // thousands separators.
            h.Send(new G2CSendKnockOutRankMessage { KnockOutRank = 1, Awards = 60000 });
            Assert.True(h.RunUntil(() => h.Panel<Panel_WinMatch>() != null));
            Assert.Equal(new[] { "60,000", "Knockout" }, new[] { h.Text("Panel_WinMatch/ContentBG/Reward/RewardText"), h.Text("Panel_WinMatch/ContentBG/WinText") });
            h.Do("click Panel_WinMatch/OKButton");
            // OK closes the panel within the click, with no wait needed.
            Assert.Null(h.Panel<Panel_WinMatch>());
        }
    }

    [Fact]
    public void Championship()
    {
        using (var h = Harness.InLobby(chips: 100000))
        {
            // The ticket request goes out by itself on entering the lobby, so the test only waits
            // for it and replies.
            h.WaitFor<C2GReqChampionTicketInfoMessage>();  // asked on entering the game
            // One ticket priced at 250, which the round 2 button shows as $2.5. The ProductId
            // reappears in the payment tip.
            h.Send(new G2CResChampionTicketInfoMessage { ChampionTicket = { new ChampionTicketInfo { ItemId = 7, Stage = 1, Cash = 250, ProductId = "champ.r2.1" } } });
            // Waiting on ChampionTickets makes sure the reply is stored before the championship
            // panel is opened.
            Assert.True(h.RunUntil(() => GameApp.TexasPokerSystem.ChampionTickets != null));
            h.Do("click " + Lobby + "ChampionMatchBtn");
            const string T = "Panel_ChampionTable/";
            Assert.Equal(new[] { "5,000", "5,000", "100K", "x1", "Buy a ticket $2.5" }, new[] { h.Text(T + "BetBG/BetText"),
                h.Text(T + "Round1BG/No1/Round1Rewards"), h.Text(T + "RewardShows/Chips"), h.Text(T + "RewardShows/GoldBrickBG/GoldBrick"), h.Text(T + "Round2BG/StartRound2Btn/StartRound2Text") });
            // Each of the three reward slots must be active and show its amount. A hidden slot
            // yields "hidden", so a mismatch shows up in the failure message.
            Assert.Equal(new[] { "100K", "50,000", "20,000" }, new[] { 0, 1, 2 }.Select(i => h.Find(T + "RewardShows[" + i + "]/Chips")).Select(c => c.activeInHierarchy ? c.GetComponent<Text>().text : "hidden"));
            h.Do("click " + T + "HelpBtn");
            Assert.NotNull(h.Panel<Panel_ChampionMatchRule>());
            h.Do("click Panel_ChampionMatchRule/CloseBtn");
            Assert.Null(h.Panel<Panel_ChampionMatchRule>());
            h.Do("click " + T + "Round2BG/StartRound2Btn");  // buys the ticket: pay answers unpaid
            // The tip embeds the ProductId from the ticket reply, tying the purchase to that
            // ticket.
            Assert.True(h.RunUntil(() => Tip(h) == "Payment not completed: champ.r2.1"));
            h.Do("click " + T + "RankBtn");
            Assert.NotNull(h.Panel<Panel_Rank>());
            // Opening the rank panel replaces the championship panel, so the championship button
            // has to be clicked again from the lobby.
            Assert.Null(h.Panel<Panel_ChampionTable>());
            h.Do("click " + Lobby + "ChampionMatchBtn");
            h.Do("click " + T + "Round1BG/StartRound1Btn");
            var find = h.WaitFor<C2GFindUsableTXPokerTableMessage>();
            // Round 1 asks for type 4, stage 1 and 9 seats.
            Assert.Equal(new[] { 4, 1, 9 }, new[] { find.TxType, find.TableStage, find.SeatCapacity });
            EnterMatch(h, 4, 1, 1);
            Assert.Equal(new[] { "Championship round 1", "5,000" }, new[] { h.Text("Panel_WaitMachBegin/TitleText"), h.Text("Panel_WaitMachBegin/RewardShows/RewardText") });
            // Rank 1 opens the win panel. It shows the rank, 100,000 chips as 100K, and the golden
            // award and count joined as "1 3".
            h.Send(new G2CSendchampionRankMessage { TableStage = 1, TurnNo = 2, ChampionRank = 1, ChipAwards = 100000, GoldenAwards = 1, GoldenNum = 3 });
            Assert.True(h.RunUntil(() => h.Panel<Panel_WinMatch>() != null));
            Assert.Equal(new[] { "1", "100K", "1 3" }, new[] { h.Text("Panel_WinMatch/ContentBG/No/NoText"),
                h.Text("Panel_WinMatch/ContentBG/Reward/RewardText"), h.Text("Panel_WinMatch/ContentBG/Reward/RewardGoodsIcon/RewardGoodsNum") });
        }
    }

    const string Table = "Panel_TexasTable/NormalBG/NormalTableBG/";

    /// <summary>A cash table (2561) with Ann in seat 1 and, when seated, the player (Bob, 1001) in seat 2.</summary>
    static Panel_TexasTable AtTable(Harness h, bool seated = true)
    {
        // JoinRoom answers the find and join steps. The table info then lists Ann and, when seated
        // is true, Bob.
        h.JoinRoom();
        var msg = new F2CSendTxTableInfosMessage { Type = 1, Stage = 2, TurnInterval = 15, DIndex = 1, BigBlind = 2000,
            SeatInfos = { new SeatInfo { PlayerId = 7, PlayerName = "Ann", SeatNo = 1, ChipSum = 50000, PlayerState = 1, PlayerIcon = "1" } } };
        // Bob's id 1001 is the player's own, so his seat becomes the player's seat.
        if (seated) msg.SeatInfos.Add(new SeatInfo { PlayerId = 1001, PlayerName = "Bob", SeatNo = 2, ChipSum = 40000, PlayerState = 1, PlayerIcon = "1" });
        h.Send(msg);
        // The state update to Sit is what the wait below checks through MainPlayer.State, and only
        // when seated.
        if (seated) h.Send(new F2CUpdatePlayerStateMessage { PlayerId = 1001, CurState = (int)PlayerState.Sit });
        Assert.True(h.RunUntil(() => h.Panel<Panel_TexasTable>() != null && (!seated || GameApp.MainPlayer.State == PlayerState.Sit)));
        h.Run(0.1);  // its Start
        return h.Panel<Panel_TexasTable>();
    }

    const string Seats = "Panel_TexasTable/MiddelCenterLayout/SetPosNode/Widget_Texas5SeatPos/OperateNode/Widget_SeatOperation";

    [Fact]
    public void TipTheDealer()
    {
        using (var h = Harness.InLobby(chips: 100000))
        {
            AtTable(h);
            // The tip button sits under the dealer's ShowGrid.
            h.Do("click " + Table + "ShowGrid/TipsButton");
            h.WaitFor<C2FReqRewardDealerMessage>();
            h.Send(new F2CSendRewardDealerResultMessage { SeatNo = 2, RewardNum = 2000 });  // the chips fly to the dealer, who speaks
            // The dealer's talk label starts empty, so the test waits for any text before checking
            // which line it is.
            Assert.True(h.RunUntil(() => h.Text(Table + "ShowGrid/ShowGirdTalkBG/ShowGirdTalk") != ""));
            // Either of two thank-you lines may be chosen; both name the tipper from seat 2, Bob.
            Assert.Contains(h.Text(Table + "ShowGrid/ShowGirdTalkBG/ShowGirdTalk"), new[] { "Thank you, Bob!", "Thanks for the tip, Bob!" });
        }
    }

    [Fact]
    public void Chat()
    {
        using (var h = Harness.InLobby(chips: 100000))
        {
            h.Send(new G2CSendPlayerVipInfoPanelMessage { CurrLevel = 1 });  // the first emoji tab is VIP 1's
            AtTable(h);
            OpenChat(h);
            h.Do("type Panel_Chat/SendBG/TextInput hello");
            h.Do("click Panel_Chat/SendBG/SendBtn");
            // The typed text is sent unchanged as Content.
            Assert.Equal("hello", h.WaitFor<C2FReqSendMySentenceMessage>().Content);
            h.Send(new F2CResSendMySentenceMessage { SourceId = 1001, SourceName = "Bob", Content = "hello" });
            // Bob is the player, so the echo of his own line appears over screen index 0.
            Assert.True(h.RunUntil(() => h.Text(Seats + "0/Widget_SeatPlayer/ChatNode/ChatBg/ChatText") == "hello"));
            OpenChat(h);
            h.Do("set Panel_Chat/ToggleGroup/EmojiToggle 1");
            // FirstCell picks the first emoji in the list of the selected tab.
            h.Do("click " + FirstCell(h, "Panel_Chat/EmojiContent/EmojiScrollRect"));
            var emoji = h.WaitFor<C2FReqSendDefaultMessage>();
            // The emoji goes out as type 1, id 1.
            Assert.Equal(new[] { 1, 1 }, new[] { emoji.Type, emoji.Id });
            h.Send(new F2CResSendDefaultMessage { Type = 1, Id = 1, SourceId = 7, SourceName = "Ann" });
            // Ann sits at index 4 on the five-seat layout, four places on from Bob's seat 2. The
            // sprite is read with ?. because it may be unset until the message is handled.
            Assert.True(h.RunUntil(() => h.Find(Seats + "4/Widget_SeatPlayer/ChatNode/Emoji").GetComponent<Image>().sprite?.name == "emoji_1"));
            OpenChat(h);
            h.Send(new F2CResSendMySentenceMessage { SourceId = 7, SourceName = "Ann", Content = "hi" });  // on another tab: shown once in the history
            // Ann's line shows over her seat even while the chat panel is open.
            Assert.True(h.RunUntil(() => h.Text(Seats + "4/Widget_SeatPlayer/ChatNode/ChatBg/ChatText") == "hi"));
            h.Do("set Panel_Chat/ToggleGroup/HistoryToggle 1");
            // The history's first row is the player's own earlier line, prefixed with the sender's
            // name.
            Assert.Equal("Bob: hello", h.Text(FirstCell(h, "Panel_Chat/ChatContent") + "/ChatText"));
            // Three active rows in all: the "hi" that arrived while another tab was shown must be
            // counted once, not twice.
            Assert.Equal(3, h.Find("Panel_Chat/ChatContent/Viewport/Content").transform.Cast<Transform>().Count(c => c.gameObject.activeSelf));
            h.Do("set Panel_Chat/ToggleGroup/PhraseToggle 1");
            Assert.Equal("Good luck!", h.Text(FirstCell(h, "Panel_Chat/PhraseContent") + "/ChatText"));
            // Clicking a phrase sends it as a default message and closes the chat panel.
            h.Do("click " + FirstCell(h, "Panel_Chat/PhraseContent"));
            Assert.True(h.RunUntil(() => h.Received<C2FReqSendDefaultMessage>().Length == 2));
            // The phrase goes out as type 2, id 1, the second default message after the emoji.
            Assert.Equal(new[] { 2, 1 }, new[] { h.Received<C2FReqSendDefaultMessage>()[1].Type, h.Received<C2FReqSendDefaultMessage>()[1].Id });
            Assert.Null(h.Panel<Panel_Chat>());
        }
    }

    /// <summary>The path of a scroll list's first cell.</summary>
    static string FirstCell(Harness h, string list) => list + "/Viewport/Content/" + h.Find(list + "/Viewport/Content").transform.GetChild(0).name;

    /// <summary>
    /// Clicks the table's chat widget and gives the new panel a frame for Start, so its lists exist
    /// before tests click into them.
    /// </summary>
    static void OpenChat(Harness h)
    {
        h.Do("click Panel_TexasTable/LowerLeftLayout/Widget_Chat");
        h.Run(0.1);  // its Start
    }

    [Fact]
    public void TipWithoutASeatAndEmptyChatSendNothing()
    {
        using (var h = Harness.InLobby(chips: 100000))
        {
            // Watching only: Bob is not in the seat list and no Sit state is sent.
            AtTable(h, seated: false);
            h.Do("click " + Table + "ShowGrid/TipsButton");
            // Tipping without a seat shows a tip and sends no request.
            Assert.True(h.RunUntil(() => Tip(h) == "Sit down to tip the dealer"));
            OpenChat(h);
            // Input made only of spaces counts as empty.
            h.Do("type Panel_Chat/SendBG/TextInput    ");
            h.Do("click Panel_Chat/SendBG/SendBtn");
            Assert.True(h.RunUntil(() => Tip(h) == "Type something to say"));
            // Half a second more gives any stray request time to arrive before asserting that none
            // did.
            h.Run(0.5);
            Assert.Empty(h.Received<C2FReqRewardDealerMessage>());
            Assert.Empty(h.Received<C2FReqSendMySentenceMessage>());
            // The chat panel stays open after a rejected send.
            Assert.NotNull(h.Panel<Panel_Chat>());
        }
    }

    /// <summary>
    /// Builds a fresh invitation on each call. Mia's id 9 is what the refusal and the later friend
    /// invite carry.
    /// </summary>
    static G2CInviteFriendJoinTableGameToClientMessage Invite() => new G2CInviteFriendJoinTableGameToClientMessage {
        InvitorInfo = new FriendBrief { PlayerId = 9, Name = "Mia", Level = 3, Chips = 5000, HeadIcon = "2", OnlineState = 1 }, FightServerId = 2, TableToken = "t1", BigBlind = 200, LowerTake = 4000, UpperTake = 40000 };

    [Fact]
    public void InviteReceivedAndAFriendInvited()
    {
        using (var h = Harness.InLobby(chips: 100000))
        {
            h.Send(Invite());
            Assert.True(h.RunUntil(() => h.Panel<Panel_InviteFromFriend>() != null));
            // The blind of 200 and the carry range 4,000-40,000 come from BigBlind, LowerTake and
            // UpperTake.
            Assert.Equal(new[] { "Mia", "200", "4,000-40,000" }, new[] { h.Text("Panel_InviteFromFriend/Bg/HeadBg/PlayerName"),
                h.Text("Panel_InviteFromFriend/Bg/Line/BlindText"), h.Text("Panel_InviteFromFriend/Bg/Line/CarryChips") });
            h.Do("click Panel_InviteFromFriend/RefuseBtn");
            var refuse = h.WaitFor<C2GAgreeInviteJoinTableClientToGameMessage>();
            // Refusing sends Agree 0 with the invitor's id 9; both values are compared as long.
            Assert.Equal(new[] { 0L, 9L }, new[] { refuse.Agree, refuse.InvitorId });
            Assert.Null(h.Panel<Panel_InviteFromFriend>());
            // A second invitation is needed because the refusal closed the first panel.
            h.Send(Invite());
            Assert.True(h.RunUntil(() => h.Panel<Panel_InviteFromFriend>() != null));
            h.Do("click Panel_InviteFromFriend/OkBtn");
            // Accepting joins directly with the server id and token from the invitation rather
            // than searching for a table.
            var join = h.WaitFor<C2GReqJoinTableDirectlyMessage>();
            Assert.Equal((2, "t1"), (join.FightServerId, join.TableToken));
            Assert.Null(h.Panel<Panel_InviteFromFriend>());
            AtTable(h);  // the join answered with the room (773) and the table
            // Screen index 1 is empty here, so it shows an Invite button instead of a player.
            h.Do("click " + Seats + "1/Invite");  // an empty seat
            h.WaitFor<C2GReqFriendListMessage>();
            h.Send(new G2CSendFriendListMessage { Friends = new List<FriendBrief> { Invite().InvitorInfo }, SendChipsList = new List<long>() });
            // Waiting on the stored list makes sure the friend panel has data before its first row
            // is read.
            Assert.True(h.RunUntil(() => GameApp.FriendSystem.Friends.Count == 1));
            string row = FirstCell(h, "Panel_Friend/Bg/ScrollView");
            Assert.Equal(new[] { "Mia", "Invite" }, new[] { h.Text(row + "/HeadBg/PlayerNameTxt"), h.Text(row + "/JoinBtn/JoinBtnText") });
            h.Do("click " + row + "/JoinBtn");
            // The row's button sends the invite to Mia's id 9.
            Assert.Equal(9, h.WaitFor<C2FInviteFriendJoinTableClientToFightMessage>().TargetId);
        }
    }

    /// <summary>Panel_SendGift from a seat's gift button.</summary>
    static void OpenGifts(Harness h, int seat)
    {
        // seat is the screen index of the slot, not the seat number.
        h.Do("click " + Seats + seat + "/Widget_SeatPlayer/PlayerNode/GiftBtn");
    }

    [Fact]
    public void Gifts()
    {
        // 250 chips covers the 100-chip gift sent to both players, 200 in all. A third counted
        // player would make it 300.
        using (var h = Harness.InLobby(chips: 250))
        {
            AtTable(h);
            // Re-sending Ann's seat with new chips must update her, not add a third player.
            h.Send(new F2CAddSeatInfoMessage { SeatInfo = new SeatInfo { PlayerId = 7, PlayerName = "Ann", SeatNo = 1, ChipSum = 48000, PlayerState = 1, PlayerIcon = "1" } });
            Assert.True(h.RunUntil(() => h.Text(Seats + "4/Widget_SeatPlayer/PlayerNode/Chips") == "48,000"));  // Ann's seat again: still two players
            OpenGifts(h, 4);  // Ann's
            string gift = FirstCell(h, "Panel_SendGift/GiftContent");
            Assert.Equal("100", h.Text(gift + "/GiftPrice"));
            // Selects the first gift's toggle.
            h.Do("set " + gift + " 1");
            h.Do("click Panel_SendGift/Send");
            var one = h.WaitFor<C2FReqSendGiftMessage>();
            // A single send targets Ann's id 7.
            Assert.Equal((1, 7L), (one.GiftId, one.TargetId));
            h.Send(new F2CResSendGiftMessage { SourceId = 1001, GiftId = 1, TargetIds = new List<long> { 7 } });  // flies from Bob to Ann
            // The gift's sprite lands on Ann's gift button.
            Assert.True(h.RunUntil(() => h.Find(Seats + "4/Widget_SeatPlayer/PlayerNode/GiftBtn").GetComponent<Image>().sprite?.name == "gift_1"));
            OpenGifts(h, 0);  // to all: 2 players x 100 chips of 250
            h.Do("set " + FirstCell(h, "Panel_SendGift/GiftContent") + " 1");
            // SendAll sends one request with TargetId 0. The tip is passed as the assert message,
            // so a refusal shows its reason.
            h.Do("click Panel_SendGift/SendAll");
            Assert.True(h.RunUntil(() => h.Received<C2FReqSendGiftMessage>().Length == 2), Tip(h));
            Assert.Equal((1, 0L), (h.Received<C2FReqSendGiftMessage>()[1].GiftId, h.Received<C2FReqSendGiftMessage>()[1].TargetId));
            h.Send(new F2CResSendGiftMessage { SourceId = 7, GiftId = 1, TargetIds = new List<long> { 7, 1001 } });
            // Every target gets the gift, including Bob at index 0.
            Assert.True(h.RunUntil(() => h.Find(Seats + "0/Widget_SeatPlayer/PlayerNode/GiftBtn").GetComponent<Image>().sprite?.name == "gift_1"));
        }
    }

    /// <summary>Ann's info from her seat's head, answered (1031) as a friend or not.</summary>
    static void OpenAnnsInfo(Harness h, bool friend)
    {
        // Counting earlier requests for Ann lets a second opening wait for its own new request
        // rather than one already sent.
        int asked = h.Received<C2GReqPlayerBaseInfoMessage>().Count(m => m.PlayerId == 7);
        h.Do("click " + Seats + "4/Widget_SeatPlayer/PlayerNode/HeadIcon");
        Assert.True(h.RunUntil(() => h.Received<C2GReqPlayerBaseInfoMessage>().Count(m => m.PlayerId == 7) > asked));
        // IsFriend selects the stranger or friend layout; LikeNum 4 is the value the wait below
        // looks for.
        h.Send(new G2CSendPlayerBaseInfoMessage { PlayerId = 7, BaseInfo = new PlayerBaseInfo { PlayerName = "Ann", HeadIcon = "1", Level = 3, LikeNum = 4, IsFriend = friend ? 1 : 0 },
            ChampionInfo = new PlayerChampionInfo(), VipInfo = new PlayerVipInfo() });
        // TextOrNull is used because the info panel may not exist yet.
        Assert.True(h.RunUntil(() => TextOrNull(h, Info + "Bg/Image/PraiseText") == "4"));
    }

    const string Info = "GameGUI/PopUpLayer/Panel_PlayerInfo/";

    [Fact]
    public void SeatedPlayersInfo()
    {
        using (var h = Harness.InLobby(chips: 100000))
        {
            AtTable(h);
            OpenAnnsInfo(h, friend: false);
            const string Other = Info + "LeftContent/Widget_PlayerInfo_Other/";
            // A stranger who is not muted offers Mute.
            Assert.Equal("Mute", h.Text(Other + "ChatBtn/ChatText"));
            h.Do("click " + Other + "ChatBtn");
            Assert.Equal(7, h.WaitFor<C2GReqForbidTalkMessage>().AccountId);
            h.Send(new G2CSendFobidTalkResultMessage { AccountId = 7 });
            // The mute result flips the button to Unmute.
            Assert.True(h.RunUntil(() => h.Text(Other + "ChatBtn/ChatText") == "Unmute"));
            h.Do("click " + Other + "ChatBtn");
            Assert.Equal(7, h.WaitFor<C2GReqCancelForbidTalkMessage>().AccountId);
            h.Do("click " + Other + "PraiseBtn");
            Assert.Equal(7, h.WaitFor<C2GReqLikeSomeoneMessage>().Liked);
            h.Send(new G2CSendLikeResultMessage { Liked = 7 });
            // Liking raises the count from 4 to 5, and the button then reads Liked.
            Assert.True(h.RunUntil(() => h.Text(Info + "Bg/Image/PraiseText") == "5"));
            Assert.Equal("Liked", h.Text(Other + "PraiseBtn/PraiseBtnText"));
            h.Do("click " + Other + "AddFriendBtn");
            Assert.Equal(7, h.WaitFor<C2GReqAddFriendToGameMessage>().PlayerId);
            // The label changes on the click itself, before any reply.
            Assert.Equal("Request sent", h.Text(Other + "AddFriendBtn/AddFriendBtnText"));
            h.Do("click " + Info + "CloseBtn");
            Assert.Null(h.Panel<Panel_PlayerInfo>());
            h.Run(0.1);  // destroyed at the frame's end
            // Reopened as a friend, the friend layout offers sending chips.
            OpenAnnsInfo(h, friend: true);
            h.Do("click " + Info + "LeftContent/Widget_PlayerInfo_Friend/SendChipsBtn");
            Assert.Equal(7, h.WaitFor<C2GGiveAwayChipsToGameMessage>().PlayerId);
        }
    }
}
