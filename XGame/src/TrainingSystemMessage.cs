/// <summary>
/// 申请领取练习赛奖励暂时领取阶段
/// </summary>
public class C2GReqReceiveTrainingRewardMessage : XDatagramMessage
{
    /// <summary>
    /// Stage is the only field written and read, so both ends must agree on a single int under id
    /// 5888.
    /// </summary>
    public override short MessageId { get { return 5888; } }
    public int Stage;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Stage);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Stage);
    }
}

/// <summary>
/// 返回领取奖励的结果
/// </summary>
public class G2CSendReceiveTrainingRewardResultMessage : XDatagramMessage
{
    /// <summary>
    /// Id 5889 matches the registration in TrainingSystemMessagePool; ReceivedStages is the
    /// message's only int field.
    /// </summary>
    public override short MessageId { get { return 5889; } }
    public int ReceivedStages;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out ReceivedStages);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(ReceivedStages);
    }
}
