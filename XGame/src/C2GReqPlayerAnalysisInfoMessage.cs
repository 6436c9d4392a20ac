/// <summary>
/// Message 1035 whose only payload is one long, PlayerId, which Serialize writes and Deserialize
/// reads back with nothing around it.
/// </summary>
public class C2GReqPlayerAnalysisInfoMessage : XDatagramMessage
{
    public long PlayerId;

    public C2GReqPlayerAnalysisInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1035; }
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
