/// <summary>
/// Message 1041 whose only payload is one long, Reported, the same field type that message 1040
/// writes first.
/// </summary>
public class G2CNoticeReportPlayerSuccessMessage : XDatagramMessage
{
    public long Reported;

    public G2CNoticeReportPlayerSuccessMessage()
    {
    }

    public override short MessageId
    {
        get { return 1041; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Reported);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Reported);
    }
}
