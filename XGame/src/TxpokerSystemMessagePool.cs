/// <summary>
/// Implements IMessagePool by binding server message ids to message types and handlers from
/// TxpokerSystemHandler on the given XMessagePool. Twenty-five ids are registered, and they are not
/// contiguous. Each id should equal the MessageId of its type, as 2602, 2604, 2605 and 2608 do for
/// the classes above, so keep both numbers equal when adding a message. 2607, the MessageId of
/// C2GReqChampionTicketInfoMessage, is not registered here.
/// </summary>
public class TxpokerSystemMessagePool : IMessagePool
{
	public void Register(XMessagePool pool)
	{
		pool.RegisterMessage<F2CSendTxTableInfosMessage>(2561, TxpokerSystemHandler.F2CSendTxTableInfosHandler);
		pool.RegisterMessage<F2CAddSeatInfoMessage>(2562, TxpokerSystemHandler.F2CAddSeatInfoHandler);
		pool.RegisterMessage<F2CRemoveSeatInfoMessage>(2563, TxpokerSystemHandler.F2CRemoveSeatInfoHandler);
		pool.RegisterMessage<F2CUpdatePotTurnInfosMessage>(2570, TxpokerSystemHandler.F2CUpdatePotTurnInfosHandler);
		pool.RegisterMessage<F2CSendGameResultMessage>(2571, TxpokerSystemHandler.F2CSendGameResultHandler);
		pool.RegisterMessage<G2CSendKnockOutRankMessage>(2573, TxpokerSystemHandler.G2CSendKnockOutRankHandler);
		pool.RegisterMessage<F2CUpdateBigBlindMessage>(2574, TxpokerSystemHandler.F2CUpdateBigBlindHandler);
		pool.RegisterMessage<F2CSendRemainSeatSizeMessage>(2577, TxpokerSystemHandler.F2CSendRemainSeatSizeHandler);
		pool.RegisterMessage<G2CSendchampionRankMessage>(2578, TxpokerSystemHandler.G2CSendchampionRankHandler);
		pool.RegisterMessage<F2CNoticeNotEnoughChipsMessage>(2580, TxpokerSystemHandler.F2CNoticeNotEnoughChipsHandler);
		pool.RegisterMessage<F2CExchangeChipsResultToClientMessage>(2584, TxpokerSystemHandler.F2CExchangeChipsResultToClientHandler);
		pool.RegisterMessage<F2CDashSuccessMessage>(2586, TxpokerSystemHandler.F2CDashSuccessHandler);
		pool.RegisterMessage<F2CTxUpdateTableProgressMessage>(2587, TxpokerSystemHandler.F2CTxUpdateTableProgressHandler);
		pool.RegisterMessage<F2CTxSendTurnChangeMessage>(2589, TxpokerSystemHandler.F2CTxSendTurnChangeHandler);
		pool.RegisterMessage<F2CTxNotifyChipChangeMessage>(2590, TxpokerSystemHandler.F2CTxNotifyChipChangeHandler);
		pool.RegisterMessage<F2CTxSendPokerInfosMessage>(2591, TxpokerSystemHandler.F2CTxSendPokerInfosHandler);
		pool.RegisterMessage<F2CNoticeGameStartMessage>(2592, TxpokerSystemHandler.F2CNoticeGameStartHandler);
		pool.RegisterMessage<F2CNoticeGameEndMessage>(2593, TxpokerSystemHandler.F2CNoticeGameEndHandler);
		pool.RegisterMessage<F2CSendRewardDealerResultMessage>(2597, TxpokerSystemHandler.F2CSendRewardDealerResultHandler);
		pool.RegisterMessage<F2CSendChangeShowCardResultMessage>(2600, TxpokerSystemHandler.F2CSendChangeShowCardResultHandler);
		pool.RegisterMessage<F2CUpdatePlayerStateMessage>(2601, TxpokerSystemHandler.F2CUpdatePlayerStateHandler);
		pool.RegisterMessage<F2CSendGameResultByRankMessage>(2602, TxpokerSystemHandler.F2CSendGameResultByRankHandler);
		pool.RegisterMessage<F2CUpdatePlayerBriefSeatInfoMessage>(2604, TxpokerSystemHandler.F2CUpdatePlayerBriefSeatInfoHandler);
		pool.RegisterMessage<F2CNotifyCanShowDownMessage>(2605, TxpokerSystemHandler.F2CNotifyCanShowDownHandler);
		pool.RegisterMessage<G2CResChampionTicketInfoMessage>(2608, TxpokerSystemHandler.G2CResChampionTicketInfoHandler);
	}
}
