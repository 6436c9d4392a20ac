/// <summary>
/// Casts each incoming datagram to its message type and forwards it to NoticeSystem; a datagram of the
/// wrong type is ignored.
/// </summary>
public class NoticeSystemHandler
{
    public static void G2CsendNoticeHandler(XDatagramMessage param)
    {
        var obj = param as G2CsendNoticeMessage;
        if (obj != null) GameApp.NoticeSystem.G2CsendNotice(obj);
    }

    public static void F2CsendNoticeHandler(XDatagramMessage param)
    {
        var obj = param as F2CsendNoticeMessage;
        if (obj != null) GameApp.NoticeSystem.F2CsendNotice(obj);
    }
}
