
/// <summary>
/// Holds per-achievement state: the table row, MaxProgress as the last number parsed from
/// TriggerCount (parsed {5, 10, 20} gives 20), and the server-set Progress and RewardState, where 1
/// means claimable and 2 claimed.
/// </summary>
public class AchievementInfoData
{
    /// <summary>成就表</summary>
    public D_Achievement config { get; private set; }

    /// <summary>最大进度</summary>
    public long MaxProgress { get; private set; }

    public long Progress;

    /// <summary>领取状态</summary>
    public int RewardState;

    /// <summary>是否可以领取奖励</summary>
    public bool CanGetReward => RewardState == 1;

    /// <summary>已领取奖励</summary>
    public bool HasGotReward => RewardState == 2;


    public AchievementInfoData(int id)
    {
		config = D_Achievement.Find(id);
		int[] triggers = CommonFunctions.ParseString(config.TriggerCount);
		MaxProgress = triggers[triggers.Length - 1];
	}
}
