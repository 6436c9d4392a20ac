/// <summary>
/// Casts each incoming datagram to its player message type and forwards it to the player or
/// Facebook system; a datagram of the wrong type is ignored.
/// </summary>
public class PlayerSystemHandler
{
    public PlayerSystemHandler()
    {
    }

    public static void G2CSendMyPlayerInfoHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendMyPlayerInfoMessage;
        if (obj != null) GameApp.PlayerSystem.G2CSendMyPlayerInfo(obj);
    }

    public static void G2CSendPlayerCurrencyInfoHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendPlayerCurrencyInfoMessage;
        if (obj != null) GameApp.PlayerSystem.G2CSendPlayerCurrencyInfo(obj);
    }

    public static void G2CResMyHeadIconsHandler(XDatagramMessage param)
    {
        var obj = param as G2CResMyHeadIconsMessage;
        if (obj != null) GameApp.PlayerSystem.G2CResMyHeadIcons(obj);
    }

    public static void G2CReqsUnlockOrUseHeadIconSuccessHandler(XDatagramMessage param)
    {
        var obj = param as G2CReqsUnlockOrUseHeadIconSuccessMessage;
        if (obj != null) GameApp.PlayerSystem.G2CReqsUnlockOrUseHeadIconSuccess(obj);
    }

    public static void G2CSendPlayerBaseInfoHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendPlayerBaseInfoMessage;
        if (obj != null) GameApp.PlayerSystem.G2CSendPlayerBaseInfo(obj);
    }

    public static void G2CSendPlayerStatisticsInfoHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendPlayerStatisticsInfoMessage;
        if (obj != null) GameApp.PlayerSystem.G2CSendPlayerStatisticsInfo(obj);
    }

    public static void G2CSendPlayerAnalysisInfoHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendPlayerAnalysisInfoMessage;
        if (obj != null) GameApp.PlayerSystem.G2CSendPlayerAnalysisInfo(obj);
    }

    public static void G2CSendShowWatchResultHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendShowWatchResultMessage;
        if (obj != null) GameApp.PlayerSystem.G2CSendShowWatchResult(obj);
    }

    public static void G2CSendChangeNameResultHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendChangeNameResultMessage;
        if (obj != null) GameApp.PlayerSystem.G2CSendChangeNameResult(obj);
    }

    public static void G2CNoticeReportPlayerSuccessHandler(XDatagramMessage param)
    {
        var obj = param as G2CNoticeReportPlayerSuccessMessage;
        if (obj != null) GameApp.PlayerSystem.G2CNoticeReportPlayerSuccess(obj);
    }

    public static void G2CResRenameCardPriceHandler(XDatagramMessage param)
    {
        G2CResRenameCardPriceMessage obj = param as G2CResRenameCardPriceMessage;
        if (obj != null) GameApp.PlayerSystem.G2CResRenameCardPrice(obj);
    }

    public static void G2CResInvitedFBFriendsHandler(XDatagramMessage param)
    {
        var obj = param as G2CResInvitedFBFriendsMessage;
        if (obj != null)
        {
            // Replaces today's invited friend list with the server's list.
            GameApp.FaceBookSystem.InvitedListToday = obj.Friends;
        }
    }
}
