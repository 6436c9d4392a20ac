/// <summary>
/// Message 1031 whose only payload is one long, PlayerId, which Serialize writes and Deserialize
/// reads back with nothing around it.
/// </summary>
public class C2GReqPlayerBaseInfoMessage : XDatagramMessage
{
    public long PlayerId;

    public C2GReqPlayerBaseInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1031; }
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
