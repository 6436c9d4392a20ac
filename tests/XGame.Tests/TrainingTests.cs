/*
 * Drives the Texas Hold'em training flow end to end through a Harness: the first-login quiz, the
 * training camp panel, the three parts, and the ways of leaving a part. Each test starts in the
 * lobby, sometimes with a training-stage bitmask preset, and acts only through UI commands sent
 * with h.Do. It then checks which panels are open, the texts shown, the card sprite names and the
 * reward messages exchanged with the server. TapUntil is the shared way to advance the guide. The
 * "Game" collection keeps xunit from running these tests in parallel with the others in it, since
 * they share GameApp statics and Time.timeScale.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class TrainingTests
{
    /// <summary>
    /// Quiz ends with a slash so child names are appended directly; Guide has none and is extended
    /// with "/...".
    /// </summary>
    const string Quiz = "GameGUI/PopUpLayer/Panel_TxExaminations/BG/", Guide = "GameGUI/TopLayer/Panel_TxGuide";
    /// <summary>
    /// Seat is an unfinished prefix completed by a seat index, e.g. Seat +
    /// "0/Widget_SeatPlayer/MyCardsNode" addresses seat 0.
    /// </summary>
    const string Table = "GameGUI/FixedLayer/Panel_TexasTable/MiddelCenterLayout/", Seat = Table + "SetPosNode/Widget_Texas9SeatPos/OperateNode/Widget_SeatOperation";

    static void Answer(Harness h, int pick)
    {
        // Toggle indices start at 0 (picks include 0); the quiz advances only when OK is clicked
        // after the toggle is set.
        h.Do("set " + Quiz + "ToggleGroup/Toggle[" + pick + "] 1");
        h.Do("click " + Quiz + "OkBtn");
    }

    // The card faces shown under a node.
    static string[] Cards(Harness h, string path) => h.Find(path).GetComponentsInChildren<UnityEngine.UI.Image>()
        .Where(i => i.gameObject.activeInHierarchy && i.sprite != null).Select(i => i.sprite.name).ToArray();

    // Taps the guide until its text is the given one (or the quiz panel opens, when text is null).
    static void TapUntil(Harness h, string text)
    {
        // The 20 bounds how long RunUntil polls; on timeout the assertion message names the text
        // that never appeared.
        Assert.True(h.RunUntil(() =>
        {
            // Checked before clicking, so a line already on screen is not tapped past; with text
            // null, success is the quiz panel opening.
            if (text == null ? h.Panel<Panel_TxExaminations>() != null : h.Panel<Panel_TxGuide>() != null && h.Text(Guide + "/ShowGirlChatBG/ShowGirlChatText") == text) return true;
            // Clicks only while a guide panel exists, so frames between guide panels simply wait.
            if (h.Panel<Panel_TxGuide>() != null) h.Do("click " + Guide);
            return false;
        }, 20), "the guide never reached: " + text);
    }

    [Fact]
    public void FirstLoginQuizPassed()
    {
        // With no stage preset, the quiz panel is already open on reaching the lobby.
        using (var h = Harness.InLobby())
        {
            Assert.Equal("Welcome! Answer three questions about Texas Hold'em.", h.Text(Quiz + "QuestionText"));
            h.Do("click " + Quiz + "OkBtn");
            Assert.Equal("How many hole cards does each player get?", h.Text(Quiz + "QuestionText"));
            Assert.Equal("2", h.Text(Quiz + "ToggleGroup/Toggle[1]/Label"));
            // Picks 1, 2, 0 are the right answers, as the success text that follows shows.
            foreach (int pick in new[] { 1, 2, 0 }) Answer(h, pick);
            Assert.Equal("Well done! You know the basics of Texas Hold'em.", h.Text(Quiz + "QuestionText"));
            // Stage 0 is claimed whether the quiz is passed or failed (see the next test), so
            // stage 0 stands for the quiz itself.
            Assert.Equal(0, h.WaitFor<C2GReqReceiveTrainingRewardMessage>().Stage);
            h.Do("click " + Quiz + "OkBtn");
            Assert.Null(h.Panel<Panel_TxExaminations>());
            Assert.False(GameApp.TrainingSystem.IsTraining);
        }
    }

    [Fact]
    public void FirstLoginQuizFailedLeadsIntoPart1()
    {
        using (var h = Harness.InLobby())
        {
            h.Do("click " + Quiz + "OkBtn");
            // One wrong answer on the first question ends the quiz at once with the failure text.
            Answer(h, 0);
            Assert.Equal("Not quite. Let's learn the basics in the training camp.", h.Text(Quiz + "QuestionText"));
            Assert.Equal(0, h.WaitFor<C2GReqReceiveTrainingRewardMessage>().Stage);
            h.Do("click " + Quiz + "OkBtn");
            // Confirming the failure opens part 1 directly, without the camp panel.
            TapUntil(h, "Welcome to the training camp! This is a Texas Hold'em table. Tap to go on.");
            Assert.NotNull(h.Panel<Panel_TexasTable>());
        }
    }

    [Fact]
    public void CampShowsMarksAndRewards()
    {
        using (var h = Harness.InLobby(i => i.TraniningStage = 1 | 2))  // quiz and part 1 passed
        {
            // With the quiz bit set, no quiz opens at login.
            Assert.Null(h.Panel<Panel_TxExaminations>());
            h.Do("click TrainingBtn");
            // A short run lets the camp panel open and fill in before its texts are read.
            h.Run(0.1);
            const string Camp = "GameGUI/PopUpLayer/Panel_TraniningCamp/BG/";
            Assert.Equal(new[] { "Learned", "Learn", "Learn" }, new[] { 1, 2, 3 }.Select(i => h.Text(Camp + "Part" + i + "/LearnPart" + i + "/LearnPart" + i + "Text")));
            // Part 1's reward is unclaimed, so its claim button shows and its amount is hidden.
            Assert.True(h.Find(Camp + "Part1/GetPart1Reward").activeSelf);
            Assert.False(h.Find(Camp + "Part1/Reward1Num").activeSelf);
            Assert.Equal(new[] { "2000", "3000" }, new[] { 2, 3 }.Select(i => h.Text(Camp + "Part" + i + "/Reward" + i + "Num")));
            // 1 | 2 | 4 is 7; once this arrives the player must report Part2 passed, so bit 4 is
            // Part2's.
            h.Send(new G2CSendReceiveTrainingRewardResultMessage { ReceivedStages = 1 | 2 | 4 });
            Assert.True(h.RunUntil(() => GameApp.MainPlayer.HasPassTraining(TrainingType.Part2)));
            h.Do("click GameGUI/PopUpLayer/Panel_TraniningCamp/CloseBtn");
            Assert.Null(h.Panel<Panel_TraniningCamp>());
        }
    }

    [Fact]
    public void PartsPlayThroughToTheirRewardsAndTheLobby()
    {
        using (var h = Harness.InLobby(i => i.TraniningStage = 1))
        {
            h.Do("click TrainingBtn");
            // Starting a part closes the camp panel.
            h.Do("click LearnPart1");
            Assert.Null(h.Panel<Panel_TraniningCamp>());
            TapUntil(h, "Welcome to the training camp! This is a Texas Hold'em table. Tap to go on.");
            Assert.Equal(0f, Time.timeScale);  // a paused step
            // Tapping the guide ends the paused step and restores normal time.
            h.Do("click " + Guide);
            Assert.Equal(1f, Time.timeScale);
            TapUntil(h, "The flop: your 7 and the 7 on the board make a pair.");
            // The training hand is fixed, so sprite names are compared in order.
            Assert.Equal(new[] { "poker_M_S_5", "poker_M_D_7" }, Cards(h, Seat + "0/Widget_SeatPlayer/MyCardsNode"));
            Assert.Equal(new[] { "poker_M_D_4", "poker_M_H_6" }, Cards(h, Seat + "1/Widget_SeatPlayer/ShowdownCardsNode"));  // training shows the others' cards
            Assert.Equal(new[] { "poker_M_C_J", "poker_M_H_7", "poker_M_D_3" }, Cards(h, Table + "BoardLayout"));
            // Five of the nine seats are occupied, each checked by name and chip count.
            Assert.Equal(new[] { "Bob 4,900", "Tom 4,900", "Anna 4,900", "Mike 4,900", "Lucy 4,900" }, new[] { 0, 1, 2, 4, 7 }.Select(i =>
                h.Text(Seat + i + "/Widget_SeatPlayer/PlayerNode/PlayerName") + " " + h.Text(Seat + i + "/Widget_SeatPlayer/PlayerNode/Chips")));
            Assert.Equal("500", h.Text(Table + "Widget_TexasChipPool/Widget_TexasChip/ChipNum"));
            // Tapping through part 1 ends at the quiz panel showing its reward text.
            TapUntil(h, null);
            Assert.Equal("Part passed! You earned 1000 chips.", h.Text(Quiz + "QuestionText"));
            // Confirming moves straight into part 2, not back to the camp.
            h.Do("click " + Quiz + "OkBtn");
            TapUntil(h, "This chart shows every hand, strongest first. Tap to close it.");
            Assert.NotNull(h.Panel<Panel_TxCombination>());
            TapUntil(h, null);
            // The chart opened during part 2 is closed by the time part 2's result shows.
            Assert.Null(h.Panel<Panel_TxCombination>());
            Assert.Equal("Part passed! You earned 2000 chips.", h.Text(Quiz + "QuestionText"));
            h.Do("click " + Quiz + "OkBtn");
            TapUntil(h, null);
            Assert.Equal("Part passed! You earned 3000 chips.", h.Text(Quiz + "QuestionText"));
            Assert.True(h.RunUntil(() => h.Received<C2GReqReceiveTrainingRewardMessage>().Length == 3));  // the stand-in reads on its own thread
            // The three parts claim stages 1, 2 and 3 in that order.
            Assert.Equal(new[] { 1, 2, 3 }, h.Received<C2GReqReceiveTrainingRewardMessage>().Select(m => m.Stage));
            h.Do("click " + Quiz + "OkBtn");
            // Returning to the lobby takes several frames, so it is polled.
            Assert.True(h.RunUntil(() => h.Panel<Panel_TexasTable>() == null && h.Panel<Panel_MainMenu>() != null));
            Assert.False(GameApp.TrainingSystem.IsTraining);
        }
    }

    [Fact]
    public void LeavingAPartMidwayThroughTheBackMenuReturnsToTheLobby()
    {
        using (var h = Harness.InLobby(i => i.TraniningStage = 1))
        {
            h.Do("click TrainingBtn");
            h.Do("click LearnPart1");
            TapUntil(h, "Welcome to the training camp! This is a Texas Hold'em table. Tap to go on.");
            Assert.Equal(0f, Time.timeScale);
            h.Run(0.1);  // a frame for the menu's Start, which adds its options
            h.Do("click " + Guide + "/Widget_BackOperate");
            Assert.Equal(new[] { "Cancel", "Away", "Stand up", "Leave table" }, h.Find(Guide + "/Widget_BackOperate/Dropdown List")
                .GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text));
            // The fourth entry leaves the table; time scale is back to 1 at once although the step
            // was paused.
            h.Do("click Item 3: Leave table");
            Assert.Equal(1f, Time.timeScale);
            // Three seconds give the table time to close and the lobby to load.
            h.Run(3);
            Assert.Null(h.Panel<Panel_TexasTable>());
            Assert.Null(h.Panel<Panel_TxGuide>());
            Assert.NotNull(h.Panel<Panel_MainMenu>());
            Assert.False(GameApp.TrainingSystem.IsTraining);
            // An unfinished part claims no reward.
            Assert.Empty(h.Received<C2GReqReceiveTrainingRewardMessage>());
        }
    }

    [Fact]
    public void DroppedConnectionDuringAPausedStepRestartsWithTimeRunning()
    {
        using (var h = Harness.InLobby(i => i.TraniningStage = 1))
        {
            h.Do("click TrainingBtn");
            h.Do("click LearnPart1");
            TapUntil(h, "Welcome to the training camp! This is a Texas Hold'em table. Tap to go on.");
            // The connection drops while the step holds time scale at 0.
            h.Server.Drop();
            Assert.True(h.RunUntil(() => Panel_SystemNotice.IsShowingNotice));
            h.Do("click GameGUI/TopLayer/Panel_SystemNotice/Panel/OkButton");
            // Confirming the notice goes back to the version check and closes the guide.
            Assert.True(h.RunUntil(() => h.Panel<Panel_CheckVersion>() != null && h.Panel<Panel_TxGuide>() == null));
            h.Run(0.5);
            Assert.Equal(1f, Time.timeScale);  // the guide's Close ends the paused step
            // The game restarts instead of landing in the lobby.
            Assert.Null(h.Panel<Panel_MainMenu>());
        }
    }

    [Fact]
    public void HandStrengthBadgeOpensTheChartWithItsRowLit()
    {
        using (var h = Harness.InLobby(i => i.TraniningStage = 1 | 2))
        {
            h.Do("click TrainingBtn");
            h.Do("click LearnPart2");
            TapUntil(h, "The river brings a 4: 4 to 8 is a straight, high on the chart. Bet 1100.");
            const string Badge = "GameGUI/FixedLayer/Panel_TexasTable/LowerRightLayout/Widget_Combination", Chart = "GameGUI/PopUpLayer/Panel_TxCombination/";
            Assert.Equal("Straight", h.Text(Badge + "/CombinationText"));
            h.Do("click " + Badge);
            Assert.NotNull(h.Panel<Panel_TxCombination>());
            Assert.Equal("Straight", h.Text(Chart + "MyCombination/MyCombinationText"));
            Assert.True(h.Find(Chart + "MyCombination/MyCombinationText").activeSelf);
            Assert.Equal(new[] { "poker_S_D_8", "poker_S_S_7", "poker_S_C_6", "poker_S_C_5", "poker_S_C_4" }, Cards(h, Chart + "MyCombination"));
            // The row index is 10 minus the combination's enum value, so the hidden child is the
            // straight's own row.
            Assert.False(h.Find(Chart + "Combinations").transform.GetChild(10 - (int)TextasPokerCombination.STRAIGHT).gameObject.activeSelf);  // the lit row stands in its place
            // Other rows, such as the first child, stay shown.
            Assert.True(h.Find(Chart + "Combinations").transform.GetChild(0).gameObject.activeSelf);
            h.Do("click " + Chart + "CloseBtn");
            Assert.Null(h.Panel<Panel_TxCombination>());
        }
    }
}
