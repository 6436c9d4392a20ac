/// <summary>
/// Removes a friend.
/// </summary>
public class C2GReqDeleteFriendMessage : XDatagramMessage
{
    public const short OP = 803;
    public override short MessageId { get { return OP; } }
    /// <summary>
    /// Id of the friend to remove, a long like FriendBrief.PlayerId.
    /// </summary>
    public long PlayerId;

    /// <summary>
    /// Reads back the one field that Serialize writes.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out PlayerId);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(PlayerId);
    }
}
