/*
 * Drives the championship table-selection panel. A slider picks a table level, and each change of
 * that level looks up its config row, decides which of the two start buttons is enabled and what
 * they say, and fills the reward rows from JSON award strings. Awake wires the buttons and slider.
 * Open calls InitTableShow, which shows the gold bricks, resets the slider range to the config
 * list and then forces a refresh. OnValueChanged stores m_level and m_haveRound2Ticket, and the
 * two start handlers read them, so they act on the last level shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Panel_ChampionTable : Panel_ChampionTableVw
{
    /// <summary>
    /// One reward row per finishing place; OnValueChanged fills indices 0, 1 and 2 from FirstAward,
    /// SecondAward and ThirdAward, so the serialized array needs at least three entries.
    /// </summary>
    [Serializable]
    struct RewardShow
    {
        public GameObject Obj;
        public Text GoldBrick;
        public Text Chips;
    }

    [SerializeField] RewardShow[] RewardShows;
    /// <summary>
    /// Table level last shown; OnValueChanged compares against it to skip refreshes, and the click
    /// handlers look up config rows with it.
    /// </summary>
    int m_level;

    Image[] goldBrickImages;
    /// <summary>
    /// True when the player's ChampionTickets list contains m_level; set in OnValueChanged and read
    /// by both start handlers.
    /// </summary>
    bool m_haveRound2Ticket;

    protected override void Awake()
    {
        base.Awake();
        AddButton.onClick.AddListener(OnClickAdd);
        MinusButton.onClick.AddListener(OnClickMinus);
        SelectSlider.onValueChanged.AddListener(OnValueChanged);
        StartRound1Btn.onClick.AddListener(OnClickStartRound1);
        StartRound2Btn.onClick.AddListener(OnClickStartRound2);
        HelpBtn.onClick.AddListener(OnClickHelpBtn);
        RankBtn.onClick.AddListener(OnClickRankBtn);
        // Passing true also collects inactive images, so hidden brick icons stay in the array that
        // InitTableShow toggles by index.
        goldBrickImages = GoldBrick.GetComponentsInChildren<Image>(true);
    }

    private void OnClickRankBtn()
    {
        // Closes this panel before opening the rank panel, whereas the help button opens the rules
        // panel on top.
        Close();
        GameApp.Gui.OpenUI<Panel_Rank>("Panel_Rank");
    }

    private void OnClickHelpBtn()
    {
        GameApp.Gui.OpenUI<Panel_ChampionMatchRule>("Panel_ChampionMatchRule");
    }

    private void OnClickMinus()
    {
        // Steps by one within the slider range; changing Slider.value fires onValueChanged, which
        // refreshes the panel.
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

    private void OnValueChanged(float value)
    {
        // Only a change of the integer level refreshes; InitTableShow calls this directly too, so
        // reopening at the same level skips everything below.
        if (m_level == (int)value)
        {
            return;
        }

        m_level = (int)value;
        var config = D_Champion_Table.Find(m_level);
        // Free tickets act as a count compared with the level: with 3 free tickets, levels 1 to 3
        // qualify and level 4 does not.
        var hasVipTicket = GameApp.MainPlayer.ChampionFreeTickets >= config.Level; //vip有票
        m_haveRound2Ticket = GameApp.MainPlayer.ChampionTickets.Contains(m_level); //现金有票
        // A held second-round ticket disables the first-round button.
        XTransform.IsEnable(StartRound1Btn, !m_haveRound2Ticket);
        // The bet turns red and the button takes text 1009 only when no free ticket covers the
        // level and the player's chips are below config.Bet.
        if (!hasVipTicket && GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < config.Bet)
        {
            StartRound1Text.text = XLocale.Lan(1009);
            XUIUtility.Format(BetText, ("<color=red>" + TexasUtility.ToChipString(config.Bet) + "</color>"));
        }
        else
        {
            StartRound1Text.text = XLocale.Lan(1010);
            XUIUtility.Format(BetText, TexasUtility.ToChipString(config.Bet));
        }

        //需要vip
        XTransform.ActiveGameobject(VipPrivilegeNode, hasVipTicket);
        //vip头像
        if (VipPrivilegeNode.gameObject.activeInHierarchy)
        {
            // With a free ticket the VIP card image is shown and the bet text is overwritten with
            // 0, replacing the value formatted above.
            VipNeedLv.sprite = VipSystem.GetVipCardImg(GameApp.MainPlayer.Vip);
            XUIUtility.Format(BetText, "0");
        }

        // Looks up a purchasable second-round ticket by config.Level; ticket stays null when none
        // exists.
        GameApp.TexasPokerSystem.ChampionTickets.TryGetValue(config.Level, out var ticket);
        // The condition reduces to holding a ticket or having a purchasable one.
        XTransform.IsEnable(StartRound2Btn, m_haveRound2Ticket || (!m_haveRound2Ticket && ticket != null)); //是否有第二局门票 

        //检查按钮的激活状态，优先激活现金的，然后再是vip的
        if (StartRound2Btn.interactable)
        {
            // Both buttons enabled means no ticket is held, so round 2 is enabled only through a
            // non-null purchasable ticket. Its price shows as Cash divided by 100 with the
            // currency symbol, e.g. Cash 499 gives 4.99.
            StartRound2Text.text = StartRound1Btn.interactable
               ? XLocale.Format(1011, TexasUtility.AddCurrencySymbol(ticket.Cash / 100f))
               : XLocale.Lan(1010);
        }
        else
        {
            StartRound2Text.text = XLocale.Lan(1010);
        }

        // The arrow shows unless both buttons are usable, and its Y scale flips: 1 when round 1 is
        // usable, -1 otherwise.
        XTransform.ActiveGameobject(Arrow, !(StartRound1Btn.interactable && StartRound2Btn.interactable));
        if (Arrow.gameObject.activeInHierarchy)
        {
            XTransform.SetLocalScaleY(Arrow.rectTransform, StartRound1Btn.interactable ? 1 : -1);
        }

        //奖励
        JArray jar;
        // Award fields are JSON arrays of pairs whose second element is an amount, and only the
        // first pair's amount is shown here; an empty field leaves the previous Round1Rewards text
        // in place.
        if (!string.IsNullOrEmpty(config.FirstTurnAward))
        {
            jar = JsonConvert.DeserializeObject<JArray>(config.FirstTurnAward);
            if (jar != null)
            {
                Round1Rewards.text = TexasUtility.ToChipString((long)jar[0][1], true);
            }
        }
        // For each place the first pair's amount goes to Chips, and with exactly two pairs the
        // second amount goes to GoldBrick with an x prefix, e.g. [[a,5000],[b,2]] shows 5000 and
        // x2; an empty field hides the row.
        if (!string.IsNullOrEmpty(config.FirstAward))
        {
            RewardShows[0].Obj.SetActive(true);
            jar = JsonConvert.DeserializeObject<JArray>(config.FirstAward);
            if (jar != null)
            {
                RewardShows[0].Chips.text = TexasUtility.ToChipString((long)jar[0][1], true);
                if (jar.Count == 2)
                {
                    XTransform.ActiveGameobject(RewardShows[0].GoldBrick.transform.parent, true);
                    RewardShows[0].GoldBrick.text = "x" + TexasUtility.ToChipString((long)jar[1][1], true);
                }
                else
                {
                    XTransform.ActiveGameobject(RewardShows[0].GoldBrick.transform.parent, false);
                }

            }
        }
        else
        {
            RewardShows[0].Obj.SetActive(false);
        }
        if (!string.IsNullOrEmpty(config.SecondAward))
        {
            RewardShows[1].Obj.SetActive(true);
            jar = JsonConvert.DeserializeObject<JArray>(config.SecondAward);
            if (jar != null)
            {
                RewardShows[1].Chips.text = TexasUtility.ToChipString((long)jar[0][1], true);
                if (jar.Count == 2)
                {
                    XTransform.ActiveGameobject(RewardShows[1].GoldBrick.transform.parent, true);
                    RewardShows[1].GoldBrick.text = "x" + TexasUtility.ToChipString((long)jar[1][1], true);
                }
                else
                {
                    XTransform.ActiveGameobject(RewardShows[1].GoldBrick.transform.parent, false);
                }

            }
        }
        else
        {
            RewardShows[1].Obj.SetActive(false);
        }
        if (!string.IsNullOrEmpty(config.ThirdAward))
        {
            RewardShows[2].Obj.SetActive(true);
            jar = JsonConvert.DeserializeObject<JArray>(config.ThirdAward);
            if (jar != null)
            {
                RewardShows[2].Chips.text = TexasUtility.ToChipString((long)jar[0][1], true);
                if (jar.Count == 2)
                {
                    XTransform.ActiveGameobject(RewardShows[2].GoldBrick.transform.parent, true);
                    RewardShows[2].GoldBrick.text = "x" + TexasUtility.ToChipString((long)jar[1][1], true);
                }
                else
                {
                    XTransform.ActiveGameobject(RewardShows[2].GoldBrick.transform.parent, false);
                }

            }
        }
        else
        {
            RewardShows[2].Obj.SetActive(false);
        }

    }

    void OnClickStartRound1()
    {
        // The chip check is skipped when free tickets cover the level or a second-round ticket is
        // held; otherwise too few chips opens the chip purchase panel instead of searching.
        if (GameApp.MainPlayer.ChampionFreeTickets < m_level && !m_haveRound2Ticket)
        {
            var cost = D_Champion_Table.Find(m_level).Bet;
            if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < cost)
            {
                GameApp.RechargeSystem.ShowBuyChipPanel();
                return;
            }
        }

        // Requests a championship table at this level with the config row's seat count.
        GameApp.TexasPokerSystem.C2GFindUsableTXPokerTable((int)TexasPokerModel.Championship, m_level, D_Champion_Table.Find(m_level).SeatNum);
    }

    void OnClickStartRound2()
    {
        ChampionTicketInfo ticket;
        // With no held ticket but a purchasable one, the click buys it; with a held ticket it
        // searches for a table the same way as round 1.
        if (!m_haveRound2Ticket && GameApp.TexasPokerSystem.ChampionTickets.TryGetValue(m_level, out ticket))
        {
            GameApp.TexasPokerSystem.C2GBuySecondTurnTicket(ticket);
        }
        else
        {
            GameApp.TexasPokerSystem.C2GFindUsableTXPokerTable((int)TexasPokerModel.Championship, m_level, D_Champion_Table.Find(m_level).SeatNum);
        }
    }

    void InitTableShow()
    {
        var goldBrickCount = GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.GOLDEN);
        // Needs at least 20 images, with brick icons at odd indices: 3 gold bricks activates
        // indices 1, 3 and 5 and hides 7 through 19.
        for (int i = 0; i < 10; i++)
        {
            XTransform.ActiveGameobject(goldBrickImages[i * 2 + 1], i < goldBrickCount);
        }
        XUIUtility.Format(GoldBrick, goldBrickCount);
        // No config rows means no level range, so the slider and step buttons are disabled and no
        // level is shown.
        if (D_Champion_Table.List.Count == 0)
        {
            XTransform.IsEnable(SelectSlider, false);
            XTransform.IsEnable(AddButton, false);
            XTransform.IsEnable(MinusButton, false);
            return;
        }

        // Keeps the slider's relative position across the range change: value 3 in 1..5 gives 0.5,
        // which becomes 5 in a new range 1..9.
        var percent = ((SelectSlider.value - SelectSlider.minValue) / (SelectSlider.maxValue - SelectSlider.minValue));
        // The range comes from the first and last list entries, so it matches the levels only if
        // the list is ordered by Level.
        SelectSlider.minValue = D_Champion_Table.List.First().Level;
        SelectSlider.maxValue = D_Champion_Table.List.Last().Level;
        SelectSlider.value = SelectSlider.minValue + (SelectSlider.maxValue - SelectSlider.minValue) * percent;
        // Called directly because a slider value that did not move fires no change event; if it
        // did move, the listener has already refreshed and this call returns early.
        OnValueChanged(SelectSlider.value);
    }

    public override void Open()
    {
        base.Open();
        // Each open refreshes the gold bricks and slider range after the base open.
        InitTableShow();
    }
}
