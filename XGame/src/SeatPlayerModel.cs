/*
 * Models one table seat as a set of UniRx reactive properties. Server beans come in through the
 * Update overloads, and ClearPlayerInfo resets the seat when it empties. HasPlayer, IsTurning,
 * CanOperate, IsMainPlayer and ShowEyes are derived in the constructor and follow every write to
 * their sources. The constructor also runs a per-frame countdown on OperateTimer and copies the
 * main player's state into GameApp.MainPlayer.
 */
using System;
using UniRx;
using UnityEngine;

public class SeatPlayerModel
{
    public static float TurnInterval = 10f;

    public SeatPlayerModel(TableModel table)
    {
        // Assigned first because the ShowEyes pipeline below subscribes to Table.Progress, which
        // needs Table to be set.
        this.Table = table;
        this.SeatNo = new ReactiveProperty<int>();
        this.SeatIndex = new ReactiveProperty<int>();
        this.PlayerId = new ReactiveProperty<long>();
        this.PlayerName = new ReactiveProperty<string>();
        this.PlayerIcon = new ReactiveProperty<string>();
        this.PlayerLevel = new ReactiveProperty<int>();
        this.PlayerState = new ReactiveProperty<PlayerState>();
        this.GiftId = new ReactiveProperty<int>();
        this.ChipSum = new ReactiveProperty<long>();
        this.ChipBet = new ReactiveProperty<long>();
        this.Operate = new ReactiveProperty<TexasPokerOperation>();
        this.Cards = new ReactiveProperty<long>();
        this.PokerState = new ReactiveProperty<int>();
        this.HasWatch = new ReactiveProperty<bool>();
        this.ShowWin = new ReactiveProperty<bool>();
        this.VipLv = new ReactiveProperty<int>();
        this.OperateTimer = new ReactiveProperty<float>();
        this.NetWinChip = new ReactiveProperty<long>();
        this.GrossChipAfterTax = new ReactiveProperty<long>();

        // A PlayerId of 0 marks an empty seat, so the 0 written by ClearPlayerInfo turns HasPlayer
        // false.
        this.HasPlayer = PlayerId.Select(x => x != 0).ToReactiveProperty();
        this.IsTurning = OperateTimer.Select(x => x > 0).ToReactiveProperty();
        // Merge passes on whichever source emitted last. A fold, an all-in or a nonzero PokerState
        // makes CanOperate false. The next false from either source makes it true again, for
        // example another operation while PokerState stays nonzero.
        this.CanOperate = Operate.Select(x => x == TexasPokerOperation.Fold || x == TexasPokerOperation.AllIn)
            .Merge(PokerState.Select(x => x != 0)).Select(x => !x).ToReactiveProperty();
        this.PokerCombin = new ReactiveProperty<TextasPokerCombination>();
        this.EyesState = new ReactiveCollection<sbyte>(new sbyte[] { 0, 0 });
        // GameApp.MainPlayer.ID is read only when PlayerId changes, so a later change to the main
        // player's ID alone does not update this.
        this.IsMainPlayer = PlayerId.Select(x => x == GameApp.MainPlayer.ID).ToReactiveProperty();
        // True only on the main player's seat after a fold. A table progress of WAIT_FOR_START
        // pushes false until Operate emits again. IsMainPlayer is read when a value arrives; this
        // pipeline does not subscribe to it.
        this.ShowEyes = Operate.Select(x => x == TexasPokerOperation.Fold)
                          .Merge(Table.Progress.Where(x => x == TexasPokerTableProgress.WAIT_FOR_START).Select(_ => false))
                          .Select(x => x && IsMainPlayer.Value).ToReactiveProperty();
        
        // The value is copied only while IsMainPlayer is true at the moment PlayerState changes.
        PlayerState.Where(_ => IsMainPlayer.Value).Subscribe(x => GameApp.MainPlayer.State = x);
        // Counts down once per frame by the frame's delta. For example, 10 at 0.02 s per frame
        // becomes 9.98 on the next frame. Each write emits again, which keeps the loop running
        // while the value exceeds the delta; a last remainder below the delta ends it at 0.
        OperateTimer.SampleFrame(1).Subscribe(x => {
            if (UnityEngine.Time.deltaTime < x)
                OperateTimer.Value = x - UnityEngine.Time.deltaTime;
            else if (x > 0)
                OperateTimer.Value = 0;
        });
    }

    public IReactiveProperty<int> SeatNo { get; private set; }
    public IReactiveProperty<bool> HasPlayer { get; private set; }
    public IReactiveProperty<long> PlayerId { get; private set; }
    public IReactiveProperty<string> PlayerName { get; private set; }
    public IReactiveProperty<string> PlayerIcon { get; private set; }
    public IReactiveProperty<int> PlayerLevel { get; private set; }
    public IReactiveProperty<PlayerState> PlayerState { get; private set; }
    public IReactiveProperty<int> GiftId { get; private set; }
    public IReactiveProperty<long> ChipSum { get; private set; }
    public IReactiveProperty<long> ChipBet { get; private set; }
    public IReactiveProperty<TexasPokerOperation> Operate { get; private set; }
    public IReactiveProperty<long> Cards { get; private set; }
    public IReactiveProperty<int> PokerState { get; private set; }
    public IReactiveProperty<bool> HasWatch { get; private set; }
    public IReactiveProperty<int> VipLv { get; private set; }
    public IReactiveProperty<TextasPokerCombination> PokerCombin { get; private set; }
    public IReactiveProperty<float> OperateTimer { get; private set; }
    public IReactiveProperty<bool> IsTurning { get; private set; }
    public IReactiveProperty<bool> CanOperate { get; private set; }
    public IReactiveProperty<int> SeatIndex { get; private set; }

    public IReactiveProperty<bool> ShowWin { get; private set; }
    public IReactiveProperty<long> NetWinChip { get; private set; }
    public IReactiveProperty<long> GrossChipAfterTax { get; private set; }
    public IReactiveProperty<bool> ShowEyes { get; private set; }
    public ReactiveCollection<sbyte> EyesState { get; private set; }

    public IReactiveProperty<bool> IsMainPlayer { get; private set; }

    public TableModel Table { get; private set; }

    /// <summary>
    /// Applies a full seat snapshot. ChipLast goes to ChipBet, HasWatch is true only for the value
    /// 1, and AfkRemainTime is not copied.
    /// </summary>
    internal void Update(SeatInfo info)
    {
        this.SeatNo.Value = info.SeatNo;
        this.PlayerName.Value = info.PlayerName;
        this.PlayerLevel.Value = info.PlayerLevel;
        this.PlayerIcon.Value = info.PlayerIcon;
        this.VipLv.Value = info.VipLevel;
        this.PlayerState.Value = (PlayerState)info.PlayerState;
        this.GiftId.Value = info.GiftId;
        this.Operate.Value = (TexasPokerOperation)info.Operate;
        this.ChipBet.Value = info.ChipLast;
        this.ChipSum.Value = info.ChipSum;
        this.HasWatch.Value = info.HasWatch == 1;
        // PlayerId is written last, so HasPlayer and IsMainPlayer subscribers see the other fields
        // already updated. The PlayerState sync in the constructor still checks IsMainPlayer as it
        // stood before this call.
        this.PlayerId.Value = info.PlayerId;
    }

    /// <summary>
    /// The bean's SeatNo is not read, so the caller chooses the seat. ChipTotal goes to ChipSum.
    /// </summary>
    internal void Update(TxPlayerChipInfo info)
    {
        this.ChipBet.Value = info.ChipBet;
        this.ChipSum.Value = info.ChipTotal;
    }

    /// <summary>
    /// As with chips, the bean's SeatNo is ignored. A nonzero PokerState turns CanOperate false.
    /// </summary>
    internal void Update(TxPokerInfo info)
    {
        this.Cards.Value = info.Cards;
        this.PokerState.Value = info.PokerState;
    }

    /// <summary>
    /// Empties the seat: PlayerId 0 turns HasPlayer false and an OperateTimer of 0 ends the
    /// countdown. ChipBet keeps its value unless clearBet is true. ShowWin, NetWinChip,
    /// GrossChipAfterTax, PokerCombin, SeatNo, SeatIndex and EyesState are not touched.
    /// </summary>
    internal void ClearPlayerInfo(bool clearBet)
    {
        PlayerId.Value = 0;
        PlayerName.Value = string.Empty;
        PlayerLevel.Value = 0;
        VipLv.Value = 0;
        PlayerIcon.Value = string.Empty;
        PlayerState.Value = global::PlayerState.None;
        GiftId.Value = 0;
        ChipSum.Value = 0;
        Operate.Value = TexasPokerOperation.None;
        Cards.Value = 0;
        PokerState.Value = 0;
        HasWatch.Value = false;
        this.OperateTimer.Value = 0;
        if (clearBet) ChipBet.Value = 0;
    }

    /// <summary>
    /// Refreshes identity fields only and leaves chips, state, operation and cards alone. PlayerId
    /// is written first here, so HasPlayer and IsMainPlayer subscribers run before the name and
    /// icon change.
    /// </summary>
    internal void Update(BriefSeatInfo briefSeatInfo)
    {
        this.PlayerId.Value = briefSeatInfo.PlayerId;
        this.PlayerName.Value = briefSeatInfo.PlayerName;
        this.PlayerIcon.Value = briefSeatInfo.PlayerIcon;
        this.PlayerLevel.Value = briefSeatInfo.PlayerLevel;
        this.VipLv.Value = briefSeatInfo.VipLevel;
        this.HasWatch.Value = briefSeatInfo.HasWatch == 1;
    }
}
