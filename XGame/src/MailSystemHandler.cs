/// <summary>
/// Casts each incoming datagram to its message type and forwards it to MailSystem; a datagram of the
/// wrong type is ignored.
/// </summary>
public class MailSystemHandler
{
    public static void G2CSendMailListHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendMailListMessage;
        if (msg != null) GameApp.MailSystem.G2CSendMailList(msg);
    }

    public static void G2CSendNewMailHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendNewMailMessage;
        if (msg != null) GameApp.MailSystem.G2CSendNewMail(msg);
    }
}
