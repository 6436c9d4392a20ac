/*
 * Lets the player choose how many chips to bring to a table, in big-blind steps, with a
 * sixty-second countdown that stands the player up if nothing is confirmed. SetModelInfo must run
 * first to load the level's limits and big blind. Each slider change then recomputes mChips, and
 * OK checks that amount against the player's chip balance before requesting the exchange.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_SelectChip : Panel_SelectChipVw
{
    long mBigBlind = 0;
    long mChips = 0;
    /// <summary>
    /// Carries the fraction of a second left between Update ticks, so the countdown drops once per
    /// whole second.
    /// </summary>
    float elapsed = 0;
    private bool mAutoAdd = true;
    private long timer = 60;

    protected override void Awake()
    {
        base.Awake();
        AddButton.onClick.AddListener(OnClickAdd);
        MinusButton.onClick.AddListener(OnClickMinus);
        SelectSlider.onValueChanged.AddListener(OnValueChanged);
        OkBtn.onClick.AddListener(OnClickOK);
        CloseBtn.onClick.AddListener(OnClickClose);
        AutoAddToggle.onValueChanged.AddListener(OnToggle);
    }

    private void Update()
    {
        if (timer > 0)
        {
            elapsed += Time.deltaTime;
            if (elapsed > 1)
            {
                timer--;
                // Subtracting one instead of zeroing keeps the overshoot, so 1.03 seconds leaves
                // 0.03 toward the next tick.
                elapsed--;
                if (mChips > GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP))
                {
                    ConfirmText.text = XLocale.Lan(1009);
                }
                else
                {
                    ConfirmText.text = XLocale.Format(1207, timer);
                }
                if (timer == 0)
                {
                    OnClickClose();
                }
            }
        }
    }

    private void OnToggle(bool isOn)
    {
        mAutoAdd = isOn;
    }

    private void OnClickOK()
    {
        if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < mChips)
        {
            GameApp.RechargeSystem.ShowBuyChipPanel();
            return;
        }

        // The second argument is 1 when automatic top-up is on and 0 when it is off.
        GameApp.TexasPokerSystem.C2FExchangeChips(mChips, mAutoAdd ? 1 : 0);//补充筹码
        Close();
    }

    private void OnClickClose()
    {
        GameApp.RoomSystem.C2FStandUpTableToFight();
        Close();
    }

    void OnValueChanged(float value)
    {
        // The slider counts big blinds, so a value of 40 with a big blind of 100 gives 4000 chips.
        mChips = (long)value * mBigBlind;
        CurrentChipsText.text = TexasUtility.ToChipString(mChips, true);
        CurrentChipsText.color = mChips > GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) ? Color.red : Color.white;
    }

    private void OnClickMinus()
    {
        if (SelectSlider.value > SelectSlider.minValue)
        {
            SelectSlider.value -= 1;
        }
    }

    private void OnClickAdd()
    {
        if (SelectSlider.value < SelectSlider.maxValue)
        {
            SelectSlider.value += 1;
        }
    }

    public void SetModelInfo(int level)
    {
        timer = 60;
        XUIUtility.Format(ConfirmText,60);
        D_Normal_Table config = D_Normal_Table.Find(level);
        MinChipsText.text = TexasUtility.ToChipString(config.LowerLimit, true);
        MaxChipsText.text = TexasUtility.ToChipString(config.UpperLimit, true);
        // The big blind is stored before the slider is moved, so any value callback multiplies by
        // the new blind. With limits of 2000 and 20000 and a blind of 100, the slider runs from 20
        // to 200 and starts at the top, and integer division drops any remainder.
        this.mBigBlind = config.BigBlind;
        this.SelectSlider.minValue = config.LowerLimit / config.BigBlind;
        this.SelectSlider.maxValue = config.UpperLimit / config.BigBlind;
        this.SelectSlider.value = this.SelectSlider.maxValue;
        TotalChipText.text = GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP).ToString("N0");
    }
}
