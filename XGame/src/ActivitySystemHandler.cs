/// <summary>
/// Casts each incoming datagram to its message type and forwards it to ActivitySystem; a datagram of the
/// wrong type is ignored.
/// </summary>
public class ActivitySystemHandler
{
    public static void G2CSendActivityDetailHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendActivityDetailMessage;
        if (msg != null) GameApp.ActivitySystem.G2CSendActivityDetail(msg);
    }
}
