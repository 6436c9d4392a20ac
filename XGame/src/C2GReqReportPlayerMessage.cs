/// <summary>
/// Message 1040 carrying a long, Reported, then an int, ReportReason. Deserialize must read them in
/// the same order Serialize writes them.
/// </summary>
public class C2GReqReportPlayerMessage : XDatagramMessage
{
    public long Reported;
    public int ReportReason;

    public C2GReqReportPlayerMessage()
    {
    }

    public override short MessageId
    {
        get { return 1040; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Reported);
        r.Read(out ReportReason);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Reported);
        w.Write(ReportReason);
    }
}
