/// <summary>
/// Asks for the player's mails.
/// </summary>
public class C2GReqMailListMessage : XDatagramMessage
{
    public const short OP = 4353;
    public override short MessageId { get { return OP; } }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}
