/// <summary>
/// Casts each incoming datagram to its message type and forwards it to RankSystem; a datagram of the
/// wrong type is ignored.
/// </summary>
public class RankSystemHandler
{
    public static void G2CSendRankListHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendRankListMessage;
        if (msg != null) GameApp.RankSystem.G2CSendRankList(msg);
    }
}
