/*
 * Shows the championship result screen and lets the player re-enter the same level. SetNoInfo must
 * run before any button press because it stores the level that OnClickPlayAgain uses. It picks the
 * win layout for turn 1 place 1 and the lose layout otherwise, and the win layout starts a
 * 60-second countdown that triggers play-again at zero. OnClickPlayAgain checks tickets and chips,
 * then closes the panel either way.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine.UI;

public class Panel_LoseMatch : Panel_LoseMatchVw
{
    protected Image[] GoldBricks;
    IReactiveProperty<int> timer;
    private int m_level;

    protected override void Awake()
    {
        base.Awake();
        OKBtn.onClick.AddListener(OnClickPlayAgain);
        CloseBtn.onClick.AddListener(() => GameApp.Gui.CloseUI(this));
        // Without the includeInactive flag, only active child images are collected.
        GoldBricks = GoldBrickGrid.GetComponentsInChildren<Image>();
    }

    private void OnClickPlayAgain()
    {
        var config = D_Champion_Table.Find(m_level);
        // Chip purchase opens only when there is no held ticket, no free ticket covering the level
        // and too few chips; otherwise it searches for a table.
        if (!GameApp.MainPlayer.ChampionTickets.Contains(m_level)
            && GameApp.MainPlayer.ChampionFreeTickets < config.Level
            && GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < config.Bet)
        {
            GameApp.RechargeSystem.ShowBuyChipPanel();
        }
        else
        {
            GameApp.TexasPokerSystem.C2GFindUsableTXPokerTable((int) TexasPokerModel.Championship, m_level, config.SeatNum);
        }
        GameApp.Gui.CloseUI(this);
    }

    public void SetNoInfo(int level, int turn, int no, long chipAward, long goldbricks, bool isTie)
    {
        m_level = level;
        if (turn == 1 && no == 1)
        {
            XTransform.ActiveGameobject(WinContent, true);
            XTransform.ActiveGameobject(LoseContent, false);
            MedalImage.sprite = GameApp.Gui.LoadSprite($"ChampionMatch/uicon_jp_{no}");
            XUIUtility.Format(WinText, TexasUtility.ToChipString(chipAward, true));
            
            // Do formats each new value into TimeText, Sample passes the latest value on once per
            // second, and the subscriber writes that value minus one back, so the display counts
            // down one step per second from 60; AddTo ties the chain to this component.
            timer = new ReactiveProperty<int>(60);
            timer.Do((x) => XUIUtility.Format(TimeText, x)).Sample(TimeSpan.FromSeconds(1)).Subscribe((x) =>
            {
                // At zero it triggers play-again, which also closes the panel.
                if (x <= 0)OnClickPlayAgain();
                timer.Value = x - 1;
            }).AddTo(this);
           
            EndText.text = XLocale.Lan(1013);
            OKBtnText.text = XLocale.Lan(1014);
        }
        else
        {
            XTransform.ActiveGameobject(WinContent, false);
            XTransform.ActiveGameobject(LoseContent, true);
            XUIUtility.Format(GoldBrickText, goldbricks);
            for (int i = 0; i < GoldBricks.Length; i++)
            {
                // Slots at or past the brick count get the empty background, e.g. 2 bricks in 5
                // slots dims slots 2 to 4; lower slots keep their sprite.
                if (i >= goldbricks)
                {
                    GoldBricks[i].sprite = GameApp.Gui.CommonAtlas.GetSprite("bar_goldbrick_bg");
                }
            }
            MedalImage.sprite = GameApp.Gui.LoadSprite($"ChampionMatch/uicon_jp_{no}");
            EndText.text = XLocale.Lan(1015);
            OKBtnText.text = XLocale.Lan(1016);
        }
        // The title depends only on turn, in both layouts.
        TitleText.text = turn == 1 ? XLocale.Lan(1017) : XLocale.Lan(1018);
        MedalImage.SetNativeSize();
    }
}
