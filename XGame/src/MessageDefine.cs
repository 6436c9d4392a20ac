/*
 * Defines the datagram messages of the poker table protocol. Each class holds plain public fields,
 * writes them to an XDatagramWriter in Serialize, reads them back from an XDatagramReader in
 * Deserialize, and returns a fixed MessageId. The two methods of a class mirror each other field
 * for field, with the same order and the same types. A field added, removed, reordered or retyped
 * in one must be changed the same way in the other. List fields start as empty lists, so a message
 * built for sending has non-null lists even if the sender never fills them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 发给客户端玩家所在牌桌的基本信息
/// </summary>
public class F2CSendTxTableInfosMessage : XDatagramMessage
{
    /// <summary>
    /// Scalar header fields. They are written in declaration order, ahead of all three lists.
    /// </summary>
    public int Type;
    public int Stage;
    public int Turn;
    public int TurnInterval;
    public int DIndex;
    /// <summary>
    /// BigBlind is a long, so the long overloads of Write and Read handle it, unlike the five int
    /// fields before it.
    /// </summary>
    public long BigBlind;
    /// <summary>
    /// Starts as an empty list so a freshly built message serializes an empty list rather than
    /// null. Deserialize assigns this field through an out argument, so the reader supplies the
    /// list and this initial instance is replaced.
    /// </summary>
    public System.Collections.Generic.List<SeatInfo> SeatInfos = new System.Collections.Generic.List<SeatInfo>();
    public System.Collections.Generic.List<TxPokerInfo> PokerInfos = new System.Collections.Generic.List<TxPokerInfo>();
    public System.Collections.Generic.List<TxPotInfo> PotInfos = new System.Collections.Generic.List<TxPotInfo>();

    /// <summary>
    /// Writes the six scalars first, then the three lists through the generic Write&lt;T&gt;, in
    /// the order seats, cards, pots.
    /// </summary>
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Type);
        w.Write(Stage);
        w.Write(Turn);
        w.Write(TurnInterval);
        w.Write(DIndex);
        w.Write(BigBlind);
        w.Write<SeatInfo>(SeatInfos);
        w.Write<TxPokerInfo>(PokerInfos);
        w.Write<TxPotInfo>(PotInfos);
    }

    /// <summary>
    /// Reads back in exactly the order Serialize wrote. The out arguments reassign all nine fields,
    /// including the three lists.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Type);
        r.Read(out Stage);
        r.Read(out Turn);
        r.Read(out TurnInterval);
        r.Read(out DIndex);
        r.Read(out BigBlind);
        r.Read<SeatInfo>(out SeatInfos);
        r.Read<TxPokerInfo>(out PokerInfos);
        r.Read<TxPotInfo>(out PotInfos);
    }

    /// <summary>
    /// Constant for the message type; it does not depend on any field value of the instance.
    /// </summary>
    public override short MessageId
    {
        get
        {
            return 2561;
        }
    }
}

/// <summary>
/// 发送玩家进入牌桌的信息
/// </summary>
public class F2CAddSeatInfoMessage : XDatagramMessage
{
    /// <summary>
    /// A single SeatInfo record written with the generic Write&lt;SeatInfo&gt;, not wrapped in a
    /// list as in F2CSendTxTableInfosMessage.
    /// </summary>
    public SeatInfo SeatInfo;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write<SeatInfo>(SeatInfo);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read<SeatInfo>(out SeatInfo);
    }

    public override short MessageId
    {
        get
        {
            return 2562;
        }
    }
}

/// <summary>
/// 广播移除玩家
/// </summary>
public class F2CRemoveSeatInfoMessage : XDatagramMessage
{
    /// <summary>
    /// The only field in the body, written and read as one int.
    /// </summary>
    public int Index;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Index);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Index);
    }

    public override short MessageId
    {
        get
        {
            return 2563;
        }
    }
}

/// <summary>
/// 请求进入游戏牌桌
/// </summary>
public class C2GFindUsableTXPokerTableMessage : XDatagramMessage
{
    /// <summary>
    /// Three ints, sent in the order TxType, TableStage, SeatCapacity; Deserialize expects that
    /// same order.
    /// </summary>
    public int TxType;
    public int TableStage;
    public int SeatCapacity;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(TxType);
        w.Write(TableStage);
        w.Write(SeatCapacity);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out TxType);
        r.Read(out TableStage);
        r.Read(out SeatCapacity);
    }

    public override short MessageId
    {
        get
        {
            return 2567;
        }
    }
}

/// <summary>
/// 操作请求
/// </summary>
public class C2FTXPokerOperationMessage : XDatagramMessage
{
    public int Type;
    /// <summary>
    /// Serialize has no branch on Type, so Raise is written after it whatever Type holds.
    /// </summary>
    public long Raise;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Type);
        w.Write(Raise);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Type);
        r.Read(out Raise);
    }

    public override short MessageId
    {
        get
        {
            return 2568;
        }
    }
}

/// <summary>
/// 牌桌信息 （广播
/// </summary>
public class F2CUpdatePotTurnInfosMessage : XDatagramMessage
{
    /// <summary>
    /// Empty by default so an unfilled message still writes a valid empty list; Deserialize
    /// replaces it through its out argument.
    /// </summary>
    public System.Collections.Generic.List<TxPotInfo> PotInfos = new System.Collections.Generic.List<TxPotInfo>();

    public override void Serialize(XDatagramWriter w)
    {
        w.Write<TxPotInfo>(PotInfos);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read<TxPotInfo>(out PotInfos);
    }

    public override short MessageId
    {
        get
        {
            return 2570;
        }
    }
}

/// <summary>
/// 牌局结果(广播
/// </summary>
public class F2CSendGameResultMessage : XDatagramMessage
{
    /// <summary>
    /// Two lists come before the scalar Exp, so Deserialize must read both lists completely before
    /// it reads Exp.
    /// </summary>
    public System.Collections.Generic.List<PotDistributionResult> DistributionResults = new System.Collections.Generic.List<PotDistributionResult>();
    public System.Collections.Generic.List<ParticipatorInfo> ParticipatorInfos = new System.Collections.Generic.List<ParticipatorInfo>();
    public long Exp;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write<PotDistributionResult>(DistributionResults);
        w.Write<ParticipatorInfo>(ParticipatorInfos);
        w.Write(Exp);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read<PotDistributionResult>(out DistributionResults);
        r.Read<ParticipatorInfo>(out ParticipatorInfos);
        r.Read(out Exp);
    }

    public override short MessageId
    {
        get
        {
            return 2571;
        }
    }
}

/// <summary>
/// 东山再起排名及奖励发送给客户端
/// </summary>
public class G2CSendKnockOutRankMessage : XDatagramMessage
{
    public int KnockOutRank;
    /// <summary>
    /// IsTie is declared as an int and uses the int overloads, not a bool.
    /// </summary>
    public int IsTie;
    public long Awards;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(KnockOutRank);
        w.Write(IsTie);
        w.Write(Awards);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out KnockOutRank);
        r.Read(out IsTie);
        r.Read(out Awards);
    }

    public override short MessageId
    {
        get
        {
            return 2573;
        }
    }
}

/// <summary>
/// 盲注信息更新
/// </summary>
public class F2CUpdateBigBlindMessage : XDatagramMessage
{
    /// <summary>
    /// A long followed by an int; Serialize and Deserialize both handle NowBigBlind first, then
    /// WaitSecToChange.
    /// </summary>
    public long NowBigBlind;
    public int WaitSecToChange;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(NowBigBlind);
        w.Write(WaitSecToChange);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out NowBigBlind);
        r.Read(out WaitSecToChange);
    }

    public override short MessageId
    {
        get
        {
            return 2574;
        }
    }
}

/// <summary>
/// 告知客户端牌桌剩余座位数
/// </summary>
public class F2CSendRemainSeatSizeMessage : XDatagramMessage
{
    public int RemainSeatSize;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(RemainSeatSize);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out RemainSeatSize);
    }

    public override short MessageId
    {
        get
        {
            return 2577;
        }
    }
}

/// <summary>
/// 赛程排名及奖励发送给客户端
/// </summary>
public class G2CSendchampionRankMessage : XDatagramMessage
{
    /// <summary>
    /// Four ints, then three longs, written and read strictly in declaration order.
    /// </summary>
    public int TableStage;
    public int TurnNo;
    public int ChampionRank;
    public int IsTie;
    public long ChipAwards;
    public long GoldenAwards;
    public long GoldenNum;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(TableStage);
        w.Write(TurnNo);
        w.Write(ChampionRank);
        w.Write(IsTie);
        w.Write(ChipAwards);
        w.Write(GoldenAwards);
        w.Write(GoldenNum);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out TableStage);
        r.Read(out TurnNo);
        r.Read(out ChampionRank);
        r.Read(out IsTie);
        r.Read(out ChipAwards);
        r.Read(out GoldenAwards);
        r.Read(out GoldenNum);
    }

    public override short MessageId
    {
        get
        {
            return 2578;
        }
    }
}

/// <summary>
/// 购买二轮赛门票
/// </summary>
public class C2GBuySecondTurnTicketMessage : XDatagramMessage
{
    /// <summary>
    /// Body is a single int Stage.
    /// </summary>
    public int Stage;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Stage);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Stage);
    }

    public override short MessageId
    {
        get
        {
            return 2579;
        }
    }
}

/// <summary>
/// 弹出筹码被系统替换提示框
/// </summary>
public class F2CNoticeNotEnoughChipsMessage : XDatagramMessage
{
    /// <summary>
    /// Same body layout as C2GBuySecondTurnTicketMessage, one int Stage; only the MessageId
    /// differs.
    /// </summary>
    public int Stage;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Stage);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Stage);
    }

    public override short MessageId
    {
        get
        {
            return 2580;
        }
    }
}

/// <summary>
/// 兑换筹码
/// </summary>
public class C2FExchangeChipsMessage : XDatagramMessage
{
    /// <summary>
    /// ChipsNum (long) is written before IsAuto (int). Swapping the two lines on only one side
    /// would change how the body is read.
    /// </summary>
    public long ChipsNum;
    public int IsAuto;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(ChipsNum);
        w.Write(IsAuto);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out ChipsNum);
        r.Read(out IsAuto);
    }

    public override short MessageId
    {
        get
        {
            return 2581;
        }
    }
}

/// <summary>
/// 兑换筹码结果发送给客户端
/// </summary>
public class F2CExchangeChipsResultToClientMessage : XDatagramMessage
{
    /// <summary>
    /// No fields. Serialize writes nothing and Deserialize reads nothing, so the message is
    /// identified only by its MessageId.
    /// </summary>
    public override void Serialize(XDatagramWriter w)
    {
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override short MessageId
    {
        get
        {
            return 2584;
        }
    }
}

/// <summary>
/// 发送疾跑请求
/// </summary>
public class C2FDashMessage : XDatagramMessage
{
    /// <summary>
    /// No fields, so both methods are empty.
    /// </summary>
    public override void Serialize(XDatagramWriter w)
    {
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override short MessageId
    {
        get
        {
            return 2585;
        }
    }
}

/// <summary>
/// 疾跑执行成功
/// </summary>
public class F2CDashSuccessMessage : XDatagramMessage
{
    /// <summary>
    /// No fields, so both methods are empty.
    /// </summary>
    public override void Serialize(XDatagramWriter w)
    {
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override short MessageId
    {
        get
        {
            return 2586;
        }
    }
}

/// <summary>
/// 桌子进度变更通知
/// </summary>
public class F2CTxUpdateTableProgressMessage : XDatagramMessage
{
    /// <summary>
    /// The single int State is the whole body.
    /// </summary>
    public int State;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(State);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out State);
    }

    public override short MessageId
    {
        get
        {
            return 2587;
        }
    }
}

/// <summary>
/// 切换操作转身
/// </summary>
public class F2CTxSendTurnChangeMessage : XDatagramMessage
{
    /// <summary>
    /// Two ints, SeatNo then RemainTime.
    /// </summary>
    public int SeatNo;
    public int RemainTime;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(SeatNo);
        w.Write(RemainTime);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out SeatNo);
        r.Read(out RemainTime);
    }

    public override short MessageId
    {
        get
        {
            return 2589;
        }
    }
}

/// <summary>
/// 通知客户端玩家筹码改变
/// </summary>
public class F2CTxNotifyChipChangeMessage : XDatagramMessage
{
    /// <summary>
    /// ChipInfo goes through the generic writer for TxPlayerChipInfo before Operate is written as
    /// an int.
    /// </summary>
    public TxPlayerChipInfo ChipInfo;
    public int Operate;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write<TxPlayerChipInfo>(ChipInfo);
        w.Write(Operate);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read<TxPlayerChipInfo>(out ChipInfo);
        r.Read(out Operate);
    }

    public override short MessageId
    {
        get
        {
            return 2590;
        }
    }
}

/// <summary>
/// 通知客户端玩家手牌
/// </summary>
public class F2CTxSendPokerInfosMessage : XDatagramMessage
{
    /// <summary>
    /// Starts empty so a message sent without cards still carries a non-null list.
    /// </summary>
    public System.Collections.Generic.List<TxPokerInfo> PokerInfos = new System.Collections.Generic.List<TxPokerInfo>();

    public override void Serialize(XDatagramWriter w)
    {
        w.Write<TxPokerInfo>(PokerInfos);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read<TxPokerInfo>(out PokerInfos);
    }

    public override short MessageId
    {
        get
        {
            return 2591;
        }
    }
}

/// <summary>
/// 游戏开始(无法操作
/// </summary>
public class F2CNoticeGameStartMessage : XDatagramMessage
{
    /// <summary>
    /// One int, BankerIndex.
    /// </summary>
    public int BankerIndex;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(BankerIndex);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out BankerIndex);
    }

    public override short MessageId
    {
        get
        {
            return 2592;
        }
    }
}

/// <summary>
/// 游戏结束
/// </summary>
public class F2CNoticeGameEndMessage : XDatagramMessage
{
    /// <summary>
    /// No fields; both methods are empty.
    /// </summary>
    public override void Serialize(XDatagramWriter w)
    {
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override short MessageId
    {
        get
        {
            return 2593;
        }
    }
}

/// <summary>
/// 请求打赏荷官
/// </summary>
public class C2FReqRewardDealerMessage : XDatagramMessage
{
    /// <summary>
    /// No fields; both methods are empty.
    /// </summary>
    public override void Serialize(XDatagramWriter w)
    {
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override short MessageId
    {
        get
        {
            return 2594;
        }
    }
}

/// <summary>
/// 打赏荷官结果
/// </summary>
public class F2CSendRewardDealerResultMessage : XDatagramMessage
{
    /// <summary>
    /// SeatNo (int) is written before RewardNum (long).
    /// </summary>
    public int SeatNo;
    public long RewardNum;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(SeatNo);
        w.Write(RewardNum);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out SeatNo);
        r.Read(out RewardNum);
    }

    public override short MessageId
    {
        get
        {
            return 2597;
        }
    }
}

/// <summary>
/// 请求改变亮牌
/// </summary>
public class C2FReqChangeShowCardAfterFoldMessage : XDatagramMessage
{
    /// <summary>
    /// One long. The result message F2CSendChangeShowCardResultMessage has the same one-long layout
    /// under a different MessageId.
    /// </summary>
    public long ShowHandCards;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(ShowHandCards);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out ShowHandCards);
    }

    public override short MessageId
    {
        get
        {
            return 2599;
        }
    }
}

/// <summary>
/// 返回改变亮牌的结果
/// </summary>
public class F2CSendChangeShowCardResultMessage : XDatagramMessage
{
    public long ShowHandCards;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(ShowHandCards);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out ShowHandCards);
    }

    public override short MessageId
    {
        get
        {
            return 2600;
        }
    }
}

/// <summary>
/// 通知客户端更新玩家的状态
/// </summary>
public class F2CUpdatePlayerStateMessage : XDatagramMessage
{
    /// <summary>
    /// PlayerId (long) is written before CurState (int); Deserialize reads them in that order.
    /// </summary>
    public long PlayerId;
    public int CurState;

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(PlayerId);
        w.Write(CurState);
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out PlayerId);
        r.Read(out CurState);
    }

    public override short MessageId
    {
        get
        {
            return 2601;
        }
    }
}
