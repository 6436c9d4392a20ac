/// <summary>
/// Asks the game server for the friend list.
/// </summary>
public class C2GReqFriendListMessage : XDatagramMessage
{
    public const short OP = 800;
    public override short MessageId { get { return OP; } }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}
