/// <summary>
/// Message 1795 with an empty payload. The pool routes it to
/// OnlineRewardSystem.G2CSendReceiveOnlineResult, whose body is empty.
/// </summary>
public class G2CSendReceiveOnlineResultMessage : XDatagramMessage
{
    public G2CSendReceiveOnlineResultMessage()
    {
    }

    public override short MessageId
    {
        get { return 1795; }
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}
