/// <summary>
/// A notice from the game server, shown by NoticeSystem.
/// </summary>
public class G2CsendNoticeMessage : XDatagramMessage
{
    public const short OP = 1536;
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
