/// <summary>
/// Message 1793 with an empty payload, which OnlineRewardSystem creates and passes to Send2Game to
/// ask for reward state.
/// </summary>
public class C2GReqOnlineRewardInfoMessage : XDatagramMessage
{
    public C2GReqOnlineRewardInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1793; }
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}
