#pragma warning disable 0162


public class PlayerSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
                    // Each id registered here must equal the MessageId that message type returns.
                    // G2CResRenameCardPriceMessage, for example, returns
                    // EG2CPlayerSystem.ResRenameCardPrice, which matches its registration. A
                    // mismatch would send incoming datagrams to the wrong type or handler.
                    pool.RegisterMessage<G2CSendMyPlayerInfoMessage>((short) EG2CPlayerSystem.SendMyPlayerInfo, PlayerSystemHandler.G2CSendMyPlayerInfoHandler);
                    pool.RegisterMessage<G2CSendPlayerCurrencyInfoMessage>((short) EG2CPlayerSystem.SendPlayerCurrencyInfo, PlayerSystemHandler.G2CSendPlayerCurrencyInfoHandler);
                    pool.RegisterMessage<G2CResMyHeadIconsMessage>((short) EG2CPlayerSystem.ResMyHeadIcons, PlayerSystemHandler.G2CResMyHeadIconsHandler);
                    pool.RegisterMessage<G2CReqsUnlockOrUseHeadIconSuccessMessage>((short) EG2CPlayerSystem.ReqsUnlockOrUseHeadIconSuccess, PlayerSystemHandler.G2CReqsUnlockOrUseHeadIconSuccessHandler);
                    pool.RegisterMessage<G2CSendPlayerBaseInfoMessage>((short) EG2CPlayerSystem.SendPlayerBaseInfo, PlayerSystemHandler.G2CSendPlayerBaseInfoHandler);
                    pool.RegisterMessage<G2CSendPlayerStatisticsInfoMessage>((short) EG2CPlayerSystem.SendPlayerStatisticsInfo, PlayerSystemHandler.G2CSendPlayerStatisticsInfoHandler);
                    pool.RegisterMessage<G2CSendPlayerAnalysisInfoMessage>((short) EG2CPlayerSystem.SendPlayerAnalysisInfo, PlayerSystemHandler.G2CSendPlayerAnalysisInfoHandler);
                    pool.RegisterMessage<G2CSendShowWatchResultMessage>((short) EG2CPlayerSystem.SendShowWatchResult, PlayerSystemHandler.G2CSendShowWatchResultHandler);
                    pool.RegisterMessage<G2CSendChangeNameResultMessage>((short) EG2CPlayerSystem.SendChangeNameResult, PlayerSystemHandler.G2CSendChangeNameResultHandler);
                    pool.RegisterMessage<G2CNoticeReportPlayerSuccessMessage>((short) EG2CPlayerSystem.NoticeReportPlayerSuccess, PlayerSystemHandler.G2CNoticeReportPlayerSuccessHandler);
                    pool.RegisterMessage<G2CResRenameCardPriceMessage>((short) EG2CPlayerSystem.ResRenameCardPrice, PlayerSystemHandler.G2CResRenameCardPriceHandler);
                    pool.RegisterMessage<G2CResInvitedFBFriendsMessage>((short) EG2CPlayerSystem.ResInvitedFBFriends, PlayerSystemHandler.G2CResInvitedFBFriendsHandler);
    }
} 
