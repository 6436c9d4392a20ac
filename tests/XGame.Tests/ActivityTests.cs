/*
 * Each test drives the client through a Harness that starts in the lobby. It sends a
 * G2CSendActivityDetailMessage built by Activity, advances the frame loop, and reads UI text by
 * hierarchy path. Clicks go through Harness.Do, and WaitFor returns the
 * C2GReqActivityDetailMessage the client sent back. In the first two tests the server's reply is
 * simulated by announcing the same activity again, so the panel can fill in from the second
 * message.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 39: activities announced by the server (4865), their lobby and table icons, the Sailing and BigCard panels.</summary>
[Collection("Game")]
public class ActivityTests
{
    /// <summary>
    /// Path prefix of the lobby's activity icon row; it ends in a slash so that a child name can be
    /// appended directly.
    /// </summary>
    const string Icons = "Panel_MainMenu/ContentBG/ActivityLayout/";

    /// <summary>
    /// Every announced activity has four stages, a second stage of 5000 recharge, 10 added and 50
    /// VIP exp, and one task at 12 of 10. The panel asserts expect name id 9601 to show as "Sailing
    /// Week" and task id 9602 as "Win 10 hands".
    /// </summary>
    static ActivityVo Activity(int id, ActivityVo.EActivityPanelType type, long leftTime, int stage, RankInfo[] ranks) => new ActivityVo
    {
        ActivityId = id, ActivityPanelType = type, ActivityLocalName = 9601, ActivityMainMenuIcon = "sail", ActivityTableIcon = "sail",
        LeftTime = leftTime, CurStage = stage, TotalStage = 4,
        StageInfos = { new ActivityStageInfo { RechargeNum = 1000, RechargeAdd = 5 }, new ActivityStageInfo { RechargeNum = 5000, RechargeAdd = 10, VipExp = 50 } },
        CurTaskInfos = { new ActivityTaskMeta { TaskDiscription = 9602, CurrentProcess = 12, SumProcess = 10 } }, RankInfos = ranks.ToList(),
    };

    /// <summary>
    /// Running 0.2 seconds after sending lets the client handle the message and lay out its UI
    /// before the caller asserts anything.
    /// </summary>
    static void Announce(Harness h, int id, ActivityVo.EActivityPanelType type, long leftTime, int stage, params RankInfo[] ranks)
    {
        h.Send(new G2CSendActivityDetailMessage { Activity = Activity(id, type, leftTime, stage, ranks) });
        h.Run(0.2);
    }

    [Fact]
    public void LobbyIconCountsDownAndOpensTheSailingPanel()
    {
        using (var h = Harness.InLobby())
        {
            // 3661 seconds is 1 h, 1 min and 1 s, which the icon shows as "01:01:01".
            Announce(h, 9, ActivityVo.EActivityPanelType.Sailing, 3661, 2);
            Assert.Equal(new[] { "Sailing Week", "01:01:01" }, new[] { h.Text(Icons + "ActivityIcon/Name"), h.Text(Icons + "ActivityIcon") });
            // Only one activity has been announced, so the icon addressed as ActivityIcon[1] must
            // stay inactive.
            Assert.False(h.Find(Icons + "ActivityIcon[1]").activeSelf);
            // 1.1 seconds covers one whole tick, so 3661 drops to 3660 and the icon shows
            // "01:01:00".
            h.Run(1.1);
            Assert.Equal("01:01:00", h.Text(Icons + "ActivityIcon"));
            h.Do("click " + Icons + "ActivityIcon");
            Assert.Equal(9, h.WaitFor<C2GReqActivityDetailMessage>().ActivityId);
            // This stands in for the server's answer to the click, with 100 seconds left, which
            // the panel must show as "00:01:40".
            Announce(h, 9, ActivityVo.EActivityPanelType.Sailing, 100, 2);
            // CurStage 2 selects the second StageInfo, so 5000 shows as "5,000", RechargeAdd 10 as
            // "10%" and VipExp as "50".
            Assert.Equal(new[] { "00:01:40", "5,000", "10%", "50", "Win 10 hands" }, new[] { "Bg/Image/LetTimeText", "Image/Image/Text1",
                "Image/Image/Text1/Text2", "Image/Image/Text1/Text3", "Image/TaskContent/TaskCell/TaskInfoText" }.Select(p => h.Text("Panel_Activity_Sailing/" + p)));
        }
    }

    [Fact]
    public void BigCardIconOpensItsPanelWithTheRankRows()
    {
        using (var h = Harness.InLobby())
        {
            Announce(h, 10, ActivityVo.EActivityPanelType.BigCard, 100, 1);
            h.Do("click " + Icons + "ActivityIcon");
            Assert.Equal(10, h.WaitFor<C2GReqActivityDetailMessage>().ActivityId);
            // The rows are expected in the order the ranks arrive: Ann with 90000, then Cid with
            // 50000.
            Announce(h, 10, ActivityVo.EActivityPanelType.BigCard, 100, 1, new RankInfo { PlayerId = 5, Name = "Ann", HeadIcon = "1", Value = 90000 },
                new RankInfo { PlayerId = 6, Name = "Cid", HeadIcon = "1", Value = 50000 });
            var cells = h.Panel<Panel_Activity_BigCard>().GetComponentsInChildren<Widget_Activity_BigCard_RankCell>();
            Assert.Equal(new[] { "Ann", "Cid" }, cells.Select(c => c.transform.Find("HeadBg/PlayerNameText").GetComponent<Text>().text));
            Assert.Equal(new[] { "00:01:40", "Win 10 hands" }, new[] { "Title/LeftTimeText", "Mask/Drag/Content/DesText" }.Select(p => h.Text("Panel_Activity_BigCard/" + p)));
        }
    }

    [Fact]
    public void TableIconsShowStageProgress()
    {
        using (var h = Harness.InLobby())
        {
            h.JoinRoom();
            h.Send(new F2CSendTxTableInfosMessage { Type = 1, Stage = 2, TurnInterval = 15, BigBlind = 2000 });
            // RunUntil reports whether the table panel appeared; the test fails if it never does.
            Assert.True(h.RunUntil(() => h.Panel<Panel_TexasTable>() != null));
            Announce(h, 9, ActivityVo.EActivityPanelType.Sailing, 100, 3);
            Announce(h, 10, ActivityVo.EActivityPanelType.BigCard, 100, 1);  // no table icon
            // The request must name Sailing activity 9, not the BigCard activity 10 announced just
            // after it.
            Assert.Equal(9, h.WaitFor<C2GReqActivityDetailMessage>().ActivityId);
            Announce(h, 9, ActivityVo.EActivityPanelType.Sailing, 100, 4);
            // Single() also proves that the BigCard announcement added no second table icon.
            var icon = h.Panel<Panel_TexasTable>().GetComponentsInChildren<Widget_ActivityTableIcon>().Single();
            Assert.Equal(0.75f, icon.transform.Find("MaskImg").GetComponent<Image>().fillAmount);
            // Clicking the table icon must open the Sailing panel, just as the lobby icon does.
            h.Do("click Panel_TexasTable/UpperRightLayout/Widget_ActivityTableIconContent/Content/Widget_ActivityTableIcon");
            Assert.NotNull(h.Panel<Panel_Activity_Sailing>());
        }
    }
}
