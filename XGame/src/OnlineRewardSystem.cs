/// <summary>
/// Tracks online reward progress with a one-second countdown. G2CSendOnlineRewardInfo sets the
/// stage, chip total and remaining seconds from message 1794. OnUpdate then ticks CountDown,
/// requests fresh info at zero and, one tick later, advances the stage locally with values the
/// CurStage setter loads from D_OnlineReward.
/// </summary>
public class OnlineRewardSystem : KernelSystem
{
    public long CurTotalChipCount;

    /// <summary>
    /// Starting above any real stage count keeps OnUpdate idle until the first info message sets a
    /// stage. The initializer writes the field directly, so the setter does not run.
    /// </summary>
    private int curStage = int.MaxValue;
    public int CountDown;
    private float nodeTime;

    public OnlineRewardSystem()
    {
    }

    public long NextStageChipCount { get; private set; }
    public int NextStageNeedTime { get; private set; }

    public int CurStage
    {
        get { return curStage; }
        // With 5 configured stages and a value of 2, entry 3 supplies NextStageChipCount and
        // NextStageNeedTime. At 5 or above, both keep their old values.
        set
        {
            curStage = value;
            if (curStage < MaxStage)
            {
                var conf = D_OnlineReward.Find(curStage + 1);
                RewardData data = CommonFunctions.ParseReward(conf.Reward);
                NextStageChipCount = data.Num;
                NextStageNeedTime = conf.TotalTime;
            }
        }
    }

    public int MaxStage
    {
        get { return D_OnlineReward.List.Count; }
    }

    public override bool Init()
    {
        return true;
    }

    public override void Clear()
    {
    }

    public override void OnQuit()
    {
    }

    public override void OnUpdate(float timespan)
    {
        if (CurStage < MaxStage)
        {
            nodeTime += timespan;
            if (nodeTime >= 1f)
            {
                nodeTime = 0;

                CountDown--;
                // Sends a request at 0, and sends it again at -1 if no reply has reset CountDown
                // by then.
                if (CountDown <= 0)
                {
                    C2GReqOnlineRewardInfo();
                }
                var mPanel = GameApp.Gui["Panel_MainMenu"] as Panel_MainMenu;

                if (CountDown <= -1)
                {
                    // Chips are added before the increment because the setter then overwrites both
                    // NextStage values for the following stage, which the reset of CountDown
                    // reads.
                    CurTotalChipCount += NextStageChipCount;
                    CurStage++;
                    CountDown = NextStageNeedTime;

                    if (mPanel != null)
                    {
                        mPanel.UpdateOnlineRewardInfo();
                    }
                }
                else
                {
                    if (mPanel != null)
                    {
                        mPanel.UpdateOnlineRewardTime();
                    }
                }

            }
        }
    }

    public void C2GReqReceiveOnlineReward()
    {
        var msg = new C2GReqReceiveOnlineRewardMessage();
        GameApp.Client.Send2Game(msg);
    }

    public void C2GReqOnlineRewardInfo()
    {
        var msg = new C2GReqOnlineRewardInfoMessage();
        GameApp.Client.Send2Game(msg);
    }

    public void G2CSendOnlineRewardInfo(G2CSendOnlineRewardInfoMessage msg)
    {
        CurStage = msg.Stage;
        // Only the first reward's Count is used, and an empty list gives 0.
        CurTotalChipCount = msg.RewardsList.Count > 0 ? msg.RewardsList[0].Count : 0;
        CountDown = msg.RemainTime;

        Panel_MainMenu mPanel;
        if (GameApp.Gui.IsOpenUI<Panel_MainMenu>("Panel_MainMenu", out mPanel))
        {
            mPanel.UpdateOnlineRewardInfo();
        }
    }

    public void G2CSendReceiveOnlineResult(G2CSendReceiveOnlineResultMessage msg)
    {
    }
}
