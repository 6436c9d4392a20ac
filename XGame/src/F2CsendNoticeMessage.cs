/// <summary>
/// A notice from the fight (room) server, shown by NoticeSystem.
/// </summary>
public class F2CsendNoticeMessage : XDatagramMessage
{
    public const short OP = 1537;
    public override short MessageId { get { return OP; } }
    public NoticeInfo NoticeInfo;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out NoticeInfo);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(NoticeInfo);
    }
}
