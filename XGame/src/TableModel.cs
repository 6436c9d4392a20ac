/*
 * Holds the reactive state of one poker table: seats keyed by seat number, one pot slot per seat,
 * progress, blinds and the local player's seat. The constructor wires derived streams:
 * IsBettingRound follows Progress, and SeatOffset follows non-negative MySeatNo to re-index seats
 * so the local seat sits at index 0. Per-hand seat state resets on WAIT_FOR_START and when betting
 * ends. Init must be called once to set Size and create the seats and PrizePool before seat or pot
 * methods are used. Dispose completes the send-poker stream and disposes the seat dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

/// <summary>
///德州扑克桌子模型
/// </summary>
public class TableModel : IDisposable
{
    #region 属性

    /// <summary>
    /// Created lazily by ObserverSendPoker and nulled on dispose, so publishing before anyone
    /// observes or after disposal does nothing.
    /// </summary>
    [NonSerialized]
    private Subject<SendPokerEvent> sendPoker;

    /// <summary>
    /// Set once by Dispose(bool); it makes later disposes no-ops and makes ObserverSendPoker return
    /// an empty stream.
    /// </summary>
    private bool disposedValue;

    /// <summary>
    /// 扑克游戏模型
    /// </summary>
    public IReactiveProperty<TexasPokerModel> Model { get; private set; }

    /// <summary>
    /// 桌子的容量大小
    /// </summary>
    public IReactiveProperty<TexasPokerTableCapacity> Size { get; private set; }

    /// <summary>
    /// 当前游戏的进行阶段
    /// </summary>
    public IReactiveProperty<TexasPokerTableProgress> Progress { get; private set; }

    /// <summary>
    /// 等级
    /// </summary>
    public IReactiveProperty<int> Level { get; private set; }

    /// <summary>
    /// 局数
    /// </summary>
    public IReactiveProperty<int> Turn { get; private set; }

    /// <summary>
    /// 局时
    /// </summary>
    public IReactiveProperty<int> TurnInterval { get; private set; }

    /// <summary>
    /// 底池大小
    /// </summary>
    public IReactiveProperty<long> BigBlinds { get; private set; }

    /// <summary>
    /// 桌子上所有人的信息
    /// </summary>
    public ReactiveDictionary<int, SeatPlayerModel> SeatInfoDatas { get; private set; }

    /// <summary>
    /// 盲注的升级时间
    /// </summary>
    public IReactiveProperty<int> RiseBlindTime { get; private set; }

    /// <summary>
    /// 自己的座位号
    /// </summary>
    public IReactiveProperty<int> MySeatNo { get; private set; }

    /// <summary>
    /// 庄家的座位号
    /// </summary>
    public IReactiveProperty<int> BankerIndex { get; private set; }

    /// <summary>
    /// 有效的押注回合
    /// </summary>
    public IReactiveProperty<bool> IsBettingRound { get; private set; }

    /// <summary>
    /// 座位叠加量
    /// </summary>
    public IReactiveProperty<int> SeatOffset { get; private set; }

    /// <summary>
    /// 玩家轮次是否改变
    /// </summary>
    public IReactiveProperty<bool> PlayerTurnChange { get; private set; }

    /// <summary>
    /// 奖池
    /// </summary>
    public ReactiveCollection<long> PrizePool { get; private set; }

    /// <summary>
    /// 牌桌的牌
    /// </summary>
    public IReactiveProperty<long> BoardCard { get; private set; }

    /// <summary>
    /// 练习赛的进程
    /// </summary>
    public IReactiveProperty<int> TrainingProgress { get; private set; }

    /// <summary>
    /// 有效玩家的人数
    /// </summary>
    public IReactiveProperty<int> ValidPlayerNum { get; private set; }

    #endregion 属性

    public TableModel()
    {
        this.Model = new ReactiveProperty<TexasPokerModel>();
        this.Size = new ReactiveProperty<TexasPokerTableCapacity>();
        this.Progress = new ReactiveProperty<TexasPokerTableProgress>();
        this.Level = new ReactiveProperty<int>();
        this.Turn = new ReactiveProperty<int>();
        this.TurnInterval = new ReactiveProperty<int>();
        this.BigBlinds = new ReactiveProperty<long>();
        this.SeatInfoDatas = new ReactiveDictionary<int, SeatPlayerModel>();
        this.RiseBlindTime = new ReactiveProperty<int>();
        // -1 means the local player has no seat; SeatOffset ignores it.
        this.MySeatNo = new ReactiveProperty<int>(-1);
        this.BankerIndex = new ReactiveProperty<int>();
        this.PlayerTurnChange = new ReactiveProperty<bool>();
        this.BoardCard = new ReactiveProperty<long>();
        this.TrainingProgress = new ReactiveProperty<int>();
        this.ValidPlayerNum = new ReactiveProperty<int>();

        // True in the four betting stages, false for every other progress value.
        this.IsBettingRound = this.Progress.Select(x =>
            x == TexasPokerTableProgress.BETTING_ROUND_FLOP_ROUND
            || x == TexasPokerTableProgress.BETTING_ROUND_PRE_FLOP
            || x == TexasPokerTableProgress.BETTING_ROUND_RIVER_ROUND
            || x == TexasPokerTableProgress.BETTING_ROUND_TURN_ROUND).ToReactiveProperty();

        // Negative seat numbers are filtered out, so after the local player leaves, the offset
        // keeps its last value and seats are not re-indexed; before any seat it reads 0.
        this.SeatOffset = this.MySeatNo.Where(x => x >= 0).ToReactiveProperty();
        this.SeatOffset.Subscribe(x =>
        {
            var size = (int)this.Size.Value;
            foreach (var item in this.SeatInfoDatas)
            {
                // Rotates seats so the local seat gets index 0: with 6 seats and own seat 4, seat
                // 1 gives Repeat(-3, 6) = 3 and seat 4 gives 0.
                var index = item.Value.SeatNo.Value - x;
                item.Value.SeatIndex.Value = Mathf.RoundToInt(Mathf.Repeat(index, size));
            }
        });

        //等待开始时重置座位状态
        this.Progress.Where(x => x == TexasPokerTableProgress.WAIT_FOR_START).Subscribe(x =>
        {
            foreach (var item in this.SeatInfoDatas)
            {
                // Clears per-hand display state only; occupancy and ChipBet are left untouched.
                item.Value.Operate.Value = TexasPokerOperation.None;
                item.Value.PokerCombin.Value = TextasPokerCombination.NONE;
                item.Value.Cards.Value = 0;
                item.Value.PokerState.Value = 0;
            }
        });

        //押注回合结束时清理操作，保留弃牌和全押
        this.IsBettingRound.Where(x => !x).Subscribe(_ =>
        {
            foreach (var item in this.SeatInfoDatas)
            {
                if (item.Value.Operate.Value != TexasPokerOperation.Fold && item.Value.Operate.Value != TexasPokerOperation.AllIn)
                {
                    item.Value.Operate.Value = TexasPokerOperation.None;
                }
            }
        });
    }

    /// <summary>
    /// 桌上的最大押注金额
    /// </summary>
    public long MaxBetInTable
    {
        get
        {
            // Zero when there are no seats or nobody has bet.
            long max = 0;
            foreach (var item in this.SeatInfoDatas)
            {
                max = Math.Max(item.Value.ChipBet.Value, max);
            }

            return max;
        }
    }

    /// <summary>
    /// 存储跟注目标
    /// </summary>
    public long CallTarget
    {
        get
        {
            // Zero when nobody has bet, otherwise at least the big blind: max 50 with blind 100
            // gives 100, max 300 gives 300.
            var max = this.MaxBetInTable;
            if (max == 0)
            {
                return max;
            }

            return Math.Max(this.MaxBetInTable, this.BigBlinds.Value);
        }
    }

    /// <summary>
    /// 加注下注目标
    /// </summary>
    public long BetTarget
    {
        get
        {
            // Unlike CallTarget, never falls below the big blind even with no bets: max 0 with
            // blind 100 gives 100.
            return Math.Max(this.MaxBetInTable, this.BigBlinds.Value);
        }
    }

    /// <summary>
    /// 已经押注的所有筹码
    /// </summary>
    public long TotalBetChip
    {
        get
        {
            long total = 0;
            foreach (var item in this.SeatInfoDatas)
            {
                // Sums only the bets still on seats, not chips already moved into PrizePool.
                total += item.Value.ChipBet.Value;
            }

            return total;
        }
    }

    /// <summary>
    /// 押注在奖池里面的所有筹码
    /// </summary>
    public long TotalPrizePoolChip
    {
        get
        {
            long total = 0;
            for (int i = 0; i < this.PrizePool.Count; i++)
            {
                total += this.PrizePool[i];
            }

            return total;
        }
    }

    #region Functions

    public void Init(TexasPokerModel type, int level, int turn, int turnInterval)
    {
        this.Model.Value = type;
        this.Level.Value = level;
        this.Turn.Value = turn;
        this.TurnInterval.Value = turnInterval;

        //设置静态属性
        SeatPlayerModel.TurnInterval = turnInterval;

        this.Size.Value = TexasUtility.GetTexasPlayerNumber(type, level);
        // ReactiveProperty pushes its current value on subscribe, so PrizePool is created at once
        // with one zeroed slot per seat and rebuilt empty whenever Size changes.
        this.Size.Subscribe(x =>
        {
            this.PrizePool = new ReactiveCollection<long>(new long[(int)x]);
        });

        // Seats are keyed 0..size-1, with SeatIndex equal to SeatNo until an offset is known; Add
        // throws on an existing key, so Init runs once per model.
        for (int i = 0; i < (int)this.Size.Value; i++)
        {
            var seat = new SeatPlayerModel(this);
            seat.SeatNo.Value = i;
            seat.SeatIndex.Value = i;
            this.SeatInfoDatas.Add(i, seat);
        }
    }

    public bool TryGetSeatInfoData(int seatNo, out SeatPlayerModel data)
    {
        return this.SeatInfoDatas.TryGetValue(seatNo, out data);
    }

    public SeatPlayerModel UpdateSeatInfo(SeatInfo info)
    {
        // An unknown seat number is logged and returns null, so callers must handle null.
        if (!this.SeatInfoDatas.TryGetValue(info.SeatNo, out var seat))
        {
            XDebug.LogError("Seat is null but you wanna update it! seat no:" + info.SeatNo);
            return null;
        }

        seat.Update(info);
        // Counts the seats with a player, so a repeat update for an occupied seat counts once.
        this.ValidPlayerNum.Value = this.SeatInfoDatas.Count(x => x.Value.HasPlayer.Value);
        // Recomputed here because the SeatOffset subscription re-indexes only when the offset
        // changes, not when a seat is updated.
        seat.SeatIndex.Value = Mathf.RoundToInt(Mathf.Repeat(info.SeatNo - this.SeatOffset.Value, (int)this.Size.Value));

        // Writes the same object back so ReactiveDictionary observers receive a replace notice for
        // this seat.
        this.SeatInfoDatas[info.SeatNo] = seat;
        if (info.PlayerId == GameApp.MainPlayer.ID)
        {
            // Setting MySeatNo drives SeatOffset, which re-indexes every seat around the local
            // player.
            this.MySeatNo.Value = info.SeatNo;
        }

        return seat;
    }

    public void ClearSeatInfo(int seatNo, bool clearBet)
    {
        if (!this.SeatInfoDatas.TryGetValue(seatNo, out var seat))
        {
            XDebug.LogError("Seat is null but you wanna clear it! seat no:" + seatNo);
            return;
        }

        // Decrements only for an occupied seat, checked before ClearPlayerInfo empties it.
        if (seat.HasPlayer.Value)
        {
            this.ValidPlayerNum.Value--;
        }

        seat.ClearPlayerInfo(clearBet);

        if (this.MySeatNo.Value == seatNo)
        {
            // Back to -1 (no seat); SeatOffset keeps its last value, so the other seats keep their
            // indices.
            this.MySeatNo.Value = -1;
        }
    }

    /// <summary>
    /// 给奖池添加筹码
    /// </summary>
    public void AddTotalPrize(List<TxPotInfo> infos)
    {
        for (int i = 0; i < infos.Count; i++)
        {
            // PotId indexes PrizePool directly, so it must be below the seat count that sized the
            // pool; sums add onto earlier values.
            this.PrizePool[infos[i].PotId] += infos[i].ChipSum;
        }
    }

    /// <summary>
    /// 减少奖池的筹码
    /// </summary>
    public void MinusTotalPrize(int potId, long chip)
    {
        this.PrizePool[potId] -= chip;
    }

    /// <summary>
    /// 清理奖池
    /// </summary>
    public void ClearPrizePool()
    {
        // Zeroes each pot but keeps the number of slots.
        for (int i = 0; i < this.PrizePool.Count; i++)
        {
            this.PrizePool[i] = 0;
        }
    }

    public void ClearAllSeatInfo(bool clearBet)
    {
        // Unlike ClearSeatInfo, this leaves ValidPlayerNum and MySeatNo unchanged.
        foreach (var item in this.SeatInfoDatas)
        {
            item.Value.ClearPlayerInfo(clearBet);
        }
    }

    public void ClearAllChipBet()
    {
        foreach (var item in this.SeatInfoDatas)
        {
            // Afterwards MaxBetInTable, CallTarget and TotalBetChip read 0, while BetTarget falls
            // back to the big blind.
            item.Value.ChipBet.Value = 0;
        }
    }

    public void UpdateBriefSeatInfo(int seatNo, BriefSeatInfo briefSeatInfo)
    {
        // An unknown seat number is ignored silently, whereas UpdateSeatInfo logs it.
        if (this.SeatInfoDatas.TryGetValue(seatNo, out var seat))
        {
            seat.Update(briefSeatInfo);
        }
    }

    public void PublishSendPokerEvent(TxPokerInfo poker, float delay)
    {
        // Does nothing until ObserverSendPoker has created the subject, and after disposal.
        this.sendPoker?.OnNext(new SendPokerEvent(poker, delay));
    }

    public IObservable<SendPokerEvent> ObserverSendPoker()
    {
        // Every caller shares one lazily created subject; after disposal it returns an empty
        // stream that completes at once.
        return this.disposedValue
            ? Observable.Empty<SendPokerEvent>()
            : this.sendPoker ?? (this.sendPoker = new Subject<SendPokerEvent>());
    }

    #endregion Functions

    private void DisposeSubject<TSubject>(ref Subject<TSubject> subject)
    {
        if (subject != null)
        {
            // The finally block disposes and nulls the subject even if an observer throws in
            // OnCompleted; ref lets the null reach the caller's field.
            try
            {
                subject.OnCompleted();
            }
            finally
            {
                subject.Dispose();
                subject = null;
            }
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        // Guarded so repeated Dispose calls do nothing; managed members are released only when
        // disposing is true.
        if (!this.disposedValue)
        {
            if (disposing)
            {
                this.DisposeSubject(ref this.sendPoker);
                this.SeatInfoDatas.Dispose();
            }

            this.disposedValue = true;
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
    }
}
