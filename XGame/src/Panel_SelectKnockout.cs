/*
 * Offers the knockout levels that match a chosen seat count on a slider, showing each level's
 * entry cost and its first- to third-place rewards, and sends a table search on start. Open resets
 * to five seats. ChangeTableCapacity then filters and caches the matching config rows and rescales
 * the slider to their level range, keeping its relative position. It hands the value to
 * OnValueChanged, which refreshes the display only when the integer level changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class Panel_SelectKnockout : Panel_SelectKnockoutVw
{
    public RewardShow[] RewardShows;
    int level = 0;
    TexasPokerTableCapacity mSelectCap = TexasPokerTableCapacity.Five;

    /// <summary>
    /// Caches the config rows for each seat count in table order, so the first and last entries
    /// give the slider's level range.
    /// </summary>
    Dictionary<int, List<D_Knockout_Table>> mTablesConfig = new Dictionary<int, List<D_Knockout_Table>>();

    protected override void Awake()
    {
        base.Awake();
        StartBtn.onClick.AddListener(OnClickStart);
        SelectSlider.onValueChanged.AddListener(OnValueChanged);
        AddButton.onClick.AddListener(OnClickAdd);
        MinusButton.onClick.AddListener(OnClickMinus);
    }
    public override void Open()
    {
        base.Open();
        OnChangeTableCapacity(5);
    }

    void OnClickMinus()
    {
        if (SelectSlider.value > SelectSlider.minValue)
        {
            SelectSlider.value -= 1;
        }
    }

    void OnClickAdd()
    {
        if (SelectSlider.value < SelectSlider.maxValue)
        {
            SelectSlider.value += 1;
        }
    }

    void OnValueChanged(float value)
    {
        // The slider value is truncated to a level, and work is skipped when it matches the level
        // last shown, so dragging within one level does not reparse the reward JSON.
        if (level == (int)value)
            return;
        level = (int)value;
        D_Knockout_Table config = D_Knockout_Table.Find(level);
        // Entry costs the bet plus the ticket. When the balance is short, the cost is tinted red
        // and the start label switches text.
        long totalChip = config.BetNum + config.TicketPrice;
        string finalShow = TexasUtility.ToChipString(config.BetNum, true) + "+" + TexasUtility.ToChipString(config.TicketPrice, true);
        if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < totalChip)
        {
            XUIUtility.Format(BetText, "<color=#ff0000ff>"+finalShow+"</color>");
            StartText.text = XLocale.Lan(1009);
        }
        else
        {
            XUIUtility.Format(BetText, finalShow);
            StartText.text = XLocale.Lan(1010);
        }

        
        if (!string.IsNullOrEmpty(config.First))
        {
            RewardShows[0].Obj.SetActive(true);
            // Each reward string is a JSON array, and the amount shown is element 1 of its first
            // entry, so a value like [[a, 500]] displays 500.
            JArray arr = JsonConvert.DeserializeObject<JArray>(config.First);
            if (arr != null)
                RewardShows[0].RewardText.text = TexasUtility.ToChipString((long)arr[0][1], true);
        }
        else
        {
            RewardShows[0].Obj.SetActive(false);
        }
        if (!string.IsNullOrEmpty(config.Second))
        {
            RewardShows[1].Obj.SetActive(true);
            JArray arr = JsonConvert.DeserializeObject<JArray>(config.Second);
            if (arr != null)
                RewardShows[1].RewardText.text = TexasUtility.ToChipString((long)arr[0][1], true);
        }
        else
        {
            RewardShows[1].Obj.SetActive(false);
        }
        if (!string.IsNullOrEmpty(config.Third))
        {
            RewardShows[2].Obj.SetActive(true);
            JArray arr = JsonConvert.DeserializeObject<JArray>(config.Third);
            if (arr != null)
                RewardShows[2].RewardText.text = TexasUtility.ToChipString((long)arr[0][1], true);
        }
        else
        {
            RewardShows[2].Obj.SetActive(false);
        }
    }

    public void OnChangeTableCapacity(int seatCount)
    {
        mSelectCap = (TexasPokerTableCapacity)seatCount;
        ChangeTableCapacity();
    }

    void OnClickStart()
    {
        D_Knockout_Table config = D_Knockout_Table.Find(level);
        // The cost is checked again here against the current balance, and a shortfall opens the
        // chip shop instead of searching for a table.
        if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < (config.BetNum + config.TicketPrice))
        {
            GameApp.RechargeSystem.ShowBuyChipPanel();
            return;
        }
        GameApp.TexasPokerSystem.C2GFindUsableTXPokerTable((int)TexasPokerModel.Knockout, level, (int)mSelectCap);
    }

    private void ChangeTableCapacity()
    {
        List<D_Knockout_Table> levels = null;
        if (!mTablesConfig.TryGetValue((int)this.mSelectCap, out levels))
        {
            levels = new List<D_Knockout_Table>();
            for (int i = 0; i < D_Knockout_Table.List.Count; i++)
            {
                if (D_Knockout_Table.List[i].SeatNum == (int)this.mSelectCap)
                {
                    levels.Add(D_Knockout_Table.List[i]);
                }
            }
            mTablesConfig.Add((int)this.mSelectCap, levels);
        }

        //如果没有场次的话，那么所有的控件都是无法使用的
        if (levels.Count == 0)
        {
            XTransform.IsEnable(SelectSlider, false);
            XTransform.IsEnable(AddButton, false);
            XTransform.IsEnable(MinusButton, false);
            return;
        }

        //改成等比例
        float percent = (this.SelectSlider.value - this.SelectSlider.minValue) / (this.SelectSlider.maxValue - this.SelectSlider.minValue);
        this.SelectSlider.minValue = levels[0].Level;
        this.SelectSlider.maxValue = levels[levels.Count - 1].Level;
        this.SelectSlider.value = this.SelectSlider.minValue + (this.SelectSlider.maxValue - this.SelectSlider.minValue) * percent;

        // Called directly so the bet and reward texts follow the new range, though it still
        // returns early if the level number is unchanged.
        OnValueChanged(this.SelectSlider.value);
    }

    [System.Serializable]
    public struct RewardShow
    {
        public GameObject Obj;
        public Text NoText;
        public Text RewardText;
    }
}
