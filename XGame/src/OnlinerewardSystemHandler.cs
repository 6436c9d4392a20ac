/// <summary>
/// Static handlers that cast an incoming message and forward it to GameApp.OnlineRewardSystem. A
/// message of another type fails the as-cast and is dropped.
/// </summary>
public class OnlinerewardSystemHandler
{
    public OnlinerewardSystemHandler()
    {
    }

    public static void G2CSendOnlineRewardInfoHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendOnlineRewardInfoMessage;
        if (msg != null) GameApp.OnlineRewardSystem.G2CSendOnlineRewardInfo(msg);
    }

    public static void G2CSendReceiveOnlineResultHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendReceiveOnlineResultMessage;
        if (msg != null) GameApp.OnlineRewardSystem.G2CSendReceiveOnlineResult(msg);
    }
}
