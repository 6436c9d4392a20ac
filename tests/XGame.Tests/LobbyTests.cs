/*
 * Runs the lobby and account screens end to end through the harness. Each test starts a player in
 * the lobby with chosen attributes and chips, clicks by scene path, and answers the client's
 * requests with scripted server messages. It then checks the texts, sprites and outgoing messages.
 * Shared helpers open the player-info and rename panels already loaded with base info, so later
 * steps can rely on it. EventCenterSystem listeners and GameAudio volumes are static, so a test
 * that touches them removes or reloads them itself.
 */
using System;
using System.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary>Lobby and account jobs (JOBS.md 6–14), run as the Player runs them.</summary>
[Collection("Game")]
public class LobbyTests
{
    static bool Shown(Harness h, string path)
    {
        // When h.Find cannot find the path it throws an ArgumentException, so an object that
        // doesn't exist counts as not shown instead of failing the test.
        try { return h.Find(path).activeInHierarchy; } catch (ArgumentException) { return false; }
    }

    /// <summary>
    /// Returns null when the Image has no sprite, so callers can wait for an icon that loads later.
    /// </summary>
    static string Sprite(Harness h, string path) => h.Find(path).GetComponent<Image>().sprite?.name;

    const string Menu = "GameGUI/FixedLayer/Panel_MainMenu/";

    [Fact]
    public void LobbyShowsThePlayerAndItsButtonsOpenTheirScreens()
    {
        // The lambda sets the player's info before login, and 12345 is the starting chip count,
        // shown with a thousands separator.
        using (var h = Harness.InLobby(i => { i.Level = 3; i.VipLevel = 2; i.HeadIcon = "2"; }, 12345))
        {
            Assert.Equal("Bob", h.Text(Menu + "TitleBG/RoleIconBG/RoleName"));
            Assert.Equal("3", h.Text(Menu + "TitleBG/LvObj/LvBarBG/LvNum"));
            Assert.Equal("12,345", h.Text(Menu + "TitleBG/MyChipsObj/MyChipsText"));
            Assert.Equal("uicon_vip_m_2", Sprite(h, Menu + "TitleBG/VIPObj/VIPBarBtn/VIPIcon"));
            Assert.Equal("avatar_l_2", Sprite(h, Menu + "TitleBG/RoleIconBG/RoleIcon"));
            foreach (var (button, panel) in new[] { ("BottomBG/FriendBtn", "Panel_Friend"), ("BottomBG/RankBtn", "Panel_Rank"),
                ("BottomBG/EmailBtn", "Panel_Mail"), ("BottomBG/RewardBtn", "Panel_Rewards"), ("BottomBG/TaskBtn", "Panel_Dailytask"),
                ("TitleBG/VIPObj/VIPBarBtn", "Panel_VIP"), ("TitleBG/MyChipsObj/BuyChipsBtn", "Panel_Recharge"),
                ("TitleBG/MyChipsObj/SettingBtn", "Panel_Setting"), ("TitleBG/MyChipsObj/TrainingBtn", "Panel_TraniningCamp"),
                ("ContentBG/PlayContent/Viewport/Content/PokerTableBtn", "Panel_SelectTable"),
                ("ContentBG/PlayContent/Viewport/Content/DushBtn", "Panel_DushPoker"),
                ("ContentBG/PlayContent/Viewport/Content/KnockoutMatchBtn", "Panel_SelectKnockout"),
                ("ContentBG/PlayContent/Viewport/Content/ChampionMatchBtn", "Panel_ChampionTable"),
                ("ContentBG/PlayContent/Viewport/Content/SlotsBtn", "Panel_SlotMachine") })
            {
                // Each panel is closed before the next click, so no panel covers the menu buttons
                // that follow.
                h.Do("click " + Menu + button);
                h.Run(0.2);
                Assert.True(GameApp.Gui.IsOpenUI(panel), button + " did not open " + panel);
                GameApp.Gui.CloseUI(panel, false);
            }
            // With chips in hand, auto-match sends a find-table request. With 0 chips it shows the
            // buy-chips notice instead.
            h.Do("click " + Menu + "ContentBG/PlayContent/Viewport/Content/AutoMatchBtn");
            h.WaitFor<C2GFindUsableTXPokerTableMessage>();
            h.Do("click " + Menu + "ContentBG/FreeChipsBG/GetChipsBtn");
            h.WaitFor<C2GReqReceiveOnlineRewardMessage>();
            h.Do("click " + Menu + "TitleBG/RoleIconBG/RoleIcon");
            Assert.True(h.RunUntil(() => h.Panel<Panel_PlayerInfo>() != null));
        }
    }

    [Fact]
    public void LobbyAvatarFromAUrlIsDownloaded()
    {
        using (var h = new Harness())
        {
            h.LoginToLobby(i =>
            {
                // The file is written into the harness's res folder before login. The avatar URL
                // on the harness's HTTP port then serves it.
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(h.Folder, "res", "head.png"), new byte[] { 1, 2, 3 });
                i.HeadIcon = $"http://127.0.0.1:{h.HttpPort}/head.png";
            });
            // The download is asynchronous. The test waits until the icon's texture is the one
            // named after the served file, not just any sprite.
            Assert.True(h.RunUntil(() => Sprite(h, Menu + "TitleBG/RoleIconBG/RoleIcon") != null
                && h.Find(Menu + "TitleBG/RoleIconBG/RoleIcon").GetComponent<Image>().sprite.texture.name == "head.png"));
        }
    }

    const string Info = "GameGUI/PopUpLayer/Panel_PlayerInfo/";

    // Opens my Panel_PlayerInfo from the lobby head and answers its base-info request.
    static void OpenMyInfo(Harness h)
    {
        h.Do("click " + Menu + "TitleBG/RoleIconBG/RoleIcon");
        Assert.True(h.RunUntil(() => h.Panel<Panel_PlayerInfo>() != null));
        // LikeNum 7 is a value set for this test. The wait below uses it to tell that this reply,
        // and not a default, has reached the panel.
        h.Send(new G2CSendPlayerBaseInfoMessage { PlayerId = 1001, BaseInfo = new PlayerBaseInfo { PlayerName = "Bob", HeadIcon = "1", Level = 1, Country = "CN", LikeNum = 7 },
            ChampionInfo = new PlayerChampionInfo { RemainTime = 600 }, VipInfo = new PlayerVipInfo { VipLevel = 1 } });
        Assert.True(h.RunUntil(() => h.Text(Info + "Bg/Image/PraiseText") == "7"));
    }

    [Fact]
    public void PlayerInfoTabsAskTheServerAndHearNameChangesWhenOpenedAgain()
    {
        using (var h = Harness.InLobby(chips: 5000))
        {
            OpenMyInfo(h);
            const string Self = Info + "LeftContent/Widget_PlayerInfo_Self/Image/";
            Assert.Equal("3/3 3/3", h.Text(Self + "PraiseText") + " " + h.Text(Self + "ReportText"));  // likes and reports left of the day's
            Assert.Equal(1001, h.WaitFor<C2GReqPlayerStatisticsInfoMessage>().PlayerId);
            // The best hand is sent as card codes packed by TexasPoker.Pack, with the ace first.
            h.Send(new G2CSendPlayerStatisticsInfoMessage { PlayerId = 1001, StatisticsInfo = new PlayerStatisticsInfo { CurChip = 5000, MaxChip = 9000,
                MaxCards = TexasPoker.Pack(new[] { PokerNum.Ace, PokerNum.King, PokerNum.Queue, PokerNum.Jack, PokerNum.Ten }.Select(n => (byte)TexasPoker.Parse(PokerSuit.Heart, n).Code).ToArray()) } });
            Assert.True(h.RunUntil(() => Shown(h, Info + "RightContent/Panel_PlayerInfo_Info")));
            // The panel shows the cards in ascending order, ten to ace, whatever order they were
            // sent in.
            Assert.Contains("poker_S_H_10 poker_S_H_J poker_S_H_Q poker_S_H_K poker_S_H_A", h.Find(Info + "RightContent/Panel_PlayerInfo_Info")
                .GetComponentsInChildren<Widget_PlayerInfo_Info>().Select(w => string.Join(" ", w.PokerImgList.Select(i => i.sprite?.name))));  // the best hand
            h.Do("set " + Info + "ToggleGroup/1 on");
            h.WaitFor<C2GReqPlayerAnalysisInfoMessage>();
            // A negative rate means there is no data. That cell shows "None" instead of a
            // percentage.
            h.Send(new G2CSendPlayerAnalysisInfoMessage { PlayerId = 1001, AnalysisInfo = new PlayerAnalysisInfo { WinRate = 40, RaiseRate = -1 } });
            Assert.True(h.RunUntil(() => Shown(h, Info + "RightContent/Panel_PlayerInfo_Analyze")));
            Assert.Equal("40 %", h.Text(Info + "RightContent/Panel_PlayerInfo_Analyze/AnalyzeCellList/Value"));  // the win rate's cell
            Assert.Equal("None", h.Text(Info + "RightContent/Panel_PlayerInfo_Analyze/AnalyzeCellList[7]/Value"));  // the raise rate's, no data
            h.Do("click " + Info + "RightContent/Panel_PlayerInfo_Analyze/HelpBtn");
            Assert.NotNull(h.Panel<Panel_Analyze_Explain>());
            h.Do("click GameGUI/PopUpLayer/Panel_Analyze_Explain/CloseBtn");
            Assert.Null(h.Panel<Panel_Analyze_Explain>());
            h.Do("set " + Info + "ToggleGroup/2 on");
            h.Do("set " + Info + "RightContent/Panel_PlayerInfo_Championships/BraceletTimes/ShowBraceletToggle on");  // show the watch (600 s left)
            // Show 1 means the watch is shown. The toggle sends it on its own, with no server
            // reply needed.
            Assert.Equal(1, h.WaitFor<C2GReqUpdateShowWatchMessage>().Show);
            h.Send(new G2CSendShowWatchResultMessage { Show = 1 });  // reaches PlayerSystem.G2CSendShowWatchResult, which does nothing
            h.Run(0.3);
            // Both watch icons appear at once, in the info panel and on the menu head, even though
            // the server's reply does nothing.
            Assert.True(Shown(h, Info + "Bg/HeadBg/Watch") && Shown(h, Menu + "TitleBG/RoleIconBG/Watch"));
            h.Do("set " + Info + "ToggleGroup/3 on");
            Assert.True(Shown(h, Info + "RightContent/Panel_PlayerInfo_Vip"));
            h.Do("click " + Info + "CloseBtn");
            // The wait lets the panel finish closing before it is opened again below.
            h.Run(0.5);
            // One-shot listeners that remove themselves ahead of the reopened panel's and of a queued one.
            object heard = null;
            // "hear" stores the event payload, so the name can be checked against "Robert" once
            // the async event has been sent out.
            Action<object> once = null, asyncOnce = null, hear = n => heard = n;
            once = _ => EventCenterSystem.RemoveEventListener("MainPlayerNameChange", once);
            asyncOnce = _ => EventCenterSystem.RemoveAsyncEventListener("MainPlayerNameChange", asyncOnce);
            EventCenterSystem.AddEventListener("MainPlayerNameChange", once);
            EventCenterSystem.AddAsyncEventListener("MainPlayerNameChange", asyncOnce);
            // All three listeners are added before reopening, so the reopened panel's own listener
            // is added after them in the list.
            EventCenterSystem.AddAsyncEventListener("MainPlayerNameChange", hear);
            OpenMyInfo(h);
            h.Send(new G2CSendChangeNameResultMessage { CurName = "Robert" });
            // The reopened panel must still update its name, which shows that its listener was
            // added again after the earlier close.
            Assert.True(h.RunUntil(() => h.Text(Info + "Bg/PlayerName") == "Robert"));
            Assert.Equal("Robert", h.Text(Menu + "TitleBG/RoleIconBG/RoleName"));
            Assert.True(h.RunUntil(() => "Robert".Equals(heard)));
            // The listeners are static, so hear is removed here or it would go on running in later
            // tests.
            EventCenterSystem.RemoveAsyncEventListener("MainPlayerNameChange", hear);
        }
    }

    [Fact]
    public void PlayerInfoOpenedOnALaterTabWaitsForTheBaseInfoAndAnothersInfoLeavesMyWatch()
    {
        using (var h = Harness.InLobby())
        {
            // The panel is asked for on the Championships tab before any base info exists. The tab
            // must wait for the reply below before it fills in.
            GameApp.PlayerSystem.OpenPlayerInfoPanel(1001, Panel_PlayerInfo.EPanelType.Championships);  // before its base info
            h.Send(new G2CSendPlayerBaseInfoMessage { PlayerId = 1001, BaseInfo = new PlayerBaseInfo { Level = 1 },
                ChampionInfo = new PlayerChampionInfo { Show = 1, RemainTime = 600, GoldenNum = 3 }, VipInfo = new PlayerVipInfo() });
            Assert.True(h.RunUntil(() => Shown(h, Info + "RightContent/Panel_PlayerInfo_Championships")));
            Assert.Equal("3", h.Text(Info + "RightContent/Panel_PlayerInfo_Championships/GoldText"));
            Assert.Empty(h.Received<C2GReqUpdateShowWatchMessage>());  // the server's own choice is not sent back
            Assert.True(Shown(h, Menu + "TitleBG/RoleIconBG/Watch"));
            h.Do("click " + Info + "CloseBtn");
            h.Run(0.5);
            GameApp.PlayerSystem.OpenPlayerInfoPanel(5, Panel_PlayerInfo.EPanelType.Vip);
            // VipPoint 50 at VipLevel 1 is shown as "50 %" on the progress bar.
            h.Send(new G2CSendPlayerBaseInfoMessage { PlayerId = 5, BaseInfo = new PlayerBaseInfo { Level = 1 }, ChampionInfo = new PlayerChampionInfo(), VipInfo = new PlayerVipInfo { VipLevel = 1, VipPoint = 50 } });
            Assert.True(h.RunUntil(() => Shown(h, Info + "RightContent/Panel_PlayerInfo_Vip")));
            Assert.Equal("50 %", h.Text(Info + "RightContent/Panel_PlayerInfo_Vip/VipPointText/Background/ProgressText"));
            // Another player's Show is 0, but the menu watch keeps showing, because it tracks only
            // the player's own info.
            Assert.True(Shown(h, Menu + "TitleBG/RoleIconBG/Watch"));  // another player's info leaves mine
        }
    }

    const string Head = "GameGUI/PopUpLayer/Panel_ChangeHead/";

    [Fact]
    public void ChangeAvatarUsesOneBuysOneAndATooDearOneOpensTheShop()
    {
        using (var h = Harness.InLobby(chips: 5000))
        {
            OpenMyInfo(h);
            h.Do("click " + Info + "LeftContent/Widget_PlayerInfo_Self/ChangeHeadBtn");
            h.WaitFor<C2GReqMyHeadIconsMessage>();
            // Heads 1 and 3 are owned. The panel opens on head 2, which is not owned.
            h.Send(new G2CResMyHeadIconsMessage { HeadIconList = { 1, 3 } });
            Assert.True(h.RunUntil(() => h.Text(Head + "UseBtn/UseBtnText") == "Get chips"));  // head 2 costs 10,000 of 5,000 chips
            h.Do("click " + Head + "UseBtn");
            Assert.True(h.RunUntil(() => h.Panel<Panel_Recharge>() != null));
            GameApp.Gui.CloseUI("Panel_Recharge");
            // RightBtn steps to head 3 and then to head 4. The button text shows whether each head
            // is used or bought.
            foreach (int id in new[] { 3, 4 })  // owned: used; 500 chips: bought
            {
                h.Do("click " + Head + "RightBtn");
                h.Run(1);
                Assert.Equal(id == 3 ? "Use" : "Buy", h.Text(Head + "UseBtn/UseBtnText"));
                h.Do("click " + Head + "UseBtn");
                // Waits for a request naming this id, because the previous loop pass already sent
                // one for the other head.
                Assert.True(h.RunUntil(() => h.Received<C2GReqUnlockOrUseHeadIconMessage>().LastOrDefault()?.HeadIconId == id));
                h.Send(new G2CReqsUnlockOrUseHeadIconSuccessMessage { HeadIconId = id });
                Assert.True(h.RunUntil(() => Sprite(h, Menu + "TitleBG/RoleIconBG/RoleIcon") == "avatar_l_" + id));
                Assert.Equal("avatar_l_" + id, Sprite(h, Info + "Bg/HeadBg/HeadIcon"));
            }
            // The bought head 4 is added after the owned ones, in the order the success messages
            // came.
            Assert.Equal(new[] { 1, 3, 4 }, GameApp.PlayerSystem.OwnedHeadList);
            h.Do("click " + Head + "CloseBtn");  // opened again, it still hears the chips change
            h.Run(0.2);
            h.Do("click " + Info + "LeftContent/Widget_PlayerInfo_Self/ChangeHeadBtn");
            // Changing the chips after reopening must reach the panel, which shows that its chips
            // listener was added again.
            h.SetChips(7777);
            Assert.Equal("7,777", h.Text(Head + "Text/Image/ChipsText"));
        }
    }

    const string Rename = "GameGUI/PopUpLayer/Panel_CHangeName/";

    static void OpenRename(Harness h)
    {
        OpenMyInfo(h);
        h.Do("click " + Info + "LeftContent/Widget_PlayerInfo_Self/ChangeNameBtn");
        Assert.True(h.RunUntil(() => h.Panel<Panel_CHangeName>() != null));
    }

    [Fact]
    public void RenameSendsTheNewNameAndShowsIt()
    {
        // CanChangeName 1 gives a free rename, so Send goes straight to the change-name request.
        using (var h = Harness.InLobby(i => i.CanChangeName = 1, 5000))
        {
            OpenRename(h);
            h.Do("type " + Rename + "TextInput  Robert");
            Assert.Equal("5", h.Text(Rename + "RemainLength"));
            h.Do("click " + Rename + "SendBtn");
            Assert.Equal("Robert", h.WaitFor<C2GChangeNameMessage>().NewName);
            h.Send(new G2CSendChangeNameResultMessage { CurName = "Robert" });
            Assert.True(h.RunUntil(() => h.Panel<Panel_CHangeName>() == null && h.Text(Menu + "TitleBG/RoleIconBG/RoleName") == "Robert"));
            Assert.Equal("Robert", h.Text(Info + "Bg/PlayerName"));
        }
    }

    [Fact]
    public void RenameRefusesAnEmptyNameAndWithoutFreeRenamesGoesToPay()
    {
        // With no free renames, opening the panel asks for the rename card's price. The send
        // button then becomes a paid purchase.
        using (var h = Harness.InLobby(i => i.CanChangeName = 0, 5000))
        {
            OpenRename(h);
            h.WaitFor<C2GReqRenameCardInfoMessage>();
            h.Do("type " + Rename + "TextInput  ");
            h.Do("click " + Rename + "SendBtn");
            // An empty name shows a tip and sends nothing.
            Assert.True(h.RunUntil(() => Shown(h, Notice + "TopTipsBG") && h.Text(Notice + "TopTipsBG/TopTips") == "Please enter a name."));
            h.Send(new G2CResRenameCardPriceMessage { ItemId = 7, ProductId = "rename_card", Cash = 499 });
            // Cash 499 is in cents, so the button shows 4.99.
            Assert.True(h.RunUntil(() => h.Text(Rename + "SendBtn/BtnText").Contains("4.99")));
            h.Do("type " + Rename + "TextInput Robert");
            h.Do("click " + Rename + "SendBtn");
            h.Run(1);
            Assert.Empty(h.Received<C2GChangeNameMessage>());  // pay answered unpaid: nothing renamed
            Assert.NotNull(h.Panel<Panel_CHangeName>());
        }
    }

    [Fact]
    public void ReportSendsTheTickedReasonsByName()
    {
        using (var h = Harness.InLobby(chips: 5000))
        {
            // Opening by id alone asks for the player's base info first, and the panel fills in
            // when the reply below arrives.
            GameApp.PlayerSystem.OpenPlayerInfoPanel(2002);  // as a friend's, a seat's or a rank row's head does
            h.WaitFor<C2GReqPlayerBaseInfoMessage>();
            h.Send(new G2CSendPlayerBaseInfoMessage { PlayerId = 2002, BaseInfo = new PlayerBaseInfo { PlayerName = "Eve", HeadIcon = "1", Level = 1 },
                ChampionInfo = new PlayerChampionInfo(), VipInfo = new PlayerVipInfo() });
            const string Report = "GameGUI/PopUpLayer/Panel_Report/", Other = Info + "LeftContent/Widget_PlayerInfo_Other/ReportBtn";
            Assert.True(h.RunUntil(() => Shown(h, Other)));
            h.Do("click " + Other);
            h.Do("click " + Report + "ReportBtn");  // nothing ticked: a tip, the panel stays
            Assert.True(h.RunUntil(() => Shown(h, Notice + "TopTipsBG") && h.Text(Notice + "TopTipsBG/TopTips") == "Please choose a reason."));
            // With no reason ticked, the report panel stays open.
            Assert.NotNull(h.Panel<Panel_Report>());
            h.Do("set " + Report + "Bg/Trafficking on");
            h.Do("set " + Report + "Bg/YellowHead on");
            h.Do("click " + Report + "ReportBtn");
            var sent = h.WaitFor<C2GReqReportPlayerMessage>();
            Assert.Equal((2002L, 1 | 8), (sent.Reported, sent.ReportReason));  // pornographic 1, illegal trade 8
            // The report button is disabled as soon as the report is sent, before the server
            // confirms it.
            Assert.False(h.Find(Other).GetComponent<Button>().interactable);
            h.Send(new G2CNoticeReportPlayerSuccessMessage { Reported = 2002 });
            h.Run(0.5);
        }
    }

    const string Notice = "GameGUI/TopLayer/Panel_SystemNotice/";

    /// <summary>
    /// Params starts empty, so scrolling notices can add their format arguments to it.
    /// </summary>
    static NoticeInfo Note(int id, int type, string text = null) => new NoticeInfo { NoticeId = id, NoticeType = type, CustomContent = text, Params = new System.Collections.Generic.List<string>() };

    [Fact]
    public void ServerNoticesShowAsTopTipOrDialogAndMaintenanceRestarts()
    {
        using (var h = Harness.InLobby(chips: 5000))
        {
            // L_SYSTEM_INFO notices appear as the top tip, not as a dialog.
            h.Send(new G2CsendNoticeMessage { NoticeInfo = Note(100, (int)SystemNoticeTpye.L_SYSTEM_INFO, "Welcome") });
            Assert.True(h.RunUntil(() => Shown(h, Notice + "TopTipsBG") && h.Text(Notice + "TopTipsBG/TopTips") == "Welcome"));
            // Type 2 opens the dialog. The fight server's notice message is handled in the same
            // way as the game server's.
            h.Send(new F2CsendNoticeMessage { NoticeInfo = Note(101, 2, "Table closing") });
            Assert.True(h.RunUntil(() => Panel_SystemNotice.IsShowingNotice && h.Text(Notice + "Panel/BG/PanelNoticeText") == "Table closing"));
            h.Do("click " + Notice + "Panel/OkButton");
            Assert.True(h.RunUntil(() => !Panel_SystemNotice.IsShowingNotice));
            h.Send(new G2CsendNoticeMessage { NoticeInfo = Note(99999, 2) });  // an unknown id with no text: shown as its id
            Assert.True(h.RunUntil(() => Panel_SystemNotice.IsShowingNotice && h.Text(Notice + "Panel/BG/PanelNoticeText") == "#99999"));
            h.Do("click " + Notice + "Panel/OkButton");
            // Closing the panel itself, and not only the dialog, checks that the next notice opens
            // the panel again.
            GameApp.Gui.CloseUI("Panel_SystemNotice");  // kept hidden: the next notice opens it again
            h.Send(new G2CsendNoticeMessage { NoticeInfo = Note(6, 2) });  // maintenance: its own text, and OK restarts
            Assert.True(h.RunUntil(() => Panel_SystemNotice.IsShowingNotice && h.Text(Notice + "Panel/BG/PanelNoticeText").StartsWith("Lost connection to the server")));
            h.Do("click " + Notice + "Panel/OkButton");
            Assert.True(h.RunUntil(() => h.Panel<Panel_CheckVersion>() != null && h.Panel<Panel_MainMenu>() == null));
        }
    }

    [Fact]
    public void AScrollingNoticeCrossesWithItsFormattedTextAndHides()
    {
        using (var h = Harness.InLobby(chips: 5000))
        {
            // CustomContent is a format string. Params fill its placeholders, here {0} with "Ann".
            var note = Note(102, (int)SystemNoticeTpye.HORIZONTAL_SCROLL, "Jackpot won by {0}!");
            note.Params.Add("Ann");
            h.Send(new G2CsendNoticeMessage { NoticeInfo = note });
            Assert.True(h.RunUntil(() => Shown(h, Notice + "ScrollNoticeText")));
            Assert.Equal("Jackpot won by Ann!", h.Text(Notice + "ScrollNoticeText"));
            var text = h.Find(Notice + "ScrollNoticeText").transform as UnityEngine.RectTransform;
            Assert.True(text.anchoredPosition.x > 0);  // enters from the right
            // Waits for the whole crossing. The text hides only after its x has gone below zero.
            Assert.True(h.RunUntil(() => !Shown(h, Notice + "ScrollNoticeText")));
            Assert.True(text.anchoredPosition.x < 0);  // hidden once it has passed the left edge
        }
    }

    [Fact]
    public void DroppedConnectionAsksToRestartAndRestartsToTheVersionCheck()
    {
        using (var h = Harness.InLobby(chips: 5000))
        {
            // With the connection dropped, a notice offers a restart. OK goes back to the
            // version-check screen and closes the menu.
            h.Server.Drop();
            Assert.True(h.RunUntil(() => Panel_SystemNotice.IsShowingNotice), "no notice for the dropped connection");
            h.Do("click " + Notice + "Panel/OkButton");
            Assert.True(h.RunUntil(() => h.Panel<Panel_CheckVersion>() != null && h.Panel<Panel_MainMenu>() == null));
        }
    }

    [Fact]
    public void EscapeInTheLobbyAsksToQuit()
    {
        using (var h = Harness.InLobby(chips: 5000))
        {
            h.Do("key Escape");
            Assert.True(h.RunUntil(() => Panel_SystemNotice.IsShowingNotice));
            Assert.Equal("Do you want to quit the game?", h.Text(Notice + "Panel/BG/PanelNoticeText"));
        }
    }

    [Fact]
    public void AGmPlayerGetsTheDebugConsoleAndItsLinesGoOutAsGmCommands()
    {
        using (var h = Harness.InLobby(i => i.GmLevel = 1, 5000))
        {
            // A GM level above zero adds a DebugConsole to the GameApp object, with preset command
            // lines already listed.
            var console = GameApp.Instance.GetComponent<DebugConsole>();
            Assert.Contains("&additem -5 10000", console.TextList);
            // A line typed into the console is sent unchanged as a GM command.
            h.Do("type GameApp &additem -5 500");  // a line typed into the console
            Assert.Equal("&additem -5 500", h.WaitFor<XGame.MessageTypes.C2GExecuteGMCommandMessage>().Command);
        }
        // A second lobby with no GM level has no console. This shows the component is added only
        // for a GM player.
        using (var h = Harness.InLobby(chips: 5000))
            Assert.Null(GameApp.Instance.GetComponent<DebugConsole>());
    }

    const string Setting = "GameGUI/PopUpLayer/Panel_Setting/Diban/";

    [Fact]
    public void SettingsKeepTheVolumesAndTheLanguageAndChangeAccountRestarts()
    {
        // A fresh temporary prefs folder is shared by both harness runs below. The second run can
        // then read what the first one saved.
        string prefs = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "xgame-test-prefs-" + Guid.NewGuid().ToString("N"));
        try
        {
            using (var h = Harness.InLobby(chips: 5000, persistent: prefs))
            {
                h.Do("click " + Menu + "TitleBG/MyChipsObj/SettingBtn");
                // Sound starts at 5, which the second run checks has not changed.
                Assert.Equal(5f, h.Find(Setting + "Sound/SoundSlider ").GetComponent<Slider>().value);
                h.Do("set " + Setting + "Music/MusicSlider 3");
                h.Do("click " + Setting + "Language/ChangeLanBtn");
                const string Cell = "GameGUI/PopUpLayer/Panel_ChangeLanguage/ScrollView/Viewport/Content/[1]/LanguageBtn";  // the second cell
                // The second language cell is Simplified Chinese.
                Assert.Equal("简体中文", h.Text(Cell + "/LanguageName"));
                h.Do("click " + Cell);  // texts reload, OnLocalization goes to every open panel
                Assert.Null(h.Panel<Panel_ChangeLanguage>());
                Assert.Equal("简体中文", h.Text(Setting + "Language/ChangeLanBtn/CurLanguageText"));
                // Texts on the menu that is already open change with the language. This shows that
                // OnLocalization reached panels other than the settings panel.
                Assert.EndsWith("后可领0筹码", h.Text(Menu + "ContentBG/FreeChipsBG/ChipsInfo"));
                h.Do("click GameGUI/PopUpLayer/Panel_Setting/CloseBtn");  // saves the volumes
                Assert.Null(h.Panel<Panel_Setting>());
                h.Do("key Escape");
                // The quit dialog and its buttons come in the new language too.
                Assert.True(h.RunUntil(() => Panel_SystemNotice.IsShowingNotice && h.Text(Notice + "Panel/BG/PanelNoticeText") == "确定退出游戏吗？"));
                Assert.Equal("确定 取消", h.Text(Notice + "Panel/OkButton/OkText") + " " + h.Text(Notice + "Panel/CancelButton /CancelText"));
            }
            using (var h = Harness.InLobby(chips: 5000, persistent: prefs))
            {
                // Volumes are static, so they are read again from the shared prefs. Music should
                // be 3 and sound 5.
                GameAudio.LoadSetting();  // GameAudio's volumes are static: read them again as a new process does
                h.Do("click " + Menu + "TitleBG/MyChipsObj/SettingBtn");
                Assert.Equal((3, 5), (GameAudio.GetVolume(GameAudioChannel.Music), GameAudio.GetVolume(GameAudioChannel.Sound)));
                Assert.Equal(3f, h.Find(Setting + "Music/MusicSlider ").GetComponent<Slider>().value);
                Assert.Equal("简体中文", h.Text(Setting + "Language/ChangeLanBtn/CurLanguageText"));
                Assert.EndsWith("后可领0筹码", h.Text(Menu + "ContentBG/FreeChipsBG/ChipsInfo"));
                // Changing the account asks for confirmation. OK restarts to the version check, as
                // a dropped connection does.
                h.Do("click " + Setting + "Push/ChangeAccountBtn");
                Assert.True(h.RunUntil(() => Panel_SystemNotice.IsShowingNotice && h.Text(Notice + "Panel/BG/PanelNoticeText") == "确定切换账号吗？游戏将重新启动。"));
                h.Do("click " + Notice + "Panel/OkButton");
                Assert.True(h.RunUntil(() => h.Panel<Panel_CheckVersion>() != null && h.Panel<Panel_MainMenu>() == null));
            }
        }
        finally { try { System.IO.Directory.Delete(prefs, true); } catch (System.IO.IOException) { } }
    }
}
