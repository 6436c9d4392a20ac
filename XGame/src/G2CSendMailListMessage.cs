/*
 * Carries the player's whole mail list as one List of MailInfo. The list is read and written in a
 * single call each way.
 */
using System.Collections.Generic;

/// <summary>
/// The player's mails.
/// </summary>
public class G2CSendMailListMessage : XDatagramMessage
{
    public const short OP = 4354;
    public override short MessageId { get { return OP; } }
    public List<MailInfo> Mails;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Mails);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Mails);
    }
}
