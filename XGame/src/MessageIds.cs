/// <summary>
/// Player system ids sent by the client.
/// </summary>
public enum EC2GPlayerSystem : short
{
    ReqInvitedFBFriends = 1045,
    ReqInviteFackBookFriends = 1047,
}

/// <summary>
/// Player system ids sent by the game server.
/// </summary>
public enum EG2CPlayerSystem : short
{
    SendMyPlayerInfo = 1024,
    SendPlayerCurrencyInfo = 1025,
    ResMyHeadIcons = 1028,
    ReqsUnlockOrUseHeadIconSuccess = 1030,
    SendPlayerBaseInfo = 1032,
    SendPlayerStatisticsInfo = 1034,
    SendPlayerAnalysisInfo = 1036,
    SendShowWatchResult = 1038,
    SendChangeNameResult = 1039,
    NoticeReportPlayerSuccess = 1041,
    ResRenameCardPrice = 1044,
    ResInvitedFBFriends = 1046,
}

public enum eGameMessageId : short
{
    G2CSendDrawAdInfoMessage = 20481,
}
