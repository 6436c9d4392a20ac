/*
 * Routes incoming datagram messages to GameApp.TexasPokerSystem through static methods that share
 * no state. Each handler takes the base XDatagramMessage and narrows it to one concrete message
 * type with an as cast. When the cast is non-null, it passes the typed message to the system
 * method of the same name. A message of any other type makes the cast yield null, and the handler
 * then returns without doing anything and without throwing.
 */
using UnityEngine;

public class TxpokerSystemHandler {
    /// <summary>
    /// The as cast gives null rather than an exception for a mismatched type, and the null check
    /// stops that null from reaching the poker system.
    /// </summary>
    public static void F2CSendTxTableInfosHandler(XDatagramMessage param) {
        F2CSendTxTableInfosMessage message = param as F2CSendTxTableInfosMessage;
        if (message != null){
            // The system receives the whole table snapshot in one call: scalars, seats, cards and
            // pots.
            GameApp.TexasPokerSystem.F2CSendTxTableInfos(message);
        }
    }

    public static void F2CAddSeatInfoHandler(XDatagramMessage param) {
        F2CAddSeatInfoMessage message = param as F2CAddSeatInfoMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CAddSeatInfo(message);
        }
    }

    public static void F2CRemoveSeatInfoHandler(XDatagramMessage param) {
        F2CRemoveSeatInfoMessage message = param as F2CRemoveSeatInfoMessage;
        if (message != null){
            // Only the seat index arrives with this message, nothing else about the seat.
            GameApp.TexasPokerSystem.F2CRemoveSeatInfo(message);
        }
    }

    public static void F2CUpdatePotTurnInfosHandler(XDatagramMessage param) {
        F2CUpdatePotTurnInfosMessage message = param as F2CUpdatePotTurnInfosMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CUpdatePotTurnInfos(message);
        }
    }

    public static void F2CSendGameResultHandler(XDatagramMessage param) {
        F2CSendGameResultMessage message = param as F2CSendGameResultMessage;
        if (message != null){
            // Distribution results, participator infos and Exp reach the system together in one
            // call.
            GameApp.TexasPokerSystem.F2CSendGameResult(message);
        }
    }

    public static void G2CSendKnockOutRankHandler(XDatagramMessage param) {
        G2CSendKnockOutRankMessage message = param as G2CSendKnockOutRankMessage;
        if (message != null){
            GameApp.TexasPokerSystem.G2CSendKnockOutRank(message);
        }
    }

    public static void F2CUpdateBigBlindHandler(XDatagramMessage param) {
        F2CUpdateBigBlindMessage message = param as F2CUpdateBigBlindMessage;
        if (message != null){
            // NowBigBlind and WaitSecToChange reach the system together in one message object.
            GameApp.TexasPokerSystem.F2CUpdateBigBlind(message);
        }
    }

    public static void F2CSendRemainSeatSizeHandler(XDatagramMessage param) {
        F2CSendRemainSeatSizeMessage message = param as F2CSendRemainSeatSizeMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CSendRemainSeatSize(message);
        }
    }

    public static void G2CSendchampionRankHandler(XDatagramMessage param) {
        G2CSendchampionRankMessage message = param as G2CSendchampionRankMessage;
        if (message != null){
            GameApp.TexasPokerSystem.G2CSendchampionRank(message);
        }
    }

    public static void F2CNoticeNotEnoughChipsHandler(XDatagramMessage param) {
        F2CNoticeNotEnoughChipsMessage message = param as F2CNoticeNotEnoughChipsMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CNoticeNotEnoughChips(message);
        }
    }

    public static void F2CExchangeChipsResultToClientHandler(XDatagramMessage param) {
        F2CExchangeChipsResultToClientMessage message = param as F2CExchangeChipsResultToClientMessage;
    }

    public static void F2CDashSuccessHandler(XDatagramMessage param) {
        F2CDashSuccessMessage message = param as F2CDashSuccessMessage;
        if (message != null){
            // F2CDashSuccessMessage has no fields, so the call itself is the only information
            // passed on.
            GameApp.TexasPokerSystem.F2CDashSuccess(message);
        }
    }

    public static void F2CTxUpdateTableProgressHandler(XDatagramMessage param) {
        F2CTxUpdateTableProgressMessage message = param as F2CTxUpdateTableProgressMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CTxUpdateTableProgress(message);
        }
    }

    public static void F2CTxSendTurnChangeHandler(XDatagramMessage param) {
        F2CTxSendTurnChangeMessage message = param as F2CTxSendTurnChangeMessage;
        if (message != null){
            // Forwards the seat number and remaining time of the new turn.
            GameApp.TexasPokerSystem.F2CTxSendTurnChange(message);
        }
    }

    public static void F2CTxNotifyChipChangeHandler(XDatagramMessage param) {
        F2CTxNotifyChipChangeMessage message = param as F2CTxNotifyChipChangeMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CTxNotifyChipChange(message);
        }
    }

    public static void F2CTxSendPokerInfosHandler(XDatagramMessage param) {
        F2CTxSendPokerInfosMessage message = param as F2CTxSendPokerInfosMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CTxSendPokerInfos(message);
        }
    }

    public static void F2CNoticeGameStartHandler(XDatagramMessage param) {
        F2CNoticeGameStartMessage message = param as F2CNoticeGameStartMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CNoticeGameStart(message);
        }
    }

    public static void F2CNoticeGameEndHandler(XDatagramMessage param) {
        F2CNoticeGameEndMessage message = param as F2CNoticeGameEndMessage;
        if (message != null){
            // The game-end message has no fields; the system gets an empty object, and the call
            // itself is the signal.
            GameApp.TexasPokerSystem.F2CNoticeGameEnd(message);
        }
    }

    public static void F2CSendRewardDealerResultHandler(XDatagramMessage param) {
        F2CSendRewardDealerResultMessage message = param as F2CSendRewardDealerResultMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CSendRewardDealerResult(message);
        }
    }

    public static void F2CSendChangeShowCardResultHandler(XDatagramMessage param) {
        F2CSendChangeShowCardResultMessage message = param as F2CSendChangeShowCardResultMessage;
        if (message != null){
            // Passes on the ShowHandCards value echoed back after a show-card request.
            GameApp.TexasPokerSystem.F2CSendChangeShowCardResult(message);
        }
    }

    public static void F2CUpdatePlayerStateHandler(XDatagramMessage param) {
        F2CUpdatePlayerStateMessage message = param as F2CUpdatePlayerStateMessage;
        if (message != null){
            // Forwards the pairing of PlayerId and CurState.
            GameApp.TexasPokerSystem.F2CUpdatePlayerState(message);
        }
    }

    public static void F2CSendGameResultByRankHandler(XDatagramMessage param) {
        F2CSendGameResultByRankMessage message = param as F2CSendGameResultByRankMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CSendGameResultByRank(message);
        }
    }

    public static void F2CUpdatePlayerBriefSeatInfoHandler(XDatagramMessage param) {
        F2CUpdatePlayerBriefSeatInfoMessage message = param as F2CUpdatePlayerBriefSeatInfoMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CUpdatePlayerBriefSeatInfo(message);
        }
    }

    public static void F2CNotifyCanShowDownHandler(XDatagramMessage param) {
        F2CNotifyCanShowDownMessage message = param as F2CNotifyCanShowDownMessage;
        if (message != null){
            GameApp.TexasPokerSystem.F2CNotifyCanShowDown(message);
        }
    }

    public static void G2CResChampionTicketInfoHandler(XDatagramMessage param) {
        G2CResChampionTicketInfoMessage message = param as G2CResChampionTicketInfoMessage;
        if (message != null){
            GameApp.TexasPokerSystem.G2CResChampionTicketInfo(message);
        }
    }
}
