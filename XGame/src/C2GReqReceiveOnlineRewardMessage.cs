/// <summary>
/// Message 1792 with an empty payload, which OnlineRewardSystem.C2GReqReceiveOnlineReward creates
/// and passes to Send2Game.
/// </summary>
public class C2GReqReceiveOnlineRewardMessage : XDatagramMessage
{
    public C2GReqReceiveOnlineRewardMessage()
    {
    }

    public override short MessageId
    {
        get { return 1792; }
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}
