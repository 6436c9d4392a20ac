/// <summary>
/// Casts each incoming datagram to its player message type and forwards it to the player or
/// Facebook system; a datagram of the wrong type is ignored.
/// </summary>
public class PlayerSystemHandler
{
    /// <summary>
    /// Carries no state; the handlers are static and can be registered without creating an
    /// instance.
    /// </summary>
    public PlayerSystemHandler()
    {
    }

    /// <summary>
    /// Each handler looks up its target system on GameApp on every call rather than caching it, so
    /// it reaches whatever instance GameApp holds when the message arrives.
    /// </summary>
    public static void G2CSendMyPlayerInfoHandler(XDatagramMessage param)
    {
        // The as-cast gives null for a null datagram too, so null input is dropped the same way as
        // a wrong type.
        var msg = param as G2CSendMyPlayerInfoMessage;
        if (msg != null) GameApp.PlayerSystem.G2CSendMyPlayerInfo(msg);
    }

    /// <summary>
    /// Currency updates take the same path; no handler here changes any state itself except the
    /// Facebook one below.
    /// </summary>
    public static void G2CSendPlayerCurrencyInfoHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendPlayerCurrencyInfoMessage;
        if (msg != null) GameApp.PlayerSystem.G2CSendPlayerCurrencyInfo(msg);
    }

    public static void G2CResMyHeadIconsHandler(XDatagramMessage param)
    {
        var msg = param as G2CResMyHeadIconsMessage;
        if (msg != null) GameApp.PlayerSystem.G2CResMyHeadIcons(msg);
    }

    public static void G2CReqsUnlockOrUseHeadIconSuccessHandler(XDatagramMessage param)
    {
        var msg = param as G2CReqsUnlockOrUseHeadIconSuccessMessage;
        if (msg != null) GameApp.PlayerSystem.G2CReqsUnlockOrUseHeadIconSuccess(msg);
    }

    public static void G2CSendPlayerBaseInfoHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendPlayerBaseInfoMessage;
        if (msg != null) GameApp.PlayerSystem.G2CSendPlayerBaseInfo(msg);
    }

    public static void G2CSendPlayerStatisticsInfoHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendPlayerStatisticsInfoMessage;
        if (msg != null) GameApp.PlayerSystem.G2CSendPlayerStatisticsInfo(msg);
    }

    public static void G2CSendPlayerAnalysisInfoHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendPlayerAnalysisInfoMessage;
        if (msg != null) GameApp.PlayerSystem.G2CSendPlayerAnalysisInfo(msg);
    }

    public static void G2CSendShowWatchResultHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendShowWatchResultMessage;
        if (msg != null) GameApp.PlayerSystem.G2CSendShowWatchResult(msg);
    }

    public static void G2CSendChangeNameResultHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendChangeNameResultMessage;
        if (msg != null) GameApp.PlayerSystem.G2CSendChangeNameResult(msg);
    }

    /// <summary>
    /// The report success notice goes to the player system, not the notice system.
    /// </summary>
    public static void G2CNoticeReportPlayerSuccessHandler(XDatagramMessage param)
    {
        var msg = param as G2CNoticeReportPlayerSuccessMessage;
        if (msg != null) GameApp.PlayerSystem.G2CNoticeReportPlayerSuccess(msg);
    }

    public static void G2CResRenameCardPriceHandler(XDatagramMessage param)
    {
        // Written with the explicit message type instead of var; the cast and null check work the
        // same as in the other handlers.
        G2CResRenameCardPriceMessage msg = param as G2CResRenameCardPriceMessage;
        if (msg != null) GameApp.PlayerSystem.G2CResRenameCardPrice(msg);
    }

    /// <summary>
    /// Unlike the other handlers, this one skips any system method and writes the Friends list
    /// straight into FaceBookSystem.InvitedListToday.
    /// </summary>
    public static void G2CResInvitedFBFriendsHandler(XDatagramMessage param)
    {
        var msg = param as G2CResInvitedFBFriendsMessage;
        // A null or wrong-type datagram leaves the previous list in place.
        if (msg != null)
        {
            // Replaces today's invited friend list with the server's list.
            GameApp.FaceBookSystem.InvitedListToday = msg.Friends;
        }
    }
}
