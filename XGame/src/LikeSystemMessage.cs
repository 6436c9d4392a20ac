/// <summary>
/// Request and result datagrams for likes, each carrying one long; Serialize and Deserialize must
/// keep the same field order, and MessageId returns the OP constant used when registering handlers.
/// </summary>
public class C2GReqLikeSomeoneMessage : XDatagramMessage
{
    public const short OP = 6144; // 1024 * 6 + 0
    public override short MessageId { get { return OP; } }
    public long Liked;
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Liked);
    }
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Liked);
    }
}
public class G2CSendLikeResultMessage : XDatagramMessage
{
    public const short OP = 6145; // 1024 * 6 + 1
    public override short MessageId { get { return OP; } }
    public long Liked;
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Liked);
    }
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Liked);
    }
}
