/*
 * Exercises the lobby's reward features against scripted server messages: daily tasks, sign-in,
 * achievements, currency pop-ups, online rewards, VIP, ads and the lobby's red badges. Each test
 * starts from Harness.InLobby, sometimes editing the player info first. It then sends messages as
 * the server, drives the UI with text commands such as "click <path>" and "set <path> on", and
 * reads results by hierarchy path through the constants and helpers at the top. Many checks
 * compare strings joined from several widgets, so one assert covers a whole row list, tab list or
 * badge set.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using XGame.MessageTypes;
using Xunit;

[Collection("Game")]
public class RewardsTests
{
    /// <summary>
    /// The paths are absolute from the GameGUI root, and Sign is built on Rewards, so moving the
    /// sign panel changes only Sign.
    /// </summary>
    const string Lobby = "GameGUI/FixedLayer/Panel_MainMenu/", Task = "GameGUI/PopUpLayer/Panel_Dailytask/",
        Rewards = "GameGUI/PopUpLayer/Panel_Rewards/", Sign = Rewards + "Content/SignPanel/";

    /// <summary>
    /// activeInHierarchy is false when any parent is inactive, unlike activeSelf, which the other
    /// checks use for a single object.
    /// </summary>
    static bool Shown(Harness h, string path) => h.Find(path).activeInHierarchy;

    // Panel_Rewards from the lobby's button, on this tab.
    static void OpenRewards(Harness h, string tab)
    {
        // The first click opens Panel_Rewards; the second picks the tab by its name under
        // ToggleGroup.
        h.Do("click " + Lobby + "BottomBG/RewardBtn");
        h.Do("click " + Rewards + "ToggleGroup/" + tab);
    }

    /// <summary>
    /// The message holds two tasks with progress 3 and 2, a stage-20 award whose state the caller
    /// picks, and a stage-50 award in state 0. The tests pass 1 while stage 20 is claimable and 2
    /// once it has been claimed.
    /// </summary>
    static G2CSendDailyTaskPanelMessage TaskPanel(int point, int stage20) => new G2CSendDailyTaskPanelMessage
    {
        Point = point,
        TaskInfos = { new DailyTaskInfo { TaskId = 1, Progress = 3 }, new DailyTaskInfo { TaskId = 2, Progress = 2 } },
        AwardInfos = { new DailyTaskAwardInfo { Stage = 20, State = stage20 }, new DailyTaskAwardInfo { Stage = 50, State = 0 } }
    };

    /// <summary>
    /// The result holds the InfoTxt of every task widget under the scroll content, in hierarchy
    /// order.
    /// </summary>
    static string[] Rows(Harness h) =>
        h.Find(Task + "Bg/ScrollView/Viewport/Content").GetComponentsInChildren<Widget_Dailytask>().Select(w => w.transform.Find("InfoTxt").GetComponent<Text>().text).ToArray();

    [Fact]
    public void DailyTasksShowProgressAndClaimAStage()
    {
        using (var h = Harness.InLobby())
        {
            h.Send(TaskPanel(30, 1));
            // The lobby's task badge appears from the message alone, before the panel is opened.
            Assert.True(h.RunUntil(() => h.Text(Lobby + "BottomBG/TaskBtn/Widget_Point_Red_Task/num") == "1"));
            h.Do("click " + Lobby + "BottomBG/TaskBtn");
            // The panel is filled from a second copy of the message, sent after it opens.
            h.Send(TaskPanel(30, 1));
            // The progress slider's value must equal Point, which is 30.
            Assert.True(h.RunUntil(() => h.Find(Task + "Progress").GetComponent<Slider>().value == 30));
            // The rows are not in message order: task 2 (progress 2 of 5) is listed before task 1
            // (3 of 3).
            Assert.Equal(new[] { "Win 5 hands 2 5", "Play 3 hands 3 3" }, Rows(h));
            // Only the stage-20 button, whose state is 1, shows CheckImg.
            Assert.True(h.Find(Task + "RewardBtnList/CheckImg").activeSelf);
            Assert.False(h.Find(Task + "RewardBtnList[1]/CheckImg").activeSelf);

            h.Do("click " + Task + "RewardBtnList");
            Assert.Equal(20, h.WaitFor<C2GGetDailyTaskAwardMessage>().Stage);
            h.Run(0.3);
            // Running on and then counting the claims proves that one click sends exactly one
            // claim.
            Assert.Single(h.Received<C2GGetDailyTaskAwardMessage>());  // one click, one claim
            h.Send(new G2CGetDailyTaskAwardResultMessage { Stage = 20 });
            // The result marks stage 20 with PreSettingBG, and the task badge falls from 1 to 0.
            Assert.True(h.RunUntil(() => h.Find(Task + "RewardBtnList/PreSettingBG").activeSelf));
            Assert.Equal("0", h.Text(Lobby + "BottomBG/TaskBtn/Widget_Point_Red_Task/num"));

            int asked = h.Received<C2GReqSendDailyTaskPanelMessage>().Length;
            // Completing task 2 makes the client ask for the panel again, so the request count
            // rises by one. The row then reads 5 of 5 even though no new panel was sent.
            h.Send(new G2CSendCompleteDailyTaskMessage { TaskId = 2 });
            Assert.True(h.RunUntil(() => h.Received<C2GReqSendDailyTaskPanelMessage>().Length == asked + 1));
            Assert.Equal(new[] { "Win 5 hands 5 5", "Play 3 hands 3 3" }, Rows(h));
        }
    }

    [Fact]
    public void AnUnsignedDayPopsUpTheSignInWhichSignsAndShowsAnAd()
    {
        // The lambda edits the player info used for entering the lobby; these tests set
        // TraniningStage to 15.
        using (var h = Harness.InLobby(i => i.TraniningStage = 15))
        {
            h.Send(new G2CSendSignPanelMessage { SignDays = 2, HasSignToday = 0 });
            h.Send(new G2CSendDrawAdInfoMessage { PlacementId = (int)ADSystem.AdPlacementId.dailyBonus, Times = 1 });
            Assert.True(h.RunUntil(() => h.Panel<Panel_Rewards>() != null));  // by itself, through InitiativePanelSystem
            // The rewards panel asks for the sign panel when it appears.
            h.WaitFor<C2GReqSignPanelMessage>();
            h.Run(0.3);
            // The reward badge counts 1 for today's sign-in that is still open.
            Assert.Equal("1", h.Text(Lobby + "BottomBG/RewardBtn/Widget_Point_Red_Reward/num"));
            // Each day widget becomes its day text, plus "+" when PreSettingBG is shown and "v"
            // when CheckImg is shown, with the days joined by spaces.
            Func<string> days = () => string.Join(" ", h.Find(Sign + "Grid").GetComponentsInChildren<Widget_SignIn>().Select(w =>
                w.transform.Find("DayBg/DayText").GetComponent<Text>().text + (w.transform.Find("PreSettingBG").gameObject.activeSelf ? "+" : "") + (w.transform.Find("CheckImg").gameObject.activeSelf ? "v" : "")));
            // SignDays 2 marks days 1 and 2 as signed, and day 3 carries the check as today's day
            // still to sign.
            Assert.Equal("1+ 2+ 3v 4 5 6 7", days());
            Assert.Equal("Sign in", h.Text(Sign + "SignBtn/SignBtnText"));

            // The ad button asks for the daily-bonus ad reward separately from signing.
            h.Do("click " + Sign + "AdBtn");
            Assert.Equal((int)ADSystem.AdPlacementId.dailyBonus, h.WaitFor<C2GReqDrawAdRewardsMessage>().PlacementId);
            h.Do("click " + Sign + "SignBtn");
            h.WaitFor<C2GReqReceiveSignRewardsMessage>();
            // DayNo 3 adds the signed mark to day 3, which keeps its check. It also disables the
            // button and hides the reward badge.
            h.Send(new G2CSendSignResultMessage { DayNo = 3 });
            Assert.True(h.RunUntil(() => h.Text(Sign + "SignBtn/SignBtnText") == "Signed"));
            Assert.Equal("1+ 2+ 3+v 4 5 6 7", days());
            Assert.False(h.Find(Sign + "SignBtn").GetComponent<Button>().interactable);
            Assert.False(Shown(h, Lobby + "BottomBG/RewardBtn/Widget_Point_Red_Reward"));
        }
    }

    /// <summary>
    /// Builds one stage's achievement panel from (id, progress, state) tuples, keeping the given
    /// order.
    /// </summary>
    static G2CSendAchievementPanelMessage Achievements(int stage, params (int id, long progress, int state)[] infos)
    {
        var m = new G2CSendAchievementPanelMessage { Stage = stage };
        foreach (var (id, progress, state) in infos) m.AchievementInfos.Add(new AchievementInfo { AchievementId = id, Progress = progress, State = state });
        return m;
    }

    /// <summary>
    /// Appends a space and the red point's number only when that point is active, so "Beginner"
    /// with one claim becomes "Beginner 1".
    /// </summary>
    static string Badge(Transform t) => t.Find("Widget_Point_Red").gameObject.activeSelf ? " " + t.Find("Widget_Point_Red/num").GetComponent<Text>().text : "";

    [Fact]
    public void AchievementsShowStageBadgesAndAClaimOrACompletionMovesTheBadgeOfItsOwnStage()
    {
        const string Ach = Rewards + "Content/AchievementPanel/";
        using (var h = Harness.InLobby(i => i.TraniningStage = 15))
        {
            // Achievement 101 is in state 1 and claimable, and 102 is in state 0 at progress 2.
            // Achievement 201 is counted under the Expert tab.
            var list = Achievements(2, (101, 10, 1), (102, 2, 0), (201, 50, 0));
            h.Send(list);
            // The reward badge lights from the achievement list alone, before the panel opens.
            Assert.True(h.RunUntil(() => Shown(h, Lobby + "BottomBG/RewardBtn/Widget_Point_Red_Reward")));
            OpenRewards(h, "AchievementBtn");
            Assert.True(h.RunUntil(() => h.Received<C2GReqAchievementPanelMessage>().Length == 2));  // on entering the game and on the first show
            h.Send(list);
            Func<string> tabs = () => string.Join(", ", h.Find(Ach + "Left").GetComponentsInChildren<Widget_AchievementTitle>().Select(w => w.transform.Find("TitleName").GetComponent<Text>().text + Badge(w.transform)));
            // Only Beginner has a badge, for the one claimable achievement, 101.
            Assert.True(h.RunUntil(() => tabs() == "Beginner 1, Expert"), tabs());
            var cells = h.Find(Ach + "Right").GetComponentsInChildren<Widget_AchievementCell>();
            // Each cell gives its reward amount and whether GetBtn can be clicked; only the
            // claimable 101 can.
            Assert.Equal(new[] { "2,000 True", "3,000 False" }, cells.Select(c => c.transform.Find("InfoText/Icon/RewardNum").GetComponent<Text>().text + " " + c.transform.Find("GetBtn").GetComponent<Button>().interactable));
            // The cell that is still in progress shows its progress over its target, 2 of 5.
            Assert.Equal("Reach level 5 (2/5)", cells[1].transform.Find("InfoText").GetComponent<Text>().text);

            h.Send(new G2CSendCompleteAchievementMessage { AchievementId = 201 });  // a stage-2 achievement while stage 1 is shown
            Assert.True(h.RunUntil(() => tabs() == "Beginner 1, Expert 1"), tabs());
            // The completion adds to the lobby badge: 1 + 1 = 2.
            Assert.Equal("2", h.Text(Lobby + "BottomBG/RewardBtn/Widget_Point_Red_Reward/num"));
            // The path finds the first AchievementCell, which belongs to 101.
            h.Do("click " + Ach + "Right/RightScrollView/Viewport/RightContent/AchievementCell/GetBtn");
            Assert.Equal(101, h.WaitFor<C2GReqReceiveAchievementRewardsMessage>().AchievementId);
            h.Send(new G2CSendAchievementResultMessage { AchievementId = 101 });
            // Claiming 101 clears Beginner's badge, while Expert keeps the badge from 201, so the
            // achievement tab's own badge counts 1.
            Assert.True(h.RunUntil(() => tabs() == "Beginner, Expert 1"), tabs());
            // The cells were read before the claim; the claimed cell must hide its GetBtn.
            Assert.False(cells[0].transform.Find("GetBtn").gameObject.activeSelf);
            Assert.Equal("1", h.Text(Rewards + "ToggleGroup/AchievementBtn/Widget_Point_Red/num"));
        }
    }

    [Fact]
    public void CurrencyGainsPopUpOneAfterAnother()
    {
        using (var h = Harness.InLobby(i => i.TraniningStage = 15))
        {
            var gains = new G2CNotifyObtainCurrenciesMessage();
            // There are three gains: 500 chips, 100 of type -7, and 3 blaster tickets. The -7 gain
            // is the one shown by the VIP notice.
            foreach (var (type, num) in new[] { ((int)PlayerAttributeType.CHIP, 500L), (-7, 100L), ((int)PlayerAttributeType.BLASTER_TICKET, 3L) })
                gains.Currencies.Add(new Currency { Type = type, Num = num });
            h.Send(gains);
            Assert.True(h.RunUntil(() => h.Panel<Panel_ActivityAward_Notice>() != null));
            // The notices follow the order in which the gains were sent, and their text and icon
            // depend on the currency type.
            Assert.Equal("You got 500 chips!", h.Text("Panel_ActivityAward_Notice/Content/NumText"));
            Assert.Equal("uicon_get_chip", h.Find("Panel_ActivityAward_Notice/Content/Icon").GetComponent<Image>().sprite.name);
            Assert.True(h.RunUntil(() => h.Panel<Panel_VIPAward_Notice>() != null));  // the first closed by itself
            Assert.Null(h.Panel<Panel_ActivityAward_Notice>());
            Assert.Equal("100", h.Text("Panel_VIPAward_Notice/Content/NumText"));
            // Running on shows that the VIP notice stays open until it is confirmed.
            h.Run(3);
            h.Do("click Panel_VIPAward_Notice/SureBtn");  // the VIP one waits to be confirmed
            Assert.True(h.RunUntil(() => h.Panel<Panel_ActivityAward_Notice>() != null));
            Assert.Equal("You got 3 slot tickets!", h.Text("Panel_ActivityAward_Notice/Content/NumText"));
            // The last notice must also close without a click.
            Assert.True(h.RunUntil(() => h.Panel<Panel_ActivityAward_Notice>() == null));
        }
    }

    [Fact]
    public void OnlineRewardCountsDownAsksAtZeroAndIsClaimed()
    {
        const string Free = Lobby + "ContentBG/FreeChipsBG/";
        using (var h = Harness.InLobby(i => i.TraniningStage = 15))
        {
            // The 500 in the button comes from RewardsList, while the 1,000 shown beside the
            // countdown is not in the message.
            var info = new G2CSendOnlineRewardInfoMessage { Stage = 1, RemainTime = 2 };
            info.RewardsList.Add(new Rewards { Type = (int)PlayerAttributeType.CHIP, Count = 500 });
            h.Send(info);
            Assert.True(h.RunUntil(() => h.Text(Free + "GetChipsBtn/GetRewardTxt") == "You got 500 chips"));
            Assert.Equal("1,000 chips in 00:02", h.Text(Free + "ChipsInfo"));
            Assert.True(h.RunUntil(() => h.Text(Free + "ChipsInfo") == "1,000 chips in 00:01"));
            // Nothing is requested before the countdown reaches zero.
            Assert.Empty(h.Received<C2GReqOnlineRewardInfoMessage>());
            h.WaitFor<C2GReqOnlineRewardInfoMessage>();  // at zero
            // Unanswered, the lobby reaches the next stage from the table a second later.
            Assert.True(h.RunUntil(() => h.Text(Free + "GetChipsBtn/GetRewardTxt") == "You got 1,500 chips"));
            // The next stage's 1,500 and 2,000 over 30:00 come from the table, because no reply
            // was sent.
            Assert.Equal("2,000 chips in 30:00", h.Text(Free + "ChipsInfo"));

            h.Do("click " + Free + "GetChipsBtn");
            h.WaitFor<C2GReqReceiveOnlineRewardMessage>();
            h.Send(new G2CSendReceiveOnlineResultMessage());
            h.Send(new G2CSendOnlineRewardInfoMessage { Stage = 0, RemainTime = 300 });
            // A Stage 0 info with 300 left shows 500 chips in 05:00 (300 seconds is 5 minutes),
            // and the button stays disabled.
            Assert.True(h.RunUntil(() => h.Text(Free + "ChipsInfo") == "500 chips in 05:00"));
            Assert.False(h.Find(Free + "GetChipsBtn").GetComponent<Button>().interactable);
        }
    }

    /// <summary>
    /// The null-conditional covers an Image that has no sprite.
    /// </summary>
    static string Sprite(Harness h, string path) => h.Find(path).GetComponent<Image>().sprite?.name;

    const string VipTab = "GameGUI/PopUpLayer/Panel_PlayerInfo/RightContent/Panel_PlayerInfo_Vip/";

    // My player info from the lobby head, answered with this VIP level and 50 points; its VIP tab's progress text.
    static string MyVipTabProgress(Harness h, int vip)
    {
        h.Do("click " + Lobby + "TitleBG/RoleIconBG/RoleIcon");
        h.Send(new G2CSendPlayerBaseInfoMessage { PlayerId = 1001, BaseInfo = new PlayerBaseInfo { PlayerName = "Bob" }, ChampionInfo = new PlayerChampionInfo(), VipInfo = new PlayerVipInfo { VipLevel = vip, VipPoint = 50 } });
        h.Run(0.5);
        // "set <path> on" switches on the toggle named 3, which selects the VIP tab.
        h.Do("set GameGUI/PopUpLayer/Panel_PlayerInfo/ToggleGroup/3 on");
        return h.Text(VipTab + "VipPointText/Background/ProgressText");
    }

    [Fact]
    public void VipPanelFromTheLobbyAndPlayerInfoAndTheDailyCardReward()
    {
        const string Vip = "GameGUI/PopUpLayer/Panel_VIP/";
        using (var h = Harness.InLobby(i => i.TraniningStage = 15))
        {
            h.Send(new G2CSendVipCardRewardMessage { ReturnCount = 5000, RemainDays = 20 });
            // The card reward pops up Panel_VipAward showing its amount and the days left.
            Assert.True(h.RunUntil(() => h.Panel<Panel_VipAward>() != null));
            Assert.Equal(new[] { "5,000", "20" }, new[] { h.Text("Panel_VipAward/RewardNum"), h.Text("Panel_VipAward/Image/LeftDayText") });
            h.Do("click Panel_VipAward/SendBtn");
            h.WaitFor<C2GReqReceiveVipCardRewardMessage>();

            h.Do("click " + Lobby + "TitleBG/VIPObj/VIPBarBtn");
            // VIP 0 with no points shows "0 %" and the icons for levels 0 and 1.
            Assert.True(h.RunUntil(() => h.Text(Vip + "ProgressBg/ProgramPercent") == "0 %"));
            Assert.Equal(new[] { "uicon_vip_l_0", "uicon_vip_l_1" }, new[] { Sprite(h, Vip + "Bg/CurLevelBg"), Sprite(h, Vip + "Bg/NextLevel/NextLevelBg") });
            // The privileges table: a row per privilege, its name then a cell per VIP level from 1.
            Assert.Equal(new[] { "Bonus on chips bought 5% 10% 20%", "Free championship entry 5,000 50,000 50,000", "Emoji pack Basic emojis Deluxe emojis Deluxe emojis",
                "Head frame Bronze Silver Gold", "Slot machine bonus x1.2 x1.5 x2" }, h.Panel<Panel_VIP>().GetComponentsInChildren<Widget_Vip>().Select(w => string.Join(" ", w.LevelInfoList.Select(c => c.GetComponentInChildren<Text>().text))));
            // Rows alternate their cells' own background and the one below it.
            Assert.Equal(new[] { "True False", "False True", "True False", "False True", "True False" }, h.Panel<Panel_VIP>().GetComponentsInChildren<Widget_Vip>()
                .Select(w => w.LevelInfoList[1].GetComponent<Image>().enabled + " " + w.LevelInfoList[1].transform.Find("Bg").GetComponent<Image>().enabled));
            // A reward noticed while the panel is open, then marked claimed (4612), does not pop up.
            h.Send(new G2CSendVipCardRewardMessage { ReturnCount = 5000, RemainDays = 19 });
            // This result marks the reward noticed just before as claimed, so no Panel_VipAward
            // appears when the VIP panel closes.
            h.Send(new G2CSendReceiveVipResultMessage());
            h.Send(new G2CSendPlayerVipInfoPanelMessage { CurrLevel = 1, Point = 50 });
            // The panel's info message updates both the percentage and the current level icon.
            Assert.True(h.RunUntil(() => h.Text(Vip + "ProgressBg/ProgramPercent") == "50 %"));
            Assert.Equal("uicon_vip_l_1", Sprite(h, Vip + "Bg/CurLevelBg"));
            h.Send(new G2CSendPlayerVipInfoPanelMessage { CurrLevel = 3, Point = 900 });  // the table's top row: no progress, no next card
            Assert.True(h.RunUntil(() => h.Find(Vip + "Bg/NextLevel/LevelMaxTxt").activeSelf));
            // At the top level, both the progress bar and the next-level card must be hidden.
            Assert.False(h.Find(Vip + "ProgressBg").activeSelf || h.Find(Vip + "Bg/NextLevel/NextLevelBg").activeSelf);
            h.Do("click " + Vip + "CloseBtn");
            h.Run(1);
            // No award pop-up is left after closing, because the reward was claimed while the
            // panel was open.
            Assert.Null(h.Panel<Panel_VipAward>());

            // The player info's VIP tab for VIP 0 (no points to reach) opens the VIP panel.
            Assert.Equal("0 %", MyVipTabProgress(h, 0));
            // The VIP tab's button opens Panel_VIP.
            h.Do("click " + VipTab + "VipBtn");
            Assert.NotNull(h.Panel<Panel_VIP>());
        }
    }

    [Fact]
    public void AVipLevelWithoutATableRowShowsNoProgressInsteadOfFailing()
    {
        using (var h = Harness.InLobby(i => { i.TraniningStage = 15; i.VipLevel = 4; }))  // the shipped table ends at VIP 3
        {
            Assert.Equal("1", h.Text(Lobby + "TitleBG/LvObj/LvBarBG/LvNum"));  // the lobby's refresh went past its VIP bar
            // A round trip through the slot machine shows that the lobby keeps working with VIP 4
            // before the player info tab is read.
            h.Do("click " + Lobby + "ContentBG/PlayContent/Viewport/Content/SlotsBtn");
            h.Send(new G2CResBlasterPanelResultToClientMessage { BlasterTop = new BlasterTop { CurPot = 5000, LastWinnerName = "Ann" } });
            Assert.True(h.RunUntil(() => h.Text("Panel_SlotMachine/TotalPrizePool") == "5,000"));
            h.Do("click Panel_SlotMachine/CloseBtn");
            h.Run(0.5);
            // Level 4 shows "0 %" in place of a progress.
            Assert.Equal("0 %", MyVipTabProgress(h, 4));
        }
    }

    [Fact]
    public void AdsSendTheirConfigsAndEachFinishedAdAsksForItsReward()
    {
        const string Video = Lobby + "ContentBG/VideoChipsBG/", Play = Lobby + "ContentBG/PlayContent/Viewport/Content/PokerTableBtn";
        using (var h = Harness.InLobby(i => i.TraniningStage = 15))
        {
            Assert.True(h.RunUntil(() => h.Received<C2GSendDrawAdJsonConfigMessage>().Length == 3));  // on entering, from Data/AbtConfig.json
            Assert.Equal("2 { \"open\": 1, \"cdSeconds\": 60, \"rewardChips\": 2000 }", h.Received<C2GSendDrawAdJsonConfigMessage>().Select(m => m.PlacementId + " " + m.Data).ElementAt(1));
            h.Send(new G2CSendPlayerCurrencyInfoMessage { PlayerAttributeInfo = { new PlayerAttributeInfo { AttributeType = (int)PlayerAttributeType.CHIP, AttributeValue = 500 } } });
            // Ad info with Times 1 is sent for each of the placements 1 to 3.
            for (int placement = 1; placement <= 3; placement++)
                h.Send(new G2CSendDrawAdInfoMessage { PlacementId = placement, Times = 1 });
            // The minute and the 2000 match the cdSeconds 60 and rewardChips 2000 of the config
            // checked above.
            Assert.True(h.RunUntil(() => h.Text(Video + "VideoChipsInfo") == "Free chips in 01:00 (2000)" && Shown(h, Play + "/FreeTable")));
            Assert.False(h.Find(Video + "LookAdBtn").GetComponent<Button>().interactable);
            for (int i = 0; i < 60; i++) EngineLoop.Tick(1f);  // the cooldown's minute, a second a frame
            Assert.Equal("Watch a video for 2000 chips", h.Text(Video + "VideoChipsInfo"));
            h.Do("click " + Video + "LookAdBtn");
            Assert.Equal((int)ADSystem.AdPlacementId.lobbyBonus, h.WaitFor<C2GReqDrawAdRewardsMessage>().PlacementId);
            // Times 0 for the lobby placement hides the whole video-chips block.
            h.Send(new G2CSendDrawAdInfoMessage { PlacementId = (int)ADSystem.AdPlacementId.lobbyBonus, Times = 0 });
            Assert.True(h.RunUntil(() => !Shown(h, Video)));

            h.Do("click " + Play);  // the free table's ad is on the select panel
            // On the select panel the toggles are hidden and the ad button is used instead.
            Assert.False(Shown(h, "Panel_SelectTable/Toggles"));
            h.Do("click Panel_SelectTable/AdButton");
            Assert.True(h.RunUntil(() => h.Received<C2GReqDrawAdRewardsMessage>().Length == 2));
            Assert.Equal((int)ADSystem.AdPlacementId.freePlay, h.Received<C2GReqDrawAdRewardsMessage>()[1].PlacementId);
            // A waiting tip stays up after the free-play ad request.
            Assert.NotNull(h.Panel<Panel_WaitingTips>());
        }
    }

    /// <summary>
    /// Gives one entry per badge, in the order mail, task, reward, slots: the badge's number when
    /// it is shown and "-" when it is hidden.
    /// </summary>
    static string Badges(Harness h) => string.Join(", ", new[] { "BottomBG/EmailBtn/Widget_Point_Red_Email", "BottomBG/TaskBtn/Widget_Point_Red_Task", "BottomBG/RewardBtn/Widget_Point_Red_Reward",
        "ContentBG/PlayContent/Viewport/Content/SlotsBtn/Widget_Point_Red_Slots" }.Select(p => h.Find(Lobby + p).activeSelf ? h.Text(Lobby + p + "/num") : "-"));

    /// <summary>
    /// The mails differ only by id, and every other field is fixed.
    /// </summary>
    static MailInfo Mail(long id) => new MailInfo { MailId = id, ConfigId = 1, TitleParam = "", CreateTime = 1700000000000 };

    [Fact]
    public void LobbyBadgesFollowMailTasksRewardsAndSlotTickets()
    {
        using (var h = Harness.InLobby(i => i.TraniningStage = 15))
        {
            h.Send(new G2CSendMailListMessage { Mails = new System.Collections.Generic.List<MailInfo> { Mail(1), Mail(2) } });
            h.Send(TaskPanel(30, 1));  // one stage to claim
            h.Send(Achievements(1, (101, 10, 1), (102, 5, 1)));  // two to claim
            h.Send(new G2CSendSignPanelMessage { SignDays = 2, HasSignToday = 0 });  // and today's sign-in
            h.Send(new G2CSendPlayerCurrencyInfoMessage { PlayerAttributeInfo = { new PlayerAttributeInfo { AttributeType = (int)PlayerAttributeType.BLASTER_TICKET, AttributeValue = 4 } } });
            // The expected set is 2 mails, 1 task stage, 2 achievements plus today's sign-in (3),
            // and 4 slot tickets.
            Assert.True(h.RunUntil(() => Badges(h) == "2, 1, 3, 4"), Badges(h));

            h.Send(new G2CSendNewMailMessage { Mail = Mail(3) });
            h.Send(TaskPanel(30, 2));
            h.Send(new G2CSendSignResultMessage { DayNo = 3 });
            h.Send(new G2CSendPlayerCurrencyInfoMessage { PlayerAttributeInfo = { new PlayerAttributeInfo { AttributeType = (int)PlayerAttributeType.BLASTER_TICKET, AttributeValue = 0 } } });
            // The new mail makes 3, and stage 20 in state 2 hides the task badge. Signing takes
            // the reward badge from 3 to 2, and zero tickets hide the slots badge.
            Assert.True(h.RunUntil(() => Badges(h) == "3, -, 2, -"), Badges(h));
        }
    }
}
