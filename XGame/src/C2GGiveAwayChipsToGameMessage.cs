/// <summary>
/// Sends a friend the daily chip gift.
/// </summary>
public class C2GGiveAwayChipsToGameMessage : XDatagramMessage
{
    public const short OP = 804;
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
