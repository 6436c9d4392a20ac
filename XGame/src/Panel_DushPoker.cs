/*
 * Lets the player pick a table level with a slider and plus/minus buttons, shows that level's
 * blinds and buy-in, and requests a table. Awake wires the controls and calls InitTableShow, which
 * sets the slider range from the D_Dash_Table levels and then calls OnValueChanged directly.
 * OnValueChanged stores the whole level in the level field, which OnClickOK then uses to check
 * chips and request a table with mSelectCap seats.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_DushPoker : Panel_DushPokerVw
{
    /// <summary>
    /// Starts at 0, so OnValueChanged skips a first value that truncates to 0.
    /// </summary>
    private int level;
    /// <summary>
    /// Quick matches always use five seats.
    /// </summary>
    private TexasPokerTableCapacity mSelectCap = TexasPokerTableCapacity.Five;

    protected override void Awake()
    {
        base.Awake();
        AddButton.onClick.AddListener(OnClickAdd);
        MinusButton.onClick.AddListener(OnClickMinus);
        SelectSlider.onValueChanged.AddListener(OnValueChanged);
        StartButton.onClick.AddListener(OnClickOK);

        // Built only once, in Awake, so the chip total and affordability checks are not refreshed
        // on reopen.
        InitTableShow();
    }

    private void OnClickOK()
    {
        D_Dash_Table info = D_Dash_Table.Find(level);

        var cost = info.ChipTake; //费用
        // With fewer chips than the buy-in, the buy-chip panel opens and no table is requested.
        if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < cost)
        {
            GameApp.RechargeSystem.ShowBuyChipPanel();
            return;
        }

        GameApp.TexasPokerSystem.C2GFindUsableTXPokerTable((int)TexasPokerModel.Dush, level, (int)mSelectCap);
    }

    private void OnValueChanged(float value)
    {
        // Fractional moves inside one level change nothing; for example, 3.4 after 3 returns here.
        if (level == (int)value)
        {
            return;
        }

        level = (int)value;
        D_Dash_Table info = D_Dash_Table.Find(level);
        // The small blind is half the big blind, using integer division; for example 25 shows as
        // 12/25.
        BlindText.text = TexasUtility.ToChipString(info.BigBlind / 2, true) + "/" + TexasUtility.ToChipString(info.BigBlind, true);

        BringText.text = TexasUtility.ToChipString(info.ChipTake, true);
        // Below the buy-in, the amount turns red and the button label switches to text 1009.
        if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < info.ChipTake)
        {
            BringText.color = Color.red;
            StartText.text = XLocale.Lan(1009);
        }
        else
        {
            BringText.color = Color.white;
            StartText.text = XLocale.Lan(1010);
        }
    }

    private void OnClickMinus()
    {
        // Steps by one whole level and stops at either end of the range.
        if (SelectSlider.value > SelectSlider.minValue)
        {
            SelectSlider.value--;
        }
    }

    private void OnClickAdd()
    {
        if (SelectSlider.value < SelectSlider.maxValue)
        {
            SelectSlider.value++;
        }
    }

    private void InitTableShow()
    {
        TotalChipText.text = GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP).ToString("N0");
        if (D_Dash_Table.List.Count == 0)
        {
            XTransform.IsEnable(SelectSlider, false);
            XTransform.IsEnable(AddButton, false);
            XTransform.IsEnable(MinusButton, false);
            return;
        }

        // Same range rescale as the championship panel.
        var percent = ((SelectSlider.value - SelectSlider.minValue) / (SelectSlider.maxValue - SelectSlider.minValue));
        SelectSlider.minValue = D_Dash_Table.List[0].Level;
        SelectSlider.maxValue = D_Dash_Table.List[D_Dash_Table.List.Count - 1].Level;
        SelectSlider.value = SelectSlider.minValue + (SelectSlider.maxValue - SelectSlider.minValue) * percent;
        // The slider may not fire when the value is unchanged, so the display is refreshed here.
        OnValueChanged(SelectSlider.value);
    }
}
