using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using XGame.MessageTypes;
using Xunit;

[Collection("Game")]
public class RewardsTests
{
    const string Lobby = "GameGUI/FixedLayer/Panel_MainMenu/", Task = "GameGUI/PopUpLayer/Panel_Dailytask/";

    static G2CSendDailyTaskPanelMessage TaskPanel(int point, int stage20) => new G2CSendDailyTaskPanelMessage
    {
        Point = point,
        TaskInfos = { new DailyTaskInfo { TaskId = 1, Progress = 3 }, new DailyTaskInfo { TaskId = 2, Progress = 2 } },
        AwardInfos = { new DailyTaskAwardInfo { Stage = 20, State = stage20 }, new DailyTaskAwardInfo { Stage = 50, State = 0 } }
    };

    static string[] Rows(Harness h) =>
        h.Find(Task + "Bg/ScrollView/Viewport/Content").GetComponentsInChildren<Widget_Dailytask>().Select(w => w.transform.Find("InfoTxt").GetComponent<Text>().text).ToArray();

    [Fact]
    public void DailyTasksShowProgressAndClaimAStage()
    {
        using (var h = new Harness())
        {
            h.LoginToLobby();
            h.Send(TaskPanel(30, 1));
            Assert.True(h.RunUntil(() => h.Text(Lobby + "BottomBG/TaskBtn/Widget_Point_Red_Task/num") == "1"));
            h.Do("click " + Lobby + "BottomBG/TaskBtn");
            var panel = h.Panel<Panel_Dailytask>();
            // The real prefab holds one button per award stage; a blank prefab has none, so they are given here.
            panel.RewardBtnList.AddRange(new[] { "Stage20", "Stage50" }.Select(n => h.Find(Task + "Bg").transform.Find(n).gameObject));
            panel.Open();
            h.Send(TaskPanel(30, 1));
            Assert.True(h.RunUntil(() => h.Find(Task + "Progress").GetComponent<Slider>().value == 30));
            Assert.Equal(new[] { "Win 5 hands 2 5", "Play 3 hands 3 3" }, Rows(h));
            Assert.True(h.Find(Task + "Bg/Stage20/CheckImg").activeSelf);
            Assert.False(h.Find(Task + "Bg/Stage50/CheckImg").activeSelf);

            h.Do("click " + Task + "Bg/Stage20");
            Assert.Equal(20, h.WaitFor<C2GGetDailyTaskAwardMessage>().Stage);
            h.Run(0.3);
            Assert.Single(h.Received<C2GGetDailyTaskAwardMessage>());  // one click, one claim
            h.Send(new G2CGetDailyTaskAwardResultMessage { Stage = 20 });
            Assert.True(h.RunUntil(() => h.Find(Task + "Bg/Stage20/PreSettingBG").activeSelf));
            Assert.Equal("0", h.Text(Lobby + "BottomBG/TaskBtn/Widget_Point_Red_Task/num"));

            int asked = h.Received<C2GReqSendDailyTaskPanelMessage>().Length;
            h.Send(new G2CSendCompleteDailyTaskMessage { TaskId = 2 });
            Assert.True(h.RunUntil(() => h.Received<C2GReqSendDailyTaskPanelMessage>().Length == asked + 1));
            Assert.Equal(new[] { "Win 5 hands 5 5", "Play 3 hands 3 3" }, Rows(h));
        }
    }
}
