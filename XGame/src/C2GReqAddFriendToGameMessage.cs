/// <summary>
/// Asks to add a player as a friend.
/// </summary>
public class C2GReqAddFriendToGameMessage : XDatagramMessage
{
    public const short OP = 802;
    public override short MessageId { get { return OP; } }
    public long PlayerId;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out PlayerId);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(PlayerId);
    }
}
