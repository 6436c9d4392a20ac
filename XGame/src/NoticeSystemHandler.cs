/// <summary>
/// Casts each incoming datagram to its message type and forwards it to NoticeSystem; a datagram of the
/// wrong type is ignored.
/// </summary>
public class NoticeSystemHandler
{
    public static void G2CsendNoticeHandler(XDatagramMessage param)
    {
        var msg = param as G2CsendNoticeMessage;
        if (msg != null) GameApp.NoticeSystem.G2CsendNotice(msg);
    }

    public static void F2CsendNoticeHandler(XDatagramMessage param)
    {
        var msg = param as F2CsendNoticeMessage;
        if (msg != null) GameApp.NoticeSystem.F2CsendNotice(msg);
    }
}
