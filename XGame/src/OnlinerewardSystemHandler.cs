/// <summary>
/// Casts each incoming datagram to its message type and forwards it to OnlineRewardSystem; a
/// datagram of the wrong type is ignored.
/// </summary>
public class OnlinerewardSystemHandler
{
    public OnlinerewardSystemHandler()
    {
    }

    public static void G2CSendOnlineRewardInfoHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendOnlineRewardInfoMessage;
        if (obj != null) GameApp.OnlineRewardSystem.G2CSendOnlineRewardInfo(obj);
    }

    public static void G2CSendReceiveOnlineResultHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendReceiveOnlineResultMessage;
        if (obj != null) GameApp.OnlineRewardSystem.G2CSendReceiveOnlineResult(obj);
    }
}
