/// <summary>
/// Forwards an incoming datagram to LikeSystem only when it is a like-result message; any other
/// type is ignored.
/// </summary>
public class LikeSystemHandler
{
    /// <summary>
    /// 获取赞数
    /// </summary>
    /// <param name="param"></param>
    public static void G2CSendLikeResultHandler(XDatagramMessage param)
    {
        G2CSendLikeResultMessage msg = param as G2CSendLikeResultMessage;
        if (msg != null)
        {
            GameApp.LikeSystem.G2CSendLikeResult(msg);
        }
    }
}
