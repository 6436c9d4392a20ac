using System;
using System.ComponentModel.Design;
using DG.Tweening;
using Newtonsoft.Json.Serialization;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Betting panel: a raise slider over [Min, Max] in StepValue steps, quick pot-fraction buttons,
/// the action buttons keyed by TexasButton flags, and an away countdown that replaces the buttons.
/// </summary>
public class Widget_TexasOperation : Widget_TexasOperationVw
{

    #region 数据

    private long Min;

    private long Max;

    private long StepValue;

    private long Pots;

    private long Blinds;

    private long HalfNum;

    private long ThreeQuartersNum;

    public long AFKtime
    {
        get { return mAFKtime; }
        set
        {
            // Zero or below ends the countdown and shows the action buttons again; anything else
            // shows the away panel instead.
            if (value <= 0)
            {
                mAFKtime = 0;
                XTransform.ActiveGameobject(BtnsBG, true);
                XTransform.ActiveGameobject(AFKBG, false);
            }
            else
            {
                mAFKtime = value;
                XTransform.ActiveGameobject(BtnsBG, false);
                XTransform.ActiveGameobject(AFKBG, true);
                // The label is in minutes and seconds, so 75 shows as 01:15.
                XUIUtility.Format(RemainTimeText, TimeUtility.ToTimerString(mAFKtime, "mm\\:ss"));
                // Each set schedules one more one-second tick that sets the value one lower, so
                // the countdown runs down to zero by re-entering this setter. A set while a tick is
                // pending drops that tick, so only one chain counts down.
                if (this.afkTick != null)
                    this.afkTick.Dispose();
                this.afkTick = Observable.Timer(TimeSpan.FromSeconds(1d)).Subscribe((_) => { AFKtime--; }).AddTo(this);
            }
        }
    }

    private long mAFKtime;

    private IDisposable afkTick;

    public float OutTime
    {
        set
        {
            // Only one turn timer is ever pending: the old one is dropped before a new one starts,
            // and zero or below just cancels it.
            if (this.turnTimer != null)
                this.turnTimer.Dispose();
            if (value > 0)
            {
                this.turnTimer = Observable.Timer(TimeSpan.FromSeconds(value)).Subscribe((_) => { this.OnPlayerTurnTimeEnd(); });
            }
        }
    }

    private IDisposable turnTimer;

    [HideInInspector] public UnityEngine.Events.UnityAction<long> OnRiseValueChange;

    #endregion

    protected override void Awake()
    {
        base.Awake();
        RiseSlider.onValueChanged.AddListener(OnSliderValueChange);
        SAllInBtn.onClick.AddListener(OnClickSAllInBtn);
        SPotsBtn.onClick.AddListener(OnClickSPotsBtn);
        SThreeQuartersBtn.onClick.AddListener(OnClickSThreeQuartersBtn);
        SHalfBtn.onClick.AddListener(OnClickSHalfBtn);
        ReturnBtn.onClick.AddListener(OnClickReturnBtn);
        XTransform.ActiveGameobject(RiseBG, false);
        XTransform.ActiveGameobject(AFKBG, false);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (this.turnTimer != null)
            this.turnTimer.Dispose();
        this.turnTimer = null;
    }

    /// <summary>
    /// When the turn time runs out with the slider still open, the value on the slider is sent as
    /// operation type 6 and the slider is closed, so this fires at most once per opened slider.
    /// </summary>
    public void OnPlayerTurnTimeEnd()
    {
        if (IsShowSlider)
        {
            GameApp.TexasPokerSystem.C2FTXPokerOperation((int)TexasPokerOperation.Raise, CurValue);
            IsShowSlider = false;
        }
    }

    //全下
    private void OnClickSAllInBtn()
    {
        // The top slider step maps straight to Max, so all-in is exact even when (Max - Min) is
        // not a whole number of steps.
        RiseSlider.value = RiseSlider.maxValue;
        Value = Max;
    }

    //底池
    private void OnClickSPotsBtn()
    {
        // Pots / StepValue is integer division before the cast, so Ceiling has nothing to round
        // and the step is floored, e.g. 250 / 100 gives step 2. The step is counted from Min, as
        // the slider's are. Setting the slider raises OnSliderValueChange, and the line below then
        // overwrites the shown value with the exact pot.
        RiseSlider.value = (long) Math.Ceiling((decimal) ((Pots - Min) / StepValue));
        Value = Pots;
    }

    //3/4池筹码 
    private void OnClickSThreeQuartersBtn()
    {
        RiseSlider.value = (long) Math.Ceiling((decimal) ((ThreeQuartersNum - Min) / StepValue));
        Value = ThreeQuartersNum;
    }

    //半池筹码
    private void OnClickSHalfBtn()
    {
        RiseSlider.value = (long) Math.Ceiling((decimal) ((HalfNum - Min) / StepValue));
        Value = HalfNum;
    }

    /// <summary>
    /// 场下
    /// </summary>
    private void OnClickReturnBtn()
    {
        // Tells the room server the player is back, then ends the countdown locally without
        // waiting for a reply.
        GameApp.RoomSystem.C2FCancelAFKTableToFight();
        AFKtime = 0;
    }

    /// <summary>
    /// Step n maps to Min + n * StepValue, e.g. Min 200, step 100, n 3 gives 500. Only the top
    /// step maps to Max.
    /// </summary>
    private void OnSliderValueChange(float value)
    {
        if (value == RiseSlider.maxValue)
        {
            Value = Max;
        }
        else
        {
            Value = Min + (int) value * StepValue;
        }
    }
    private long CurValue;

    /// <summary>
    /// Every raise value goes through here: it keeps CurValue for sending, shows the chip text
    /// below Max or the all-in text at Max and above, and tells OnRiseValueChange.
    /// </summary>
    private long Value
    {
        set
        {
            this.CurValue = value;
            RiseNum.text = TexasUtility.ToChipString(value,true);
            XTransform.ActiveGameobject(RiseNum, value < Max);
            XTransform.ActiveGameobject(AllInText, value >= Max);
            if (OnRiseValueChange != null)
            {
                OnRiseValueChange(value);
            }
        }
    }

    public Widget_TexasOperation()
    {
    }

    /// <summary>
    /// btns is a flag set; the call is added to each single flag it contains that has a button.
    /// </summary>
    public void AddButtonsListener(TexasButton btns, UnityEngine.Events.UnityAction call)
    {
        Widget_TexasOperateBtn button;
        XCSharp.TraverseEnum<TexasButton>((t) =>
        {
            if ((t & btns) == t)
            {
                button = this.GetButton(t);
                if (button != null)
                {
                    button.Button.onClick.AddListener(call);
                }
            }
        }

        );
    }

    public void RemoveButtonsListener(TexasButton btns,UnityEngine.Events.UnityAction call)
    {
        Widget_TexasOperateBtn button;
        XCSharp.TraverseEnum<TexasButton>((t) =>
            {
                if ((t & btns) == t)
                {
                    button = this.GetButton(t);
                    if (button != null)
                    {
                        button.Button.onClick.RemoveListener(call);
                    }
                }
            }

        );
    }
    

    public void InvokeButtonEvent(TexasButton btns)
    {
        Widget_TexasOperateBtn button;
        XCSharp.TraverseEnum<TexasButton>((t) =>
        {
            // t & btns is t when t is in the set and 0 otherwise, and 0 has no button, so only the
            // buttons in the set are invoked.
            button = this.GetButton(t & btns);
            if (button != null)
            {
                button.Button.onClick.Invoke();
            }
        }

        );
    }

    public void SetButtonsState(TexasButton btns, TexasButtonState state, bool enable, bool reverseOther)
    {
        Widget_TexasOperateBtn button;
        // With an empty set every button would miss, and reverseOther would then switch every
        // button, so an empty set does nothing.
        if ((int) btns == 0)
        {
            return;
        }

        XCSharp.TraverseEnum<TexasButton>((t) =>
        {
            button = this.GetButton(t & btns);
            if (button != null)
            {
                button.IsEnable = enable;
                button.State = state;
            }
            else if (reverseOther)
            {
                button = this.GetButton(t);
                if (button != null)
                {
                    button.IsEnable = !enable;
                }
            }
        }
        );
    }

    public void SetButtonVisible(TexasButton btns, TexasButtonState state, bool visible, bool reverseOther)
    {
        Widget_TexasOperateBtn button;
        if ((int) btns == 0)
        {
            return;
        }

        XCSharp.TraverseEnum<TexasButton>(
            (t) =>
            {
                button = this.GetButton(t & btns);
                if (button != null)
                {
                    XTransform.ActiveGameobject(button, visible);
                    button.State = state;
                }
                else if (reverseOther)
                {
                    button = this.GetButton(t);
                    if (button != null)
                    {
                        XTransform.ActiveGameobject(button, !visible);
                        button.State = state;
                    }
                }
            }

        );
    }

    /// <summary>
    /// Only the seven single flags map to a button; a combined or empty flag returns null.
    /// </summary>
    public Widget_TexasOperateBtn GetButton(TexasButton btn)
    {
        switch (btn)
        {
            case TexasButton.Fold:
                return this.FoldBtn;
            case TexasButton.FoldCheck:
                return this.FoldCheckBtn;
            case TexasButton.Check:
                return this.CheckBtn;
            case TexasButton.Call:
                return this.CallBtn;
            case TexasButton.CallAny:
                return this.CallAnyBtn;
            case TexasButton.Raise:
                return this.RaiseBtn;
            case TexasButton.AllIn:
                return this.AllInBtn;
        }
    
        return null;
    }

    public bool IsShowSlider
    {
        // Open means the raise background is active in the hierarchy, so it also reads false while
        // the panel itself is hidden.
        get { return RiseBG.gameObject.activeInHierarchy; }
        set
        {
            // The label is written only on a real change, judged by RiseBG itself so that a close
            // while the panel is hidden still takes. While the slider is open the Raise button
            // shows the confirm text (locale 12), otherwise text 1039.
            if (RiseBG.gameObject.activeSelf != value)
            {
                XTransform.ActiveGameobject(RiseBG, value);
                if (value)
                {
                    GetButton(TexasButton.Raise).Text.text = XLocale.Lan(12);
                }
                else
                {
                    GetButton(TexasButton.Raise).Text.text = XLocale.Lan(1039);
                }
            }
        }
    }

    /// <summary>
    /// Opening the slider sets the range. stepValue and blinds must not be zero, because both are
    /// divisors below.
    /// </summary>
    public void ShowSlider(long min, long max, long stepValue, long blinds, long pots)
    {
        IsShowSlider = true;
        Max = max;
        Min = min;
        StepValue = stepValue;
        Pots = pots;
        Blinds = blinds;
        // (max - min) / stepValue is integer division, so any remainder has no step of its own
        // and is reached only by the top step, which maps to Max.
        RiseSlider.maxValue = (long) Math.Ceiling((decimal) ((max - min) / stepValue));
        RiseSlider.value = 0;
        // Half and three-quarter pot are rounded down to a whole number of blinds, e.g. pot 1050
        // and blind 100 give 500 and 700.
        HalfNum = Pots / 2 / Blinds *Blinds;
        ThreeQuartersNum = Pots / 4 * 3 / Blinds * Blinds;
        // Each quick button works only when its amount is above the minimum raise.
        XTransform.IsEnable(SHalfBtn, HalfNum > min);
        XTransform.IsEnable(SThreeQuartersBtn, ThreeQuartersNum > min);
        XTransform.IsEnable(SPotsBtn, pots > min);
        // Sets the shown value to Min on open. Setting the slider to 0 may raise no event if it
        // was already 0.
        OnSliderValueChange(0);
    }
}
