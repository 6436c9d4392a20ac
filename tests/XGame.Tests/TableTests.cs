/*
 * Covers the Texas hold'em table itself: choosing and entering cash, auto-match and dash tables,
 * and sitting, standing, going away and leaving. It also covers buying in and a full hand from
 * deal to result. EnterTable and AtTable set up a nine-seat table. Deal, Turn, Chips and Stage
 * then script the server's side of a hand as ordered messages, and Sent reads back the player's
 * actions. Turn doubles as a barrier: once the turn it sends is shown, every earlier message has
 * been handled. Screen indexes rotate so the player's own seat is index 0.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// Shares the "Game" collection with the social tests, so none of them run in parallel over the
/// static GameApp state.
/// </summary>
[Collection("Game")]
public class TableTests
{
    const string Lobby = "Panel_MainMenu/ContentBG/PlayContent/Viewport/Content/";

    /// <summary>
    /// T is the table panel root and Op its action bar; UI paths are built by string concatenation.
    /// </summary>
    const string T = "Panel_TexasTable/", Op = T + "LowerCenterLayout/Widget_TexasOperation/";

    /// <summary>The seat slot at a screen index (the player's own seat is index 0) on the 9-seat table.</summary>
    static string Slot(int index) => T + "MiddelCenterLayout/SetPosNode/Widget_Texas9SeatPos/OperateNode/Widget_SeatOperation" + index + "/";
    static string Seat(int index) => Slot(index) + "Widget_SeatPlayer/PlayerNode/";

    /// <summary>
    /// State defaults to 2 and Operate to None, so a seat starts with no last action shown.
    /// </summary>
    static SeatInfo Player(long id, string name, int seat, long chips, int state = 2) =>
        new SeatInfo { PlayerId = id, PlayerName = name, SeatNo = seat, ChipSum = chips, PlayerState = state, PlayerIcon = "1", Operate = (int)TexasPokerOperation.None };

    /// <summary>Find (773) answered with the room, join (774) answered with the table (2561), 9 seats at level 12.</summary>
    static Panel_TexasTable EnterTable(Harness h, int type = 1, params SeatInfo[] seats)
    {
        // JoinRoom returns the join reply, whose token must be t1.
        Assert.Equal("t1", h.JoinRoom().TableToken);
        var info = new F2CSendTxTableInfosMessage { Type = type, Stage = 12, TurnInterval = 15, DIndex = 1, BigBlind = 2000 };
        // With no seats given, Ann sits alone in seat 1 with state 1. The 3,000 pot is added only
        // in that case, so AtTable's tables start with an empty pot.
        info.SeatInfos.AddRange(seats.Length > 0 ? seats : new[] { Player(7, "Ann", 1, 50000, 1) });
        if (seats.Length == 0) info.PotInfos.Add(new TxPotInfo { PotId = 0, ChipSum = 3000 });
        h.Send(info);
        Assert.True(h.RunUntil(() => h.Panel<Panel_TexasTable>() != null));
        // Gives the panel time to open and lay out its seats before callers read them.
        h.Run(0.3);
        return h.Panel<Panel_TexasTable>();
    }

    /// <summary>Bob (1001) seated at seat 2 of a cash table with Ann (seat 0) and Cid (seat 4): screen indexes 0, 7 and 2.</summary>
    static Harness AtTable(long chips = 100000)
    {
        var h = Harness.InLobby(chips: chips);
        // Sends the find request through the system for type 1, stage 12 and 9 seats, without
        // going through the lobby.
        GameApp.TexasPokerSystem.C2GFindUsableTXPokerTable(1, 12, 9);
        EnterTable(h, 1, Player(7, "Ann", 0, 50000), Player(1001, "Bob", 2, 40000), Player(8, "Cid", 4, 60000));
        return h;
    }

    [Fact]
    public void CashTable()
    {
        using (var h = Harness.InLobby(chips: 100000))
        {
            h.Do("click " + Lobby + "PokerTableBtn");
            // A slider value of 1 is the top end; it picks the last of the stage backgrounds,
            // index 4.
            h.Do("set Panel_SelectTable/SelectSlider 1");  // the top value: the last stage background
            var select = h.Panel<Panel_SelectTable>();
            // The NowStage marker is reparented under the chosen stage background.
            Assert.Same(select.StageBGs[4].transform, select.NowStage.parent);
            Assert.Equal("Advanced", h.Text("Panel_SelectTable/BG/SelectStageBg/SelectStageText"));
            Assert.Equal("1,000/2,000", h.Text("Panel_SelectTable/Diban/Mangzhu/BlindText"));
            // A buy-in from 40,000 to 400K is 20 to 200 big blinds of 2,000.
            Assert.Equal("40,000/400K", h.Text("Panel_SelectTable/Diban/Xiedaichouma/BringChipText"));
            h.Do("click Panel_SelectTable/Toggles/Player9Toggle ");
            h.Do("click Panel_SelectTable/OkButton ");
            var find = h.WaitFor<C2GFindUsableTXPokerTableMessage>();
            Assert.Equal(new[] { 1, 12, 9 }, new[] { find.TxType, find.TableStage, find.SeatCapacity });
            var table = EnterTable(h).TableData;
            // Type 1 gives the Normal model and Stage 12 the level, with a big blind of 2,000.
            Assert.Equal((TexasPokerModel.Normal, 12, 2000L), (table.Model.Value, table.Level.Value, table.BigBlinds.Value));
            // Watching, so Ann's seat 1 shows at index 1.
            Assert.Equal(new[] { "Ann", "50,000" }, new[] { h.Text(Seat(1) + "PlayerName"), h.Text(Seat(1) + "Chips") });
            Assert.Equal("3,000", h.Text(T + "MiddelCenterLayout/Widget_TexasChipPool/Widget_TexasChip/ChipNum"));
            Assert.True(h.Find(Slot(3) + "SitDown").activeSelf);  // a watcher is offered the free seats
        }
    }

    [Fact]
    public void TooFewChipsForTheTableOpensTheShop()
    {
        // 1,000 chips is below the 40,000 minimum of the top stage.
        using (var h = Harness.InLobby(chips: 1000))
        {
            h.Do("click " + Lobby + "PokerTableBtn");
            h.Do("set Panel_SelectTable/SelectSlider 1");
            h.Do("click Panel_SelectTable/OkButton ");
            // Two seconds give the refusal time to act: the shop opens and no find is sent.
            h.Run(2);
            Assert.NotNull(h.Panel<Panel_Recharge>());
            Assert.Empty(h.Received<C2GFindUsableTXPokerTableMessage>());
        }
    }

    [Fact]
    public void LostMatchPanelCloses()
    {
        using (var h = Harness.InLobby(chips: 100000))
        {
            // Rank 5 in round 1 opens the lose panel.
            h.Send(new G2CSendchampionRankMessage { TableStage = 1, TurnNo = 1, ChampionRank = 5, GoldenNum = 3 });
            Assert.True(h.RunUntil(() => h.Panel<Panel_LoseMatch>() != null));
            // Seven of the ten gold brick slots show the empty background, matching ten less the
            // GoldenNum of 3.
            Assert.Equal(7, h.Find("Panel_LoseMatch/LoseContent/GoldBrickGrid").GetComponentsInChildren<UnityEngine.UI.Image>().Count(i => i.sprite?.name == "bar_goldbrick_bg"));  // of ten
            h.Do("click Panel_LoseMatch/CloseBtn");
            // The wait allows 3 s for the panel to go after the click.
            Assert.True(h.RunUntil(() => h.Panel<Panel_LoseMatch>() == null, 3));
        }
    }

    [Fact]
    public void AutoMatchFromTheLobby()
    {
        using (var h = Harness.InLobby(chips: 100000))
        {
            h.Do("click " + Lobby + "AutoMatchBtn");
            var find = h.WaitFor<C2GFindUsableTXPokerTableMessage>();
            // Auto match sends all zeros; type 0 then gives the AutoMatch model.
            Assert.Equal(new[] { 0, 0, 0 }, new[] { find.TxType, find.TableStage, find.SeatCapacity });
            Assert.Equal(TexasPokerModel.AutoMatch, EnterTable(h, 0).TableData.Model.Value);
            Assert.Equal("Ann", h.Text(Seat(1) + "PlayerName"));
            // Entering a table closes the main menu.
            Assert.Null(h.Panel<Panel_MainMenu>());
        }
    }

    [Fact]
    public void SitStandAwayReturnAndLeave()
    {
        using (var h = Harness.InLobby(chips: 100000))
        {
            GameApp.TexasPokerSystem.C2GFindUsableTXPokerTable(1, 12, 9);
            EnterTable(h);
            // Entry 1 is away, 2 stand up and 0 cancel; a watcher's clicks on these send nothing.
            Menu(h, 1); Menu(h, 2); Menu(h, 0);  // a watcher can neither be away nor stand up
            Assert.Empty(h.Received<C2FAFKTableToFightMessage>());
            Assert.Empty(h.Received<C2FStandUpTableToFightMessage>());
            h.Do("click " + Slot(3) + "SitDown");
            // The seat index sent is the clicked slot, 3, since a watcher's slots match seat
            // numbers.
            Assert.Equal(3, h.WaitFor<C2FSitTableToFightMessage>().SeatIndex);
            // Bob's own seat arrives as an added seat, which seats him and rotates the layout.
            h.Send(new F2CAddSeatInfoMessage { SeatInfo = Player(1001, "Bob", 3, 40000) });
            Assert.True(h.RunUntil(() => h.Find(Slot(0) + "Invite").activeSelf));  // seated: own seat at index 0, slots invite
            Assert.Equal("Bob", h.Text(Seat(0) + "PlayerName"));
            // Ann's seat 1 is now index 7, since (1 − 3 + 9) mod 9 = 7.
            Assert.Equal("Ann", h.Text(Seat(7) + "PlayerName"));
            h.Send(new F2CUpdatePlayerStateMessage { PlayerId = 1001, CurState = (int)PlayerState.Playing });
            Assert.True(h.RunUntil(() => GameApp.MainPlayer.State == PlayerState.Playing));
            Menu(h, 2);  // stand up while playing: confirmed first
            Assert.Empty(h.Received<C2FStandUpTableToFightMessage>());
            // Confirming the notice is what sends the stand-up.
            h.Do("click Panel_SystemNotice/Panel/OkButton");
            h.WaitFor<C2FStandUpTableToFightMessage>();
            // Away sends its request, but the countdown starts only when the server sends the AFK
            // state.
            Menu(h, 1);
            h.WaitFor<C2FAFKTableToFightMessage>();
            h.Send(new F2CUpdatePlayerStateMessage { PlayerId = 1001, CurState = (int)PlayerState.AFK });
            // The away countdown starts at 30 seconds.
            Assert.True(h.RunUntil(() => h.Text(Op + "AFKBG/RemainTimeText") == "00:30"));
            h.Run(0.5);
            h.Send(new F2CUpdatePlayerStateMessage { PlayerId = 1001, CurState = (int)PlayerState.AFK });  // again, during the countdown
            h.Run(3.5);
            Assert.Equal("00:27", h.Text(Op + "AFKBG/RemainTimeText"));  // still one a second
            h.Do("click " + Op + "AFKBG/ReturnBtn");
            h.WaitFor<C2FCancelAFKTableToFightMessage>();
            // Returning hides the away bar at once.
            Assert.False(h.Find(Op + "AFKBG").activeSelf);
            Menu(h, 3);
            // Leaving sends IsContinue 0.
            Assert.Equal(0, h.WaitFor<C2FLeaveTableToFightMessage>().IsContinue);
            h.Send(new G2CTellClientFightServerLeaveTableMessage());
            // The server's leave notice returns to the lobby and closes the table.
            Assert.True(h.RunUntil(() => h.Panel<Panel_MainMenu>() != null && h.Panel<Panel_TexasTable>() == null));
        }
    }

    /// <summary>The table menu (cancel, away, stand up, leave) opened and an entry clicked (after the hidden item template).</summary>
    static void Menu(Harness h, int entry)
    {
        h.Do("click " + T + "UpperLeftLayout/Widget_BackOperate");
        // The list's first child is the hidden item template, so entry n is child n + 1. The 0.2 s
        // run lets the click's effects settle.
        h.Do("click " + T + "UpperLeftLayout/Widget_BackOperate/Dropdown List/[" + (entry + 1) + "]");
        h.Run(0.2);
    }

    [Fact]
    public void BuyInSendsTheChosenChipsAndClosingStandsUp()
    {
        using (var h = AtTable())
        {
            const string P = "Panel_SelectChip/";
            // A not-enough-chips notice for stage 12 opens the buy-in panel.
            h.Send(new F2CNoticeNotEnoughChipsMessage { Stage = 12 });
            Assert.True(h.RunUntil(() => h.Panel<Panel_SelectChip>() != null));
            Assert.True(h.Find(P + "AutoAddToggle ").GetComponent<UnityEngine.UI.Toggle>().isOn);  // auto top-up, as the code starts
            // The minimum of 40,000 and maximum of 400K match the select panel, and the current
            // amount starts at the maximum.
            Assert.Equal(new[] { "40,000", "400K", "400K" }, new[] { "Diban/Zuixiaoxieda/MinChipsText", "Diban/Zuidaxieda /MaxChipsText", "Diban/Xuanzeshuliang/CurrentChipsText" }.Select(p => h.Text(P + p)));
            // 30 big blinds of 2,000 is 60,000, the amount sent below.
            h.Do("set " + P + "SelectSlider 30");  // in big blinds
            Assert.True(h.RunUntil(() => h.Text(P + "OkBtn/ConfrimText").StartsWith("OK ("), 2));  // the countdown to leaving
            h.Do("click " + P + "OkBtn");
            var buy = h.WaitFor<C2FExchangeChipsMessage>();
            // IsAuto is 1 because the top-up toggle was left on.
            Assert.Equal((60000L, 1), (buy.ChipsNum, buy.IsAuto));
            Assert.Null(h.Panel<Panel_SelectChip>());
            h.Send(new F2CNoticeNotEnoughChipsMessage { Stage = 12 });
            Assert.True(h.RunUntil(() => h.Panel<Panel_SelectChip>() != null));
            // Closing the panel sends a stand-up rather than a buy-in.
            h.Do("click " + P + "CloseBtn");
            h.WaitFor<C2FStandUpTableToFightMessage>();
            Assert.True(h.RunUntil(() => h.Panel<Panel_SelectChip>() == null));
            h.Send(new F2CNoticeNotEnoughChipsMessage { Stage = 12 });
            h.Run(61);  // 60 s without a choice
            // The timeout's stand-up is the second one recorded.
            Assert.True(h.RunUntil(() => h.Received<C2FStandUpTableToFightMessage>().Length == 2));
            Assert.Null(h.Panel<Panel_SelectChip>());
        }
    }

    /// <summary>
    /// Sends the table progress as its int value.
    /// </summary>
    static void Stage(Harness h, TexasPokerTableProgress stage) => h.Send(new F2CTxUpdateTableProgressMessage { State = (int)stage });
    /// <summary>A turn (2589), run until the client has shown it (and so every message before it).</summary>
    static void Turn(Harness h, int seat)
    {
        h.Send(new F2CTxSendTurnChangeMessage { SeatNo = seat, RemainTime = 15 });
        // A value above 14.9 can only come from this turn's fresh timer, since an earlier turn's
        // timer has been counting down.
        Assert.True(h.RunUntil(() => h.Panel<Panel_TexasTable>().TableData.SeatInfoDatas[seat].OperateTimer.Value > 14.9f));  // a fresh 15 s
        h.Run(0.1);
    }
    /// <summary>
    /// bet is the chips in front of the seat and total the chips it has left. For example, 1,000
    /// and 39,000 for Bob after a blind from 40,000.
    /// </summary>
    static void Chips(Harness h, int seat, TexasPokerOperation op, long bet, long total) =>
        h.Send(new F2CTxNotifyChipChangeMessage { Operate = (int)op, ChipInfo = new TxPlayerChipInfo { SeatNo = seat, ChipBet = bet, ChipTotal = total } });
    static TxPokerInfo Cards(int seat, long cards) => new TxPokerInfo { SeatNo = seat, Cards = cards };
    /// <summary>
    /// Encodes each action as Type × 1,000,000 + Raise. So 6006000 is type 6 with 6,000, and
    /// 7000000 is type 7 with no amount. Decoding holds only while Raise stays under a million.
    /// </summary>
    static int[] Sent(Harness h) => h.Received<C2FTXPokerOperationMessage>().Select(m => m.Type * 1000000 + (int)m.Raise).ToArray();

    /// <summary>Start (2592), deal (2591), blinds (2590), pre-flop betting (2587) with Ann to act.</summary>
    static void Deal(Harness h)
    {
        // Seat 0, Ann's, holds the button.
        h.Send(new F2CNoticeGameStartMessage { BankerIndex = 0 });
        foreach (long id in new long[] { 7, 1001, 8 }) h.Send(new F2CUpdatePlayerStateMessage { PlayerId = id, CurState = (int)PlayerState.Playing });
        Stage(h, TexasPokerTableProgress.PRE_FLOP);
        h.Send(new F2CTxSendPokerInfosMessage { PokerInfos = { Cards(0, 0xFFFF), Cards(2, 0x1D1E), Cards(4, 0xFFFF) } });  // Bob: A and K of spades
        // Bob in seat 2 posts 1,000 and Cid in seat 4 posts 2,000, leaving 39,000 and 58,000.
        Chips(h, 2, TexasPokerOperation.Blind, 1000, 39000);
        Chips(h, 4, TexasPokerOperation.Blind, 2000, 58000);
        Stage(h, TexasPokerTableProgress.BETTING_ROUND_PRE_FLOP);
        // Ann acts first pre-flop; Turn waits until her turn is shown.
        Turn(h, 0);
    }

    [Fact]
    public void PlayingAHand()
    {
        using (var h = AtTable())
        {
            Deal(h);
            // Bob's first card widget, in the cards node beside his player node.
            var ace = h.Find(Seat(0).Replace("PlayerNode/", "MyCardsNode/MyCardPos1/mWidget_PokerCard/Poker")).GetComponent<UnityEngine.UI.Image>();
            Assert.True(h.RunUntil(() => ace.sprite?.name == "poker_M_S_A"));  // dealt and turned over
            h.Do("click " + Op + "BtnsBG/CallBtn");  // not Bob's turn: a pre-set choice
            Assert.True(h.Find(Op + "BtnsBG/CallBtn/PreSettingBG/PreSettingFG").activeSelf);
            // Ann calls 2,000 before Bob's turn comes.
            Chips(h, 0, TexasPokerOperation.Call, 2000, 48000);
            Turn(h, 2);  // the pre-set call goes out on Bob's turn
            // The pre-set call decodes as type 7 with no amount.
            Assert.Equal(new[] { 7000000 }, Sent(h).Take(1));
            Chips(h, 2, TexasPokerOperation.Call, 2000, 38000);
            Chips(h, 4, TexasPokerOperation.Check, 2000, 58000);
            // The pot after three bets of 2,000 is 6,000.
            h.Send(new F2CUpdatePotTurnInfosMessage { PotInfos = { new TxPotInfo { PotId = 0, ChipSum = 6000 } } });
            Stage(h, TexasPokerTableProgress.FLOP_ROUND);
            // The board cards are sent under seat 127.
            h.Send(new F2CTxSendPokerInfosMessage { PokerInfos = { Cards(127, 0x1A1B1C) } });  // Q J 10 of spades
            Stage(h, TexasPokerTableProgress.BETTING_ROUND_FLOP_ROUND);
            Assert.True(h.RunUntil(() => h.Text(T + "MiddelCenterLayout/Widget_TexasChipPool/Widget_TexasChip/ChipNum") == "6,000"));  // the bets flew to the pot
            Turn(h, 2);
            // With the board dealt, Bob's hand label reads Royal flush.
            Assert.Equal("Royal flush", h.Text(T + "LowerRightLayout/Widget_Combination/CombinationText"));
            // No bet has been made yet this round, so the raise button reads Bet.
            Assert.Equal("Bet", h.Text(Op + "BtnsBG/RaiseBtn/ShowText"));
            h.Do("click " + Op + "BtnsBG/RaiseBtn");  // the slider opens at the minimum bet, one big blind
            Assert.Equal("2,000", h.Text(Op + "RiseBG/RiseNum"));
            // The pot button sets the amount to the pot, 6,000.
            h.Do("click " + Op + "RiseBG/BtnsLayout/SPotsBtn");
            Assert.Equal(("6,000", 2f), (h.Text(Op + "RiseBG/RiseNum"), h.Find(Op + "RiseBG/RiseSlider").GetComponent<UnityEngine.UI.Slider>().value));
            // A second click on the raise button sends the chosen amount, type 6 with 6,000.
            h.Do("click " + Op + "BtnsBG/RaiseBtn");
            Assert.True(h.RunUntil(() => Sent(h).Last() == 6006000));
            Chips(h, 2, TexasPokerOperation.Raise, 6000, 32000);
            Chips(h, 4, TexasPokerOperation.Raise, 20000, 38000);
            Chips(h, 0, TexasPokerOperation.Fold, 0, 48000);
            Turn(h, 2);  // 32,000 left against a 20,000 bet: all-in instead of raise
            // Bob's index 0 shows his Bet and Cid's index 2 his Raise.
            Assert.Equal(new[] { "Bet", "Raise" }, new[] { 0, 2 }.Select(i => h.Text(Seat(i) + "OperateBG/OperateText")));
            Assert.False(h.Find(Op + "BtnsBG/RaiseBtn").activeSelf);
            h.Do("click " + Op + "BtnsBG/AllInBtn");
            // The all-in decodes as type 5 with no amount.
            Assert.True(h.RunUntil(() => Sent(h).Last() == 5000000));
        }
    }

    static readonly sbyte[] Board = { 0x1C, 0x1B, 0x1A }, Hand = { 0x1E, 0x1D };  // Q J 10, A K of spades

    [Fact]
    public void HandResultsPayTheWinnerAndTheEndClearsTheBoard()
    {
        using (var h = AtTable())
        {
            Deal(h);
            h.Send(new F2CUpdatePotTurnInfosMessage { PotInfos = { new TxPotInfo { PotId = 0, ChipSum = 6000 } } });
            h.Send(new F2CTxSendPokerInfosMessage { PokerInfos = { Cards(127, 0x1A1B1C) } });
            // The big blind rises to 4,000, with 60 s until the next rise.
            h.Send(new F2CUpdateBigBlindMessage { NowBigBlind = 4000, WaitSecToChange = 60 });
            Stage(h, TexasPokerTableProgress.CLEARING);
            // The winner's best five cards and evaluator are computed from the same cards dealt,
            // so the result carries a real hand.
            var best = TXCardsCalculator.CalcBestCards(Board, Hand);
            h.Send(new F2CSendGameResultByRankMessage { Exp = 20,
                Ranks = { new CardTypeRank { RankNo = 1, RoleDistributions = { new RoleDistribution { SeatNo = 2, RoleId = 1001, TotalBet = 2000, ChipAfterTax = 6000, PotDistributions = { new PotDistribution { PotId = 0, ChipNum = 6000 } } } } } },
                Participators = { new ParticipatorInfo { SeatNo = 2, PlayerId = 1001, MaxCards = TexasPoker.Pack(best.Cards.Reverse().Select(c => (byte)c).ToArray()), CardEvaluator = best.Evaluator } } });
            // Bob had 39,000 after his blind, and ChipAfterTax of 6,000 brings him to 45,000. The
            // float shows 6,000 less his TotalBet of 2,000.
            Assert.True(h.RunUntil(() => h.Text(Seat(0).Replace("PlayerNode/", "AddChipText")) == "+4,000" && h.Text(Seat(0) + "Chips") == "45,000"));  // won 4,000 net
            Assert.True(h.RunUntil(() => h.Find(T + "MiddelCenterLayout/Widget_AddExp").activeSelf));  // the exp float
            Assert.Equal("20", h.Text(T + "MiddelCenterLayout/Widget_AddExp"));
            Assert.Equal(4000L, h.Panel<Panel_TexasTable>().TableData.BigBlinds.Value);
            // Counting down from 60 s, the countdown is in the 50s by this point.
            Assert.StartsWith("Blinds rise in 00:5", h.Text(T + "UpperRightLayout/Widget_RiseBlinds/RiseBlindsText"));
            h.Send(new F2CUpdateBigBlindMessage { NowBigBlind = 4000, WaitSecToChange = 30 });  // a new time during the countdown
            var rise = h.Panel<Panel_TexasTable>().TableData.RiseBlindTime;
            Assert.True(h.RunUntil(() => rise.Value == 30));
            Assert.False(h.RunUntil(() => rise.Value > 30, 1));  // the old countdown writes no more
            h.Send(new F2CNoticeGameEndMessage());
            // The game end hides the hand label and every board card.
            Assert.True(h.RunUntil(() => !h.Find(T + "LowerRightLayout/Widget_Combination/CombinationText").activeSelf));
            Assert.DoesNotContain(h.Find(T + "MiddelCenterLayout/BoardLayout").GetComponentsInChildren<Widget_PokerCard>(), c => c.gameObject.activeSelf);
        }
    }

    [Fact]
    public void AWinnerWhoseBestHandHoldsAFaceDownCardIsPaid()
    {
        using (var h = AtTable())
        {
            Deal(h);
            h.Send(new F2CUpdatePotTurnInfosMessage { PotInfos = { new TxPotInfo { PotId = 0, ChipSum = 6000 } } });
            Stage(h, TexasPokerTableProgress.CLEARING);
            h.Send(new F2CSendGameResultByRankMessage {
                Ranks = { new CardTypeRank { RankNo = 1, RoleDistributions = { new RoleDistribution { SeatNo = 2, RoleId = 1001, TotalBet = 2000, ChipAfterTax = 6000, PotDistributions = { new PotDistribution { PotId = 0, ChipNum = 6000 } } } } } },
                Participators = { new ParticipatorInfo { SeatNo = 2, PlayerId = 1001, MaxCards = TexasPoker.Pack(0xFF, 0x1B, 0x1C, 0x1D, 0x1E), CardEvaluator = 1 } } });  // A K Q J of spades and a face-down card
            // The face-down card in MaxCards must not stop the payout: 39,000 + 6,000.
            Assert.True(h.RunUntil(() => h.Text(Seat(0) + "Chips") == "45,000"));
        }
    }

    [Fact]
    public void PotResultsNameTheWinner()
    {
        using (var h = AtTable())
        {
            h.Send(new F2CUpdatePotTurnInfosMessage { PotInfos = { new TxPotInfo { PotId = 0, ChipSum = 6000 } } });
            // One pot of 6,000 to Cid in seat 4 names him in the top tip.
            h.Send(new F2CSendGameResultMessage { DistributionResults = { new PotDistributionResult { PotNo = 0, PlayerDistributionInfos = { new PlayerDistributionInfo { SeatNo = 4, PlayerId = 8, ChipNum = 6000 } } } } });
            Assert.True(h.RunUntil(() => h.Panel<Panel_SystemNotice>() != null && h.Text("Panel_SystemNotice/TopTipsBG/TopTips") == "Cid won"));
        }
    }

    [Fact]
    public void DashFoldChangesTable()
    {
        using (var h = Harness.InLobby(chips: 200000))
        {
            h.Do("click " + Lobby + "DushBtn");
            // A slider value of 2 gives blinds of 1,000/2,000 and a 100K carry.
            h.Do("set Panel_DushPoker/SelectSlider 2");
            Assert.Equal(new[] { "1,000/2,000", "100K" }, new[] { h.Text("Panel_DushPoker/ContentBg/Zuixiaoxieda/BlindText"), h.Text("Panel_DushPoker/ContentBg/Zuidaxieda /BringText") });
            h.Do("click Panel_DushPoker/StartButton ");
            var find = h.WaitFor<C2GFindUsableTXPokerTableMessage>();
            // Dash asks for type 2, stage 2 and 5 seats.
            Assert.Equal(new[] { 2, 2, 5 }, new[] { find.TxType, find.TableStage, find.SeatCapacity });
            h.JoinRoom();
            // Bob in seat 0 and Ann in seat 1, so Ann shows at index 1 on the five-seat layout.
            h.Send(new F2CSendTxTableInfosMessage { Type = 2, Stage = 2, TurnInterval = 15, BigBlind = 2000, SeatInfos = { Player(1001, "Bob", 0, 100000), Player(7, "Ann", 1, 50000) } });
            const string Ann = T + "MiddelCenterLayout/SetPosNode/Widget_Texas5SeatPos/OperateNode/Widget_SeatOperation1/Widget_SeatPlayer";
            Assert.True(h.RunUntil(() => h.Panel<Panel_TexasTable>() != null && h.Find(Ann).activeSelf));
            // On this table type the fold button is relabelled Dush.
            Assert.Equal("Dush", h.Text(Op + "BtnsBG/FoldBtn/ShowText"));
            // Gives the panel time for Start before the click.
            h.Run(0.2);
            h.Do("click " + Op + "BtnsBG/FoldBtn");
            h.WaitFor<C2FDashMessage>();
            // Folding here sends a dash request and no poker operation.
            Assert.Empty(h.Received<C2FTXPokerOperationMessage>());
            h.Send(new F2CDashSuccessMessage());
            // After the dash succeeds, Ann's seat is emptied.
            Assert.True(h.RunUntil(() => !h.Find(Ann).activeSelf));  // the table slides away empty, ready for the next
        }
    }

    [Fact]
    public void ShowCardsAfterFolding()
    {
        using (var h = AtTable())
        {
            Deal(h);
            // Ann calls, so the turn passes to Bob.
            Chips(h, 0, TexasPokerOperation.Call, 2000, 48000);
            Turn(h, 2);
            h.Do("click " + Op + "BtnsBG/FoldBtn");
            // The fold decodes as type 4 with no amount.
            Assert.True(h.RunUntil(() => Sent(h).Contains(4000000)));
            Chips(h, 2, TexasPokerOperation.Fold, 1000, 39000);
            string ace = Seat(0).Replace("PlayerNode/", "MyCardsNode/MyCardPos1/mWidget_PokerCard/Poker");
            // After folding, each of the player's cards shows a closed eye.
            Assert.True(h.RunUntil(() => h.Find(ace + "/EyeClosed").activeSelf));  // folded: each card can be shown
            h.Do("click " + ace);
            Assert.True(h.Find(ace + "/EyeOpen").activeSelf);
            var show = h.WaitFor<C2FReqChangeShowCardAfterFoldMessage>().ShowHandCards;
            Assert.Equal(new sbyte[] { 0x1E, -1 }, TexasPoker.ParseSByte(show));  // the ace, in the order cards come (low byte first)
            h.Send(new F2CNotifyCanShowDownMessage { CurShowDown = show });  // the room's current choice
            // Lets the echoed choice be applied before the second click.
            h.Run(0.3);
            h.Do("click " + ace);  // taken back
            Assert.True(h.RunUntil(() => h.Received<C2FReqChangeShowCardAfterFoldMessage>().Length == 2));
            // Taking the card back sends both cards hidden, -1 each.
            Assert.Equal(new sbyte[] { -1, -1 }, TexasPoker.ParseSByte(h.Received<C2FReqChangeShowCardAfterFoldMessage>()[1].ShowHandCards));
            Assert.True(h.Find(ace + "/EyeClosed").activeSelf);
        }
    }

    [Fact]
    public void RepeatedSeatUpdatesCountEachPlayerOnce()
    {
        using (var h = AtTable())
        {
            // The same player id 7, so this updates Ann rather than adding a player.
            h.Send(new F2CAddSeatInfoMessage { SeatInfo = Player(7, "Ann", 0, 45000) });  // Ann's seat updated (chips)
            // The index here is the seat number, Cid's 4.
            h.Send(new F2CRemoveSeatInfoMessage { Index = 4 });  // Cid leaves
            // Cid's seat 4 showed at index 2.
            Assert.True(h.RunUntil(() => !h.Find(Slot(2) + "Widget_SeatPlayer").activeSelf));
            Assert.Equal("45,000", h.Text(Seat(7) + "Chips"));
            // Two players remain, Ann and Bob.
            Assert.Equal(2, h.Panel<Panel_TexasTable>().TableData.ValidPlayerNum.Value);  // what "send to all" is priced by
        }
    }
}
