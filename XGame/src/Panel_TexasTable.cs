/*
 * Runs the Texas hold'em table screen. It turns server notifications into updates of one shared
 * TableModel, and reactive subscriptions on that model redraw the board, the seats, the
 * hand-combination display and the action buttons. Awake creates the child widgets, and Start
 * wires the button listeners. SetModel creates the seat widget through its Size subscription and
 * binds the model, so any method that touches mWidget_TexasSeatPos needs SetModel to have run
 * first. When it is the local player's turn, an action button sends its operation at once.
 * Otherwise the button toggles a preset, which UpdateOperateBtnsOnTurn replays when the turn
 * arrives if it is still valid.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Text;
using DG.Tweening;
using Newtonsoft.Json.Linq;
using UniRx;
using Newtonsoft.Json;


/// <summary>
/// Concrete table panel that fills the layout nodes inherited from Panel_TexasTableVw (BoardLayout,
/// SetPosNode, TipsButton and the others) with widgets and drives them from m_TableData.
/// </summary>
public class Panel_TexasTable : Panel_TexasTableVw
{
    /// <summary>
    /// The XUIPrefab attribute supplies these prefab references. Awake, SetModel and UpdateBigBlind
    /// instantiate them. Only one of the five-seat and nine-seat prefabs is live at a time, chosen
    /// by the table Size.
    /// </summary>
    [XUIPrefab("Widget_Texas5SeatPos")]
    public GameObject cWidget_Texas5SeatPos;
    [XUIPrefab("Widget_Texas9SeatPos")]
    public GameObject cWidget_Texas9SeatPos;
    [XUIPrefab("Widget_TexasOperation")]
    public GameObject cWidget_TexasOperation;
    [XUIPrefab("Widget_TexasChipPool")]
    public GameObject cWidget_TexasChipPool;
    [XUIPrefab("Widget_PokerCard")]
    public GameObject cWidget_PokerCard;
    [XUIPrefab("Widget_BackOperate")]
    public GameObject cWidget_BackOperate;
    [XUIPrefab("Widget_RechargeBtn")]
    public GameObject cWidget_RechargeBtn;
    [XUIPrefab("Widget_TigerBtn")]
    public GameObject cWidget_TigerBtn;
    [XUIPrefab("Widget_AddExp")]
    public GameObject cWidget_AddExp;
    [XUIPrefab("Widget_Chat")]
    public GameObject cWidget_Chat;
    [XUIPrefab("Widget_RiseBlinds")]
    public GameObject cWidget_RiseBlinds;
    [XUIPrefab("Widget_Combination")]
    public GameObject cWidget_Combination;
    [XUIPrefab("Widget_ActivityTableIconContent")]
    public GameObject cWidget_ActivityTableIconContent;

    /// <summary>
    /// Instances created from the prefabs above. mWidget_TexasSeatPos is replaced whenever the
    /// table size changes, and mWidget_RiseBlinds stays null until the first blind update that
    /// carries a non-negative wait time.
    /// </summary>
    private Widget_TexasSeatPos      mWidget_TexasSeatPos;
    private Widget_TexasOperation    mWidget_TexasOperation;
    private Widget_TexasChipPool     mWidget_TexasChipPool;
    private Widget_BackOperate		 mWidget_BackOperate;
    private Widget_RechargeBtn		 mWidget_RechargeBtn;
    private Widget_TigerBtn			 mWidget_TigerBtn;
    private Widget_AddExp			 mWidget_AddExp;
    private Widget_Chat			     mWidget_Chat;
    private Widget_RiseBlinds		 mWidget_RiseBlinds;
    private Widget_Combination       mWidget_Combination;
    private Widget_ActivityTableIconContent mWidget_ActivityTableIconContent;
    /// <summary>
    /// CallTarget captured when Call is preset. CheckPlayerPreSettingIsValid compares it with the
    /// current CallTarget, so a preset made at 200 is dropped if someone raises the target to 400
    /// before the turn arrives.
    /// </summary>
    private long                     mPreSetCallTarget;
    /// <summary>
    /// Seat number that marks a TxPokerInfo as community cards rather than a player's hand. Both
    /// the send-poker subscription and SendTableInfo route on it.
    /// </summary>
    private readonly int             BOARD_SEAT_NO = 127;
    /// <summary>
    /// Raise amount sent by OnClickRaise. It holds the slider's last value from OnRiseValueChange,
    /// or the whole stack when the stack cannot exceed the minimum raise.
    /// </summary>
    private long                     mChoseChip;
    /// <summary>
    /// Action the player chose while it was not their turn; None means no preset. It is cleared
    /// when progress changes and after it is replayed or found invalid.
    /// </summary>
    private TexasButton              mPreSetBtn = TexasButton.None;
    /// <summary>
    /// The five community card widgets created in Awake. ShowBoard fills them in the order the
    /// parsed cards come.
    /// </summary>
    private List<Widget_PokerCard>   mBoard  = new List<Widget_PokerCard>();
    private TableModel               m_TableData = new TableModel();
    /// <summary>
    /// Lazily parsed from a global config string the first time RandomDealerSpeech is read, then
    /// reused.
    /// </summary>
    private JArray m_dealerSpeeches = null;

    /// <summary>
    /// Reused buffer of comma-separated winner names for the result tip. It is cleared before and
    /// after each pot.
    /// </summary>
    private StringBuilder winnerNames = new StringBuilder();

    public Panel_TexasTable()
    {
        
    }

    public TableModel TableData
    {
        get
        {
            return m_TableData;
        }
    }

    /// <summary>
    /// Returns a random element of the dealer speech array as an int. RewardDealer uses it as a
    /// locale format id. Random.Range with int bounds excludes the upper bound, so the index runs
    /// from 0 to Count-1.
    /// </summary>
    private int RandomDealerSpeech
    {
        get
        {
            if (m_dealerSpeeches == null)
            {
                m_dealerSpeeches = JsonConvert.DeserializeObject<JArray>(D_Global.Find(GlobalConstValue.GlobalDealerSpeakConfigID).StringVal);
            }

            return (int)m_dealerSpeeches[UnityEngine.Random.Range(0, m_dealerSpeeches.Count)];
        }
    }

    protected override void Awake()
    {
        base.Awake();

        m_useTween = false;

        // Board slots start hidden; ShowBoard activates them as community cards arrive.
        for (int i = 0; i < 5; i++)
        {
            mBoard.Add(XTransform.AddChild(BoardLayout.gameObject, cWidget_PokerCard, true, true).GetComponent<Widget_PokerCard>());

            XTransform.ActiveGameobject(mBoard[i], false);
        }

        mWidget_TexasOperation = XTransform.AddChild(LowerCenterLayout.gameObject, cWidget_TexasOperation, false, false).GetComponent<Widget_TexasOperation>();

        mWidget_TexasChipPool = XTransform.AddChild(MiddleCenterLayout.gameObject, cWidget_TexasChipPool, false, false).GetComponent<Widget_TexasChipPool>();

        // Moving the chip pool to the first sibling makes it render behind the other
        // MiddleCenterLayout children, such as the exp widget added next.
        mWidget_TexasChipPool.transform.SetAsFirstSibling();

        mWidget_AddExp = XTransform.AddChild(MiddleCenterLayout.gameObject, cWidget_AddExp, false, false).GetComponent<Widget_AddExp>();

        XTransform.ActiveGameobject(mWidget_AddExp, false);

        mWidget_BackOperate = XTransform.AddChild(UpperLeftLayout.gameObject, cWidget_BackOperate, false, false).GetComponent<Widget_BackOperate>(); ;
        mWidget_RechargeBtn = XTransform.AddChild(UpperLeftLayout.gameObject, cWidget_RechargeBtn, false, false).GetComponent<Widget_RechargeBtn>();
        mWidget_Chat = XTransform.AddChild(LowerLeftLayout.gameObject, cWidget_Chat, false, false).GetComponent<Widget_Chat>();
        mWidget_Combination = XTransform.AddChild(LowerRightLayout.gameObject, cWidget_Combination, false, false).GetComponent<Widget_Combination>();
        mWidget_ActivityTableIconContent = XTransform.AddChild<Widget_ActivityTableIconContent>(UpperRightLayout.gameObject, cWidget_ActivityTableIconContent, true, true);

        // The win effect and the dash background stay hidden until a result or a table change
        // turns them on.
        XTransform.ActiveGameobject(Effect_Win, false);
        XTransform.ActiveGameobject(DushBG, false);
    }

    protected override void Start()
    {
        base.Start();

        // Every action button goes to a handler that sends the operation on the player's turn, or
        // otherwise toggles a preset. Raise is the exception and does nothing off turn.
        mWidget_TexasOperation.AddButtonsListener(TexasButton.Fold, OnClickFold);
        mWidget_TexasOperation.AddButtonsListener(TexasButton.Check, OnClickCheck);
        mWidget_TexasOperation.AddButtonsListener(TexasButton.FoldCheck, OnClickFoldCheck);
        mWidget_TexasOperation.AddButtonsListener(TexasButton.Call, OnClickCall);
        mWidget_TexasOperation.AddButtonsListener(TexasButton.CallAny, OnClickCallAny);
        mWidget_TexasOperation.AddButtonsListener(TexasButton.Raise, OnClickRaise);
        mWidget_TexasOperation.AddButtonsListener(TexasButton.AllIn, OnClickAllIn);

        mWidget_TexasOperation.OnRiseValueChange += OnRiseValueChange;

        mWidget_BackOperate.OnLeaveHandler += OnClickQuit;
        mWidget_BackOperate.OnStandUpHandler += OnClickStand;
        mWidget_BackOperate.OnAFKHandler += OnAFK;

        // A reward request is sent only when the player is seated (MySeatNo is not -1) and holds
        // at least one big blind of chips. Otherwise a tip is shown.
        TipsButton.OnClickAsObservable().Subscribe(_ =>
        {
            if (m_TableData.MySeatNo.Value == -1)
            {
                Panel_SystemNotice.ShowTopTips(XLocale.Lan(1366));
            }
            else if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < m_TableData.BigBlinds.Value)
            {
                Panel_SystemNotice.ShowTopTips(XLocale.Lan(1367));
            }
            else
            {
                GameApp.TexasPokerSystem.C2FReqRewardDealer();
            }
        }).AddTo(this);

        // A second subscription on the same button disables it for one second after every click,
        // so rapid clicks cannot send repeated reward requests. Both subscriptions fire on each
        // click.
        TipsButton.OnClickAsObservable().Subscribe(_ =>
        {
            XTransform.IsEnable(TipsButton, false);

            Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(x =>
            {
                XTransform.IsEnable(TipsButton, true);
            }).AddTo(this);

        }).AddTo(this);

        UpdateActivityIcon();
    }

    /// <summary>
    /// While the player is in a hand, leaving needs confirmation through a notice dialog; otherwise
    /// the leave request is sent immediately. OnClickStand follows the same pattern.
    /// </summary>
    void OnClickQuit()
    {
        if (GameApp.MainPlayer.State == PlayerState.Playing)
        {
            Panel_SystemNotice.ShowNotice(XLocale.Lan(1346), () =>
            {
                GameApp.RoomSystem.C2FLeaveTableToFight(false);
            }, null);
        }
        else
        {
            GameApp.RoomSystem.C2FLeaveTableToFight(false);
        }
    }

    void OnClickStand()
    {
        if (GameApp.MainPlayer.State == PlayerState.Playing)
        {
            Panel_SystemNotice.ShowNotice(XLocale.Lan(1346), () =>
            {
                GameApp.RoomSystem.C2FStandUpTableToFight();
            }, null);
        }
        else
        {
            GameApp.RoomSystem.C2FStandUpTableToFight();
        }
    }

    void OnAFK()
    {
        GameApp.RoomSystem.C2FAFKTableToFight();
    }

    /// <summary>
    /// No seat means no action. In Dush mode the fold button sends C2FDash regardless of turn, and
    /// SetModel relabels that button "Dush". Otherwise the click toggles a fold preset off turn, or
    /// sends Fold with amount 0 on turn.
    /// </summary>
    void OnClickFold()
    {
        SeatPlayerModel data;

        if (!m_TableData.TryGetSeatInfoData(m_TableData.MySeatNo.Value, out data))
        {
            return;
        }

        if (m_TableData.Model.Value == TexasPokerModel.Dush)
        {
            GameApp.TexasPokerSystem.C2FDash();
            return;
        }

        if (!data.IsTurning.Value)
        {
            ChangePreSettingBtnState(TexasButton.Fold);
        }
        else
        {
            // The raise slider is closed before any real operation is sent, so a half-chosen raise
            // is not left open.
            mWidget_TexasOperation.IsShowSlider = false;

            GameApp.TexasPokerSystem.C2FTXPokerOperation((int)TexasPokerOperation.Fold, 0);
        }
    }

    void OnClickCheck()
    {
        SeatPlayerModel data;

        if (!m_TableData.TryGetSeatInfoData(m_TableData.MySeatNo.Value, out data))
        {
            return;
        }

        if (!data.IsTurning.Value)
        {
            ChangePreSettingBtnState(TexasButton.Check);
        }
        else
        {
            mWidget_TexasOperation.IsShowSlider = false;

            GameApp.TexasPokerSystem.C2FTXPokerOperation((int)TexasPokerOperation.Check, 0);
        }
    }

    void OnClickFoldCheck()
    {
        SeatPlayerModel data;

        if (!m_TableData.TryGetSeatInfoData(m_TableData.MySeatNo.Value, out data))
        {
            return;
        }

        if (!data.IsTurning.Value)
        {
            ChangePreSettingBtnState(TexasButton.FoldCheck);
        }
        else
        {
            mWidget_TexasOperation.IsShowSlider = false;

            // The combined button resolves at send time. With ChipBet 100 and CallTarget 200 it
            // sends Fold; with ChipBet 200 it sends Check.
            GameApp.TexasPokerSystem.C2FTXPokerOperation(data.ChipBet.Value < m_TableData.CallTarget ? (int)TexasPokerOperation.Fold : (int)TexasPokerOperation.Check, 0);
        }
    }

    void OnClickCall()
    {
        SeatPlayerModel data;

        if (!m_TableData.TryGetSeatInfoData(m_TableData.MySeatNo.Value, out data))
        {
            return;
        }

        if (!data.IsTurning.Value)
        {
            ChangePreSettingBtnState(TexasButton.Call);

            // Remembers the target being called so the preset is dropped if the target changes
            // before the turn.
            mPreSetCallTarget = m_TableData.CallTarget;
        }
        else
        {
            mWidget_TexasOperation.IsShowSlider = false;

            GameApp.TexasPokerSystem.C2FTXPokerOperation((int)TexasPokerOperation.Call, 0);
        }
    }

    void OnClickCallAny()
    {
        SeatPlayerModel data;

        if (!m_TableData.TryGetSeatInfoData(m_TableData.MySeatNo.Value, out data))
        {
            return;
        }

        if (!data.IsTurning.Value)
        {
            ChangePreSettingBtnState(TexasButton.CallAny);
        }
        else
        {
            mWidget_TexasOperation.IsShowSlider = false;

            // On turn, CallAny sends the same Call operation as Call. It differs from Call only in
            // its preset validity rule.
            GameApp.TexasPokerSystem.C2FTXPokerOperation((int)TexasPokerOperation.Call, 0);
        }
    }

    /// <summary>
    /// Works on turn only, in two clicks. The first click opens the slider when the stack exceeds
    /// the minimum raise. The next click closes it and sends mChoseChip.
    /// </summary>
    void OnClickRaise()
    {
        SeatPlayerModel data;

        if (!m_TableData.TryGetSeatInfoData(m_TableData.MySeatNo.Value, out data))
        {
            return;
        }

        if (!data.IsTurning.Value)
        {
            return;
        }

        // Minimum raise is twice the call target, but never below the big blind. CallTarget 300
        // with big blind 200 gives 600; CallTarget 50 gives 200.
        long minRaise = Math.Max(m_TableData.CallTarget * 2, m_TableData.BigBlinds.Value);

        long stack = data.ChipSum.Value;

        if (stack > minRaise && !mWidget_TexasOperation.IsShowSlider)
        {
            // The slider runs from minRaise up to the remaining stack plus the chips already bet
            // this round. The big blind is passed twice and the combined bet and pot total once.
            // The slider reuses the seat's remaining operate time.
            mWidget_TexasOperation.ShowSlider(minRaise, stack + data.ChipBet.Value, m_TableData.BigBlinds.Value, m_TableData.BigBlinds.Value, m_TableData.TotalBetChip + m_TableData.TotalPrizePoolChip);

            mWidget_TexasOperation.OutTime = data.OperateTimer.Value;
        }
        else
        {
            // When the stack cannot exceed the minimum raise, the raise uses the whole stack.
            // Stack 500 against minRaise 600 sends 500.
            if (minRaise >= stack)
            {
                mChoseChip = stack;
            }

            mWidget_TexasOperation.IsShowSlider = false;

            GameApp.TexasPokerSystem.C2FTXPokerOperation((int)TexasPokerOperation.Raise, mChoseChip);
        }
    }

    void OnClickAllIn()
    {
        SeatPlayerModel data;

        if (!m_TableData.TryGetSeatInfoData(m_TableData.MySeatNo.Value, out data))
        {
            return;
        }

        if (!data.IsTurning.Value)
        {
            ChangePreSettingBtnState(TexasButton.AllIn);
        }
        else
        {
            mWidget_TexasOperation.IsShowSlider = false;

            GameApp.TexasPokerSystem.C2FTXPokerOperation((int)TexasPokerOperation.AllIn, 0);
        }
    }

    void OnRiseValueChange(long value)
    {
        mChoseChip = value;
    }

    /// <summary>
    /// Allows only one preset at a time. Clicking the current preset again unchecks it and clears
    /// mPreSetBtn. Clicking another preset unchecks the old one, then checks the new one.
    /// </summary>
    void ChangePreSettingBtnState(TexasButton clickbtn)
    {
        if (mPreSetBtn == clickbtn)
        {
            ChangeOperateBtnsEnable(mPreSetBtn, TexasButtonState.PreSettingUnchecked, true);

            mPreSetBtn = TexasButton.None;
        }
        else
        {
            ChangeOperateBtnsEnable(mPreSetBtn, TexasButtonState.PreSettingUnchecked, true);

            mPreSetBtn = clickbtn;

            ChangeOperateBtnsEnable(mPreSetBtn, TexasButtonState.PreSettingChecked, true);
        }
    }

    /// <summary>
    /// The thin wrappers differ in their default for reverseOther: true for visibility, false for
    /// enable state.
    /// </summary>
    void ChangeOperateBtnsVisible(TexasButton btns, TexasButtonState state, bool isShow, bool reverseOther = true)
    {
        mWidget_TexasOperation.SetButtonVisible(btns, state, isShow, reverseOther);
    }

    void ChangeOperateBtnsEnable(TexasButton btns, TexasButtonState state, bool enable, bool reverseOther = false)
    {
        mWidget_TexasOperation.SetButtonsState(btns, state, enable, reverseOther);
    }

    /// <summary>
    /// Runs whenever PlayerTurnChange becomes true. Resetting the flag to false first matters
    /// because a ReactiveProperty publishes only on change. Without the reset, a later true would
    /// not fire this again.
    /// </summary>
    void UpdateOperateBtnsOnTurn()
    {
        m_TableData.PlayerTurnChange.Value = false;

        SeatPlayerModel playerData = null;

        m_TableData.TryGetSeatInfoData(m_TableData.MySeatNo.Value, out playerData);

        // Action buttons are laid out only during a betting round for a seated, playing player who
        // can operate. Any other state falls through to the branch that disables all six buttons.
        if (m_TableData.IsBettingRound.Value && playerData != null && playerData.PlayerState.Value == PlayerState.Playing && playerData.CanOperate.Value)
        {
            long callTarget = m_TableData.CallTarget;
            long sumNum = playerData.ChipSum.Value;
            long betNum = playerData.ChipBet.Value;
            // Threshold that decides whether All-in replaces Raise. With BetTarget 300 the
            // threshold is 600, so a stack of 550 shows All-in.
            long allIn = m_TableData.BetTarget * 2;

            if (playerData.IsTurning.Value)
            {
                // A still-valid preset is replayed through InvokeButtonEvent, which reaches the
                // click handler. Because IsTurning is now true, the handler sends the real
                // operation. The early return skips the manual layout.
                if (CheckPlayerPreSettingIsValid())
                {
                    mWidget_TexasOperation.InvokeButtonEvent(mPreSetBtn);
                    mPreSetBtn = TexasButton.None;
                    return;
                }
                mPreSetBtn = TexasButton.None;

                TexasButton btns;

                // On turn, Fold, Check and Call are shown as real buttons, plus All-in or Raise
                // depending on the stack threshold.
                btns = TexasButton.Fold | TexasButton.Check | TexasButton.Call;

                if (sumNum <= allIn)
                {
                    btns |= TexasButton.AllIn;
                }
                else
                {
                    btns |= TexasButton.Raise;
                }

                ChangeOperateBtnsVisible(btns, TexasButtonState.RealSetting, true);

                // The FoldCheck button is always disabled on turn. Check is disabled while behind
                // the call target. Call is disabled when nothing is owed, or when the amount owed
                // would take the whole stack; bet 100, target 300 and stack 150 disables it.
                btns = TexasButton.FoldCheck;

                if (betNum < callTarget)
                {
                    btns |= TexasButton.Check;
                }

                if (betNum >= callTarget || sumNum <= callTarget - betNum)
                {
                    btns |= TexasButton.Call;
                }

                ChangeOperateBtnsEnable(btns, TexasButtonState.RealSetting, false, true);
            }
            else
            {
                // Off turn, the preset row offers Call when something is owed and the stack covers
                // it, and Check otherwise. All-in replaces Raise when the stack is at most the
                // threshold minus the chips already bet.
                TexasButton btns = TexasButton.FoldCheck;

                if (callTarget > betNum && callTarget - betNum < sumNum)
                {
                    btns |= TexasButton.Call;
                }
                else
                {
                    btns |= TexasButton.Check;
                }

                if (sumNum <= allIn - betNum)
                {
                    btns |= TexasButton.AllIn;
                }
                else
                {
                    btns |= TexasButton.Raise;
                }

                ChangeOperateBtnsVisible(btns, TexasButtonState.PreSettingUnchecked, true);

                // Raise can never be preset, so it is always disabled here. Check is also disabled
                // while behind the call target.
                btns = TexasButton.Raise;

                if (callTarget > betNum)
                {
                    btns |= TexasButton.Check;
                }

                ChangeOperateBtnsEnable(btns, TexasButtonState.PreSettingUnchecked, false, true);

                // A preset survives a refresh only while CheckPlayerPreSettingIsValid still
                // accepts it; otherwise it is cleared silently.
                if (CheckPlayerPreSettingIsValid())
                {
                    ChangeOperateBtnsEnable(mPreSetBtn, TexasButtonState.PreSettingChecked, true);
                }
                else
                {
                    mPreSetBtn = TexasButton.None;
                }
            }

            // The Call label shows the amount owed only when the stack covers it. Target 400, bet
            // 100 and stack 1000 shows 300; an unaffordable call shows an empty amount.
            XUIUtility.Format(mWidget_TexasOperation.GetButton(TexasButton.Call).Text, (callTarget > betNum && callTarget - betNum < sumNum) ? TexasUtility.ToChipString(callTarget - betNum, true) : string.Empty);
        }
        else
        {
            TexasButton btns = TexasButton.Fold | TexasButton.FoldCheck | TexasButton.Raise | TexasButton.AllIn | TexasButton.Check | TexasButton.Call;
            ChangeOperateBtnsVisible(btns, TexasButtonState.RealSetting, true);
            ChangeOperateBtnsEnable(btns, TexasButtonState.RealSetting, false);
            XUIUtility.Format(mWidget_TexasOperation.GetButton(TexasButton.Call).Text, string.Empty);
        }

        // The Raise label takes one of two locale texts depending on whether anyone has bet yet.
        // NotifyChipChange uses the same MaxBetInTable test to turn Raise into Bet.
        mWidget_TexasOperation.GetButton(TexasButton.Raise).Text.text = m_TableData.MaxBetInTable == 0 ? XLocale.Lan(1038) : XLocale.Lan(1039);

        mWidget_TexasOperation.IsShowSlider = false;
    }

    /// <summary>
    /// Decides whether a preset can still be carried out at its turn. Fold, FoldCheck and AllIn
    /// always can; None and Raise never can. Check needs the bet to already match the target. Call
    /// needs an unchanged target. CallAny needs the amount owed to be below the stack; target 500,
    /// bet 100 and stack 300 fails because 400 is not below 300.
    /// </summary>
    bool CheckPlayerPreSettingIsValid()
    {
        SeatPlayerModel seatData;

        if (!m_TableData.TryGetSeatInfoData(m_TableData.MySeatNo.Value, out seatData))
        {
            return false;
        }

        switch (mPreSetBtn)
        {
            case TexasButton.Fold:
            case TexasButton.FoldCheck:
            case TexasButton.AllIn:
                return true;

            case TexasButton.None:
            case TexasButton.Raise:
                return false;

            case TexasButton.Check:
                return seatData.ChipBet.Value >= m_TableData.CallTarget;

            case TexasButton.Call:
                return m_TableData.CallTarget == mPreSetCallTarget;

            case TexasButton.CallAny:
                return m_TableData.CallTarget - seatData.ChipBet.Value < seatData.ChipSum.Value;

            default:
                return false;
        }
    }

    void UpdatePrizePoolShow()
    {
        mWidget_TexasChipPool.ShowPrizePool(m_TableData.PrizePool);
    }

    /// <summary>
    /// tableCards is a packed value that TexasPoker.ParsePoker splits into cards; 0 is passed to
    /// clear the board. The loop expects at most five cards, one per slot in mBoard. Slots beyond
    /// the parsed cards are hidden.
    /// </summary>
    void ShowBoard(long tableCards, bool showEff)
    {
        List<Poker> pokers = TexasPoker.ParsePoker(tableCards);

        int index = 0;

        float delay = 0.1f;

        if (pokers != null)
        {
            for (; index < pokers.Count; index++)
            {
                mBoard[index].Poker = pokers[index];

                // Only cards that are newly shown with the effect flip over, each with a sound,
                // staggered by 0.3s: 0.1s, 0.4s, 0.7s for a flop. Already visible cards, or cards
                // shown without the effect, are simply turned face up.
                if (!mBoard[index].gameObject.activeInHierarchy && showEff)
                {
                    mBoard[index].ShowPoker(false);

                    XTransform.ActiveGameobject(mBoard[index], true);

                    mBoard[index].TurnOver(delay, 0.4f);

                    GameAudio.Play(GlobalConstValue.AudioConfigID_28, GameAudioChannel.Sound, delay);

                    delay += 0.3f;
                }
                else
                {
                    mBoard[index].ShowPoker(true);

                    XTransform.ActiveGameobject(mBoard[index], true);
                }
            }
        }

        for (; index < mBoard.Count; index++)
        {
            XTransform.ActiveGameobject(mBoard[index], false);
        }
    }

    /// <summary>
    /// Finds the participator with the strictly highest CardEvaluator, so on a tie the first one
    /// wins. It writes each seat's combination rank once any nonzero evaluator has been seen so far
    /// in the loop.
    /// </summary>
    IEnumerator PlayRewardEffect(List<PotDistributionResult> distributionResults, List<ParticipatorInfo> participatorinfos)
    {
        int index = -1;

        long maxEvaluator = 0;

        SeatPlayerModel seatData;

        for (int i = 0; i < participatorinfos.Count; i++)
        {
            if (participatorinfos[i].CardEvaluator > maxEvaluator)
            {
                index = i;

                maxEvaluator = participatorinfos[i].CardEvaluator;
            }

            if (maxEvaluator != 0 && m_TableData.TryGetSeatInfoData(participatorinfos[i].SeatNo, out seatData))
            {
                seatData.PokerCombin.Value = TXCardsCalculator.GetCardRank(participatorinfos[i].CardEvaluator);
            }
        }

        List<sbyte> winnerHand = null;

        // The winner's best cards are cut to the number of cards that make up the combination,
        // such as the first two of five for a rank that uses two. Board cards outside that set are
        // dimmed.
        if (index != -1) winnerHand = TexasPoker.ParseSByte(participatorinfos[index].MaxCards);

        if (winnerHand != null)
        {
            index = TexasPoker.GetCombinationPokerNum(TXCardsCalculator.GetCardRank(maxEvaluator));

            if (index < winnerHand.Count) winnerHand.RemoveRange(index, winnerHand.Count - index);

            for (int i = 0; i < mBoard.Count; i++)
            {
                mBoard[i].HighLight = false;
                if (mBoard[i].Poker != null)
                {
                    mBoard[i].LowLight = winnerHand.IndexOf(mBoard[i].Poker.Code) == -1;
                }
            }
        }

        winnerNames.Clear();

        // Each pot in turn: every share is subtracted from its pot, the win is flagged for
        // recipients still seated under the same player id, and a sound plays. The main player
        // gets the win effect instead. The pool is refreshed and the winners are named without the
        // trailing comma. The loop then pauses one second before the next pot.
        for (int i = 0, length = distributionResults.Count; i < length; i++)
        {
            for (int j = 0; j < distributionResults[i].PlayerDistributionInfos.Count; j++)
            {
                m_TableData.MinusTotalPrize(distributionResults[i].PotNo, distributionResults[i].PlayerDistributionInfos[j].ChipNum);

                if (m_TableData.TryGetSeatInfoData(distributionResults[i].PlayerDistributionInfos[j].SeatNo, out seatData) && seatData.PlayerId.Value == distributionResults[i].PlayerDistributionInfos[j].PlayerId)
                {
                    winnerNames.Append(seatData.PlayerName);
                    winnerNames.Append(",");
                    seatData.ShowWin.Value = true;
                }

                if (distributionResults[i].PlayerDistributionInfos[j].PlayerId == GameApp.MainPlayer.ID)
                {
                    XTransform.ActiveGameobject(Effect_Win, true);

                    GameAudio.Play(GlobalConstValue.AudioConfigID_15, GameAudioChannel.Sound);
                }
                else
                {
                    GameAudio.Play(GlobalConstValue.AudioConfigID_14, GameAudioChannel.Sound);
                }
            }

            UpdatePrizePoolShow();

            if (winnerNames.Length > 0)
            {
                Panel_SystemNotice.ShowTopTips(XLocale.Format(1347, winnerNames.ToString(0, winnerNames.Length - 1)));
            }

            winnerNames.Clear();

            yield return new WaitForSeconds(1);

            XTransform.ActiveGameobject(Effect_Win, false);
        }
    }

    /// <summary>
    /// Ranked result path. It uses the same best-hand highlighting as PlayRewardEffect and also
    /// indexes participators by PlayerId for the chat lines. Dictionary.Add throws on a repeated
    /// PlayerId, so ids must be unique.
    /// </summary>
    IEnumerator PlayRewardEffectNew(List<CardTypeRank> ranks, List<ParticipatorInfo> participators, long exp)
    {
        int index = -1;

        long maxEvaluator = 0;

        Dictionary<long, ParticipatorInfo> participatorDic = new Dictionary<long, ParticipatorInfo>();

        for (int i = 0; i < participators.Count; i++)
        {
            if (participators[i].CardEvaluator > maxEvaluator)
            {
                index = i;

                maxEvaluator = participators[i].CardEvaluator;
            }

            SeatPlayerModel seatData;

            if (maxEvaluator != 0 && m_TableData.TryGetSeatInfoData(participators[i].SeatNo, out seatData))
            {
                seatData.PokerCombin.Value = TXCardsCalculator.GetCardRank(participators[i].CardEvaluator);
            }

            participatorDic.Add(participators[i].PlayerId, participators[i]);
        }

        List<sbyte> winnerHand = null;

        if (index != -1) winnerHand = TexasPoker.ParseSByte(participators[index].MaxCards);

        if (winnerHand != null)
        {
            index = TexasPoker.GetCombinationPokerNum(TXCardsCalculator.GetCardRank(maxEvaluator));

            if (index < winnerHand.Count) winnerHand.RemoveRange(index, winnerHand.Count - index);

            for (int i = 0; i < mBoard.Count; i++)
            {
                mBoard[i].HighLight = false;
                if (mBoard[i].Poker != null)
                {
                    mBoard[i].LowLight = winnerHand.IndexOf(mBoard[i].Poker.Code) == -1;
                }
            }
        }

        winnerNames.Clear();

        for (int i = 0; i < ranks.Count; i++)
        {
            foreach (var role in ranks[i].RoleDistributions)
            {
                long betChip = role.TotalBet;
                long roleId = role.RoleId;
                long afterChip = role.ChipAfterTax;

                SeatPlayerModel seatModel = null;

                // Roles whose seat is now empty, or held by a different player, are skipped
                // entirely: no chat line, no chips, no win flag.
                if (!m_TableData.SeatInfoDatas.TryGetValue(role.SeatNo, out seatModel)) continue;

                if (seatModel.PlayerId.Value != roleId) continue;

                ParticipatorInfo participator;

                // The chat line includes the shown hand only when the participator has a positive
                // evaluator. Otherwise the shorter text with only the name is used.
                if (participatorDic.TryGetValue(roleId, out participator) && participator.CardEvaluator > 0)
                {
                    GameApp.TxinteractionSystem.AddAChatInfo(ChatContentType.Text, 0, string.Empty, 0, XLocale.Format(1597, seatModel.PlayerName, TexasUtility.ToPokerString(participator.MaxCards, false)));
                }
                else
                {
                    GameApp.TxinteractionSystem.AddAChatInfo(ChatContentType.Text, 0, string.Empty, 0, XLocale.Format(1598, seatModel.PlayerName));
                }

                foreach (var potDistribution in role.PotDistributions)
                {
                    // The pot total is reduced before the pot widget lookup. When the widget is
                    // missing, the amount is still deducted and only the chip flight is skipped
                    // after logging.
                    m_TableData.MinusTotalPrize(potDistribution.PotId, potDistribution.ChipNum);

                    if (mWidget_TexasChipPool[potDistribution.PotId] == null)
                    {
                        XDebug.LogError("----------------------");
                        XDebug.LogError(JsonUtility.ToJson(potDistribution));
                        XDebug.LogError("----------------------");
                        continue;
                    }

                    mWidget_TexasSeatPos.ChipFlyToPlayer(mWidget_TexasChipPool[potDistribution.PotId],
                        potDistribution.ChipNum, role.SeatNo);
                }

                seatModel.ShowWin.Value = true;

                // Net winnings are set only on a gain after tax; total bet 200 with 500 after tax
                // gives 300. The gross after-tax amount is always set.
                if (afterChip > betChip)
                {
                    seatModel.NetWinChip.Value = afterChip - betChip;
                }

                seatModel.GrossChipAfterTax.Value = afterChip;

                // For the main player, the win effect appears only on a net gain, but the same
                // sound plays whether or not they gained.
                if (roleId == GameApp.MainPlayer.ID)
                {
                    if (afterChip > betChip)
                    {
                        XTransform.ActiveGameobject(Effect_Win, true);
                    }

                    GameAudio.Play(GlobalConstValue.AudioConfigID_15, GameAudioChannel.Sound);
                }
                else
                {
                    GameAudio.Play(GlobalConstValue.AudioConfigID_14, GameAudioChannel.Sound);
                }
            }

            UpdatePrizePoolShow();

            yield return new WaitForSeconds(1);

            XTransform.ActiveGameobject(Effect_Win, false);
        }

        // Experience is shown once, after every rank's one-second pause has passed.
        if(exp > 0)
        {
            mWidget_AddExp.Show(exp);
        }
    }

    /// <summary>
    /// Entering the table closes the main menu and all popups, then starts the table music with a
    /// loop count of -1.
    /// </summary>
    public override void Open()
    {
        base.Open();
        GameApp.Gui.CloseUI("Panel_MainMenu");
        GameApp.Gui.CloseAllUI(GameUILayer.POPUP);

        GameAudio.Play(GlobalConstValue.AudioConfigID_2, GameAudioChannel.Music, 0f, -1);
    }

    /// <summary>
    /// Leaving stops all audio, clears the cached chat log and unloads unused assets after closing
    /// the waiting panel.
    /// </summary>
    public override void Close()
    {
        base.Close();
        GameApp.Gui.CloseUI("Panel_WaitMachBegin");
        GameAudio.StopAllAudio();
        GameApp.TxinteractionSystem.ClearCacheChatLog();
        GameApp.Asset.UnloadUnusedAsset();
    }

    /// <summary>
    /// 初始化模式,房间几人,房间等级,回合计数
    /// </summary>
    public void SetModel(TexasPokerModel type, int stage, int turn, int turnInterval)
    {
        // Every subscription below is tied to this panel through AddTo(this), so each one is
        // disposed with it.
        m_TableData.Init(type, stage, turn, turnInterval);

        // Swapping table size destroys and recreates the seat widget, so its table model must be
        // set again after that (the first widget gets it at the end of SetModel).
        m_TableData.Size.Select(x => x == TexasPokerTableCapacity.Five).Subscribe(x =>
        {
            bool swapped = mWidget_TexasSeatPos != null;
            XTransform.DestroyChildren(SetPosNode);

            mWidget_TexasSeatPos = XTransform.AddChild<Widget_TexasSeatPos>(SetPosNode.gameObject, x ? cWidget_Texas5SeatPos : cWidget_Texas9SeatPos, true, true);
            if (swapped) mWidget_TexasSeatPos.SetTableModel(m_TableData);

            XTransform.ActiveGameobject(NormalChair5Node, x);
            XTransform.ActiveGameobject(DushChair5Node, x);

            XTransform.ActiveGameobject(NormalChair9Node, !x);
            XTransform.ActiveGameobject(DushChair9Node, !x);

        }).AddTo(this);

        // The background texture is chosen from the current model and level; an empty resource
        // name leaves the texture unchanged.
        m_TableData.Level
            .Select(x => TexasUtility.GetTexasTableResource(m_TableData.Model.Value, m_TableData.Level.Value))
            .Where(x => !string.IsNullOrEmpty(x))
            .Subscribe(x =>
            {
                var tex = GameApp.Gui.LoadTexture("Table/" + x);

                NormalTableBG.texture = tex;

                DushTableBG.texture = tex;

            }).AddTo(this);

        m_TableData.ObserverSendPoker().Subscribe(x =>
        {
            // Board cards are drawn with the flip effect and stored in BoardCard. Seat cards
            // update the seat model and deal animation, and refresh the combination display when
            // they belong to the main player.
            if (x.Poker.SeatNo == BOARD_SEAT_NO)
            {
                ShowBoard(x.Poker.Cards, true);

                m_TableData.BoardCard.Value = x.Poker.Cards;
            }
            else if (m_TableData.TryGetSeatInfoData(x.Poker.SeatNo, out SeatPlayerModel seatData))
            {
                seatData.Update(x.Poker);

                mWidget_TexasSeatPos.SendPokerCard(x.Poker, x.Delay);

                if (seatData.IsMainPlayer.Value)
                {
                    mWidget_Combination.SetCards(m_TableData.BoardCard.Value, seatData.Cards.Value);
                }
            }
            else
            {
                XDebug.LogError("没有位置信息但是收到了牌信息：" + x.Poker.SeatNo);
            }
        }).AddTo(this);

        // Any change to the board recomputes the local player's combination, but only while they
        // are seated.
        m_TableData.BoardCard.Where(_ => m_TableData.MySeatNo.Value > -1).Subscribe(x =>
        {
            m_TableData.TryGetSeatInfoData(m_TableData.MySeatNo.Value, out SeatPlayerModel seatData);
            mWidget_Combination.SetCards(m_TableData.BoardCard.Value, seatData.Cards.Value);
        }).AddTo(this);

        m_TableData.PlayerTurnChange.Where(x => x).Subscribe(x =>
        {
            UpdateOperateBtnsOnTurn();

        }).AddTo(this);

        // Each change of table progress drops the preset, so a choice made on one street does not
        // carry into the next.
        m_TableData.Progress.Subscribe(x =>
        {
            mPreSetBtn = TexasButton.None;

        }).AddTo(this);

        m_TableData.Model.Where(x => x == TexasPokerModel.Dush).Subscribe(_ =>
        {
            mWidget_TexasOperation.GetButton(TexasButton.Fold).Text.text = "Dush";

        }).AddTo(this);

        // Once a training progress above zero arrives, the leave, chat, recharge and activity
        // widgets are hidden.
        m_TableData.TrainingProgress.Where(x => x > 0).Subscribe(_ =>
        {
            XTransform.ActiveGameobject(mWidget_BackOperate, false);
            XTransform.ActiveGameobject(mWidget_Chat, false);
            XTransform.ActiveGameobject(mWidget_RechargeBtn, false);
            XTransform.ActiveGameobject(mWidget_ActivityTableIconContent, false);
        }).AddTo(this);

        mWidget_TexasSeatPos.SetTableModel(m_TableData);
    }

    /// <summary>
    /// Setting PlayerTurnChange after the progress forces a button refresh for the new stage.
    /// </summary>
    public void UpdateProgress(TexasPokerTableProgress progress)
    {
        m_TableData.Progress.Value = progress;

        m_TableData.PlayerTurnChange.Value = true;
    }

    public void UpdateBanker(int seatNo)
    {
        m_TableData.BankerIndex.Value = seatNo;
    }

    /// <summary>
    /// A Raise made while nobody has bet yet is relabelled Bet, which changes both the stored
    /// operation and the sound. Only operations whose enum value is at least 2 are stored on the
    /// seat and trigger a button refresh; lower values still update chips and play audio.
    /// </summary>
    public void  NotifyChipChange(TexasPokerOperation operate, TxPlayerChipInfo info)
    {
        SeatPlayerModel seatData;

        if (!m_TableData.TryGetSeatInfoData(info.SeatNo, out seatData))
        {
            XDebug.LogError("位置上没人但是却有人做操作？");

            return;
        }

        if (operate == TexasPokerOperation.Raise && m_TableData.MaxBetInTable == 0)
        {
            operate = TexasPokerOperation.Bet;
        }
        seatData.Update(info);
        seatData.OperateTimer.Value = 0f;
        if ((int)operate >= 2)
        {
            seatData.Operate.Value = operate;

            m_TableData.PlayerTurnChange.Value = true;
        }

        PlayAudioByOperation(operate);
    }

    void PlayAudioByOperation(TexasPokerOperation operate)
    {
        switch (operate)
        {
            case TexasPokerOperation.Fold:
                GameAudio.Play(GlobalConstValue.AudioConfigID_11, GameAudioChannel.Sound);
                break;

            case TexasPokerOperation.AllIn:
                GameAudio.Play(GlobalConstValue.AudioConfigID_3, GameAudioChannel.Sound);

                GameAudio.Play(GlobalConstValue.AudioConfigID_4, GameAudioChannel.Sound);
                break;

            case TexasPokerOperation.Check:
                GameAudio.Play(GlobalConstValue.AudioConfigID_10, GameAudioChannel.Sound);
                break;

            case TexasPokerOperation.Raise:
                GameAudio.Play(GlobalConstValue.AudioConfigID_9, GameAudioChannel.Sound);
                break;

            case TexasPokerOperation.Call:
            case TexasPokerOperation.Bet:
                GameAudio.Play(GlobalConstValue.AudioConfigID_8, GameAudioChannel.Sound);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Starts a seat's countdown and refreshes the buttons. For the main player it also plays a
    /// turn sound and closes popups so the action buttons are usable.
    /// </summary>
    public void SendTurnChange(int seatNo, int remainTime)
    {
        SeatPlayerModel seatData;

        if (!m_TableData.TryGetSeatInfoData(seatNo, out seatData))
        {
            XDebug.LogError("没有人却通知到他回合？？seatNo:" + seatNo);
            return;
        }

        seatData.OperateTimer.Value = remainTime;

        m_TableData.PlayerTurnChange.Value = true;

        if (seatData.IsMainPlayer.Value)
        {
            GameAudio.Play(GlobalConstValue.AudioConfigID_6, GameAudioChannel.Sound);

            GameApp.Gui.CloseAllUI(GameUILayer.POPUP);
        }
    }

    /// <summary>
    /// Each card is published 0.1s after the previous one through a timer. The per-iteration local
    /// keeps each closure on its own card. Every event is published with a delay of zero.
    /// </summary>
    public void SendPokerInfos(List<TxPokerInfo> pokerInfos, bool showEff = true)
    {
        for (int i = 0; i < pokerInfos.Count; i++)
        {
            var poker = pokerInfos[i];
            Observable.Timer(TimeSpan.FromSeconds(i * 0.1f)).Subscribe(x =>
            {
                m_TableData.PublishSendPokerEvent(poker, 0f);
            }).AddTo(this);
        }
    }

    /// <summary>
    /// Restores a full table snapshot without flip effects. Board and seat cards come first, then
    /// seat details, with the AFK countdown taken from the main player's seat. Pot totals are
    /// cleared and rebuilt from potInfos.
    /// </summary>
    public void SendTableInfo(List<SeatInfo> seatInfos, List<TxPokerInfo> pokerInfos, List<TxPotInfo> potInfos)
    {
        for (int i = 0; i < pokerInfos.Count; i++)
        {
            if (pokerInfos[i].SeatNo == BOARD_SEAT_NO)
            {
                ShowBoard(pokerInfos[i].Cards, false);

                m_TableData.BoardCard.Value = pokerInfos[i].Cards;
            }
            else if (!m_TableData.TryGetSeatInfoData(pokerInfos[i].SeatNo, out SeatPlayerModel seatData))
            {
                XDebug.LogError("没有位置信息但是收到了牌信息：" + pokerInfos[i].SeatNo);
            }
            else
            {
                seatData.Update(pokerInfos[i]);
            }
        }

        if (m_TableData.MySeatNo.Value != -1)
        {
            // SetCards(0, 0) clears the combination display for a seated player before the
            // snapshot's cards are applied.
            mWidget_Combination.SetCards(0, 0);
        }

        for (int i = 0; i < seatInfos.Count; i++)
        {
            UpdateSeatInfo(seatInfos[i]);
            if (seatInfos[i].PlayerId == GameApp.MainPlayer.ID && seatInfos[i].AfkRemainTime > 0)
            {
                mWidget_TexasOperation.AFKtime = seatInfos[i].AfkRemainTime;
            }
        }

        m_TableData.ClearPrizePool();

        m_TableData.AddTotalPrize(potInfos);

        UpdatePrizePoolShow();
    }

    public void UpdateSeatInfo(SeatInfo info)
    {
        XDebug.LogWarning(JsonUtility.ToJson(info));

        m_TableData.UpdateSeatInfo(info);
    }

    public void RemoveSeatPlayer(int seatNo)
    {
        m_TableData.ClearSeatInfo(seatNo, false);
    }

    /// <summary>
    /// Pot totals update immediately. The pool display and the clearing of per-seat bets wait for
    /// the chips to finish flying into the pool.
    /// </summary>
    public void AddPots(List<TxPotInfo> infos)
    {
        m_TableData.AddTotalPrize(infos);

        GameAudio.Play(GlobalConstValue.AudioConfigID_19, GameAudioChannel.Sound);

        mWidget_TexasSeatPos.ChipFlyToPool(mWidget_TexasChipPool.transform, () =>
        {
            UpdatePrizePoolShow();

            m_TableData.ClearAllChipBet();
        });
    }

    public void SendGameResult(List<PotDistributionResult> distributionResults, List<ParticipatorInfo> participatorinfos)
    {
        // This result path runs through GameApp.EnterCoroutine. SendGameResultByRank instead wraps
        // its coroutine in an observable tied to this panel's lifetime.
        GameApp.EnterCoroutine(PlayRewardEffect(distributionResults, participatorinfos));
    }

    public void SendGameResultByRank(List<CardTypeRank> ranks, List<ParticipatorInfo> participators, long exp)
    {
        Observable.FromCoroutine(() => PlayRewardEffectNew(ranks, participators, exp)).Subscribe().AddTo(this);
    }

    /// <summary>
    /// A zero big blind is logged but still stored. The rise-blinds widget is created once, on the
    /// first non-negative wait, and bound to the RiseBlindTime property before that property
    /// receives the new wait.
    /// </summary>
    public void UpdateBigBlind(long nowBigBlind, int waitSecToChange)
    {
        if (nowBigBlind == 0)
        {
            XDebug.LogError("大盲注为0？？");
        }

        m_TableData.BigBlinds.Value = nowBigBlind;

        if (waitSecToChange >= 0 && mWidget_RiseBlinds == null)
        {
            mWidget_RiseBlinds = XTransform.AddChild<Widget_RiseBlinds>(UpperRightLayout.gameObject, cWidget_RiseBlinds, true, true);

            mWidget_RiseBlinds.RiseBlindTime = m_TableData.RiseBlindTime;
        }

        m_TableData.RiseBlindTime.Value = waitSecToChange;
    }

    /// <summary>
    /// The panel slides 1280 units left over one second, then snaps back and clears the banker.
    /// Seats, board, combination and pool are cleared at once, before the slide finishes.
    /// </summary>
    public void ChangeTable()
    {
        XTransform.ActiveGameobject(DushBG, true);

        this.transform.DOLocalMoveX(-1280, 1f).OnComplete(() =>
        {
            m_TableData.BankerIndex.Value = -1;

            this.transform.localPosition = Vector3.zero;

            XTransform.ActiveGameobject(DushBG, false);
        });

        m_TableData.ClearAllSeatInfo(true);

        OneRoundGameEnd();
    }

    public void ShowSendGiftEffect(long sourceId, int giftId, List<long> targetIds)
    {
        mWidget_TexasSeatPos.ShowSendGiftEffect(sourceId, giftId, targetIds);
    }

    /// <summary>
    /// Clears the board, the stored board cards, the combination display and the pool at the end of
    /// a hand.
    /// </summary>
    public void OneRoundGameEnd()
    {
        ShowBoard(0, false);

        m_TableData.BoardCard.Value = 0;

        mWidget_Combination.SetCards(0, 0);

        m_TableData.ClearPrizePool();

        UpdatePrizePoolShow();
    }

    public void ShowChatText(ChatInfo info)
    {
        // Chat goes to the first seat whose player id matches the sender; a sender with no seat
        // shows nothing.
        foreach (var item in m_TableData.SeatInfoDatas)
        {
            if (item.Value.PlayerId.Value == info.SenderId)
            {
                mWidget_TexasSeatPos.ShowChatText(item.Value.SeatNo.Value, info);

                break;
            }
        }
    }

    public void UpdateActivityIcon()
    {
        mWidget_ActivityTableIconContent.Init();
    }

    /// <summary>
    /// Every seat holding the player gets the new state. For the main player, returning to Playing
    /// with time left on the clock refreshes the buttons, and AFK starts the countdown from a
    /// global config value.
    /// </summary>
    public void UpdatePlayerState(long playerId, PlayerState curState)
    {
        SeatPlayerModel seatData = null;

        foreach (var item in m_TableData.SeatInfoDatas)
        {
            if(item.Value.PlayerId.Value == playerId)
            {
                seatData = item.Value;

                item.Value.PlayerState.Value = curState;
            }
        }

        if (seatData == null) return;

        if (playerId == GameApp.MainPlayer.ID)
        {
            if (curState == PlayerState.Playing && seatData.OperateTimer.Value > 0)
            {
                m_TableData.PlayerTurnChange.Value = true;
            }
            else if (curState == PlayerState.AFK)
            {
                mWidget_TexasOperation.AFKtime = D_Global.Find(GlobalConstValue.GlobalAFKTimeConfigID).IntVal;
            }
        }
    }

    public void UpdateBriefSeatInfo(int seatNo, BriefSeatInfo briefSeatInfo)
    {
        m_TableData.UpdateBriefSeatInfo(seatNo, briefSeatInfo);
    }

    /// <summary>
    /// After the chips reach the dealer, a speech bubble is shown only if the seat is still
    /// occupied. It scales up in 0.2s, holds for two seconds, then scales down and hides.
    /// </summary>
    public void RewardDealer(int seatNo, long rewardNum)
    {
        mWidget_TexasSeatPos.ChipFlyToShowGirl(seatNo, rewardNum, () =>
        {
            SeatPlayerModel playerModel;

            if (!m_TableData.TryGetSeatInfoData(seatNo, out playerModel))
            {
                return;
            }

            ShowGirlTalk.text = XLocale.Format(RandomDealerSpeech, playerModel.PlayerName);
           
            XTransform.ActiveGameobject(ShowGirlTalkBG, true);

            ShowGirlTalkBG.transform.localScale = Vector3.zero;

            // Killing earlier tweens first lets a new reward restart the bubble instead of being
            // hidden by a previous reward's pending scale-down.
            ShowGirlTalkBG.transform.DOKill();
            ShowGirlTalkBG.transform.DOScale(1f, 0.2f);

            ShowGirlTalkBG.transform.DOScale(0f, 0.2f).SetDelay(2f).OnComplete(() =>
            {
                XTransform.ActiveGameobject(ShowGirlTalkBG, false);
            });
        });
    }
}
