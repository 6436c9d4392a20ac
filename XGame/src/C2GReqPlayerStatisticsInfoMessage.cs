/// <summary>
/// Message 1033 whose only payload is one long, PlayerId, which Serialize writes and Deserialize
/// reads back with nothing around it.
/// </summary>
public class C2GReqPlayerStatisticsInfoMessage : XDatagramMessage
{
    public long PlayerId;

    public C2GReqPlayerStatisticsInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1033; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out PlayerId);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(PlayerId);
    }
}
