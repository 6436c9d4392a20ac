/// <summary>
/// A mail has arrived.
/// </summary>
public class G2CSendNewMailMessage : XDatagramMessage
{
    public const short OP = 4352;
    public override short MessageId { get { return OP; } }
    /// <summary>
    /// One MailInfo, read and written as a single object.
    /// </summary>
    public MailInfo Mail;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Mail);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Mail);
    }
}
