using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class Panel_SlotMachine : Panel_SlotMachineVw
{
    public List<Button> BuyBtnList;
    private BlasterResult resultInfo;
    private bool isRollBonus;
    public int RollBonusTime = 2;
    private float rollBonusTime;
    private float rollBonusNum;
    private int rollBonusAddNum;
    private const float rollBonusSpaceTime = 0.05f;//增加速率（0.05秒增加一次）

    private const float FLICKER_TIME_SPACE = 0.2f; //闪烁间隔时间（0.2秒）
    private const int FLICKER_TIMES = 5;  //闪烁次数

    private int flickerTimes;
    private bool isFlicker;      //结果闪烁中
    private float multiple;
    private bool isRolling;

    /// <summary>
    /// 底池
    /// </summary>
    private IReactiveProperty<long> m_ChipPot;

    protected override void Awake()
    {
        base.Awake();
        m_useTween = false;
        CloseBtn.onClick.AddListener(Close);
        AwardBtn.onClick.AddListener(OpenAwardTable);
        SlotMachine.AllRollEnd = AllRollEnd;
        Joystick.StartRoll = StartRoll;

        // Multiplier shown in the VIP text and applied to the award once the flashing ends; the
        // privilege value is divided by ten, so 15 gives 1.5; a level without one (VIP 0) pays x1.
        multiple = Mathf.Max(10, VipSystem.GetVipPrivilegeValue(VipSystem.EPrivilegeType.SlotMachion, GameApp.MainPlayer.Vip)) / 10f;

        XUIUtility.Format(VipText, VipSystem.GetVipName(GameApp.MainPlayer.Vip), multiple);

        VIPBg.sprite = GameApp.Gui.CommonAtlas.GetSprite("label_5_" + GameApp.MainPlayer.Vip);
        Bonus.text = "0";

        //底池赋值
        m_ChipPot = new ReactiveProperty<long>();
        // Whenever the pot is positive, it is shown and then raised by one a second later, unless
        // the server sent a new value meanwhile; that raise fires the chain again, so the figure
        // ticks up once per second from the latest value.
        m_ChipPot.Where(x => x > 0).Do(x => TotalPrizePool.text = x.ToString("N0")).Delay(System.TimeSpan.FromSeconds(1)).Subscribe(x => { if (m_ChipPot.Value == x) m_ChipPot.Value++; }).AddTo(this);

        XTransform.ActiveGameobject(Effect_Arrow, true);
    }

    private void UpdateTickets()
    {
        var tickets = GameApp.SlotMachineSystem.Tickets;
        for (int i = 0; i < tickets.Count; i++)
        {
            // Assumes BuyBtnList has at least as many buttons as the server sends tickets.
            var btn = BuyBtnList[i];
            var ticket = tickets[i];

            // Each panel-info reply replaces the button's BuyTimes listener (one click, one payment).
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                BuyTimes(ticket);
            });

            XUIUtility.Format(XTransform.FindInChild(btn, "Times").GetComponent<Text>(), tickets[i].TicketsNum);
            // Cash is divided by 100 before the currency symbol is added, so 600 shows as 6.00.
            XTransform.FindInChild(btn, "Money").GetComponent<Text>().text = TexasUtility.AddCurrencySymbol(tickets[i].Cash / 100f);
        }
    }

    private void Update()
    {
        if (isRollBonus)
        {
            rollBonusTime += Time.unscaledDeltaTime;

            // The count-up step waits while flashing, so the same timer can serve as the flash
            // interval.
            if (rollBonusTime >= rollBonusSpaceTime && !isFlicker)
            {
                rollBonusNum += rollBonusAddNum;
                // The last step snaps to the exact Award, because rollBonusAddNum is truncated and
                // may not divide it evenly.
                if (rollBonusNum >= resultInfo.Award)
                {
                    Bonus.text = resultInfo.Award.ToString("N0");
                    isFlicker = true;
                }
                else
                {
                    Bonus.text = "+" + rollBonusNum.ToString("N0");
                }

                // Subtracting rather than zeroing keeps leftover time, so a long frame does not
                // slow the count-up.
                rollBonusTime -= rollBonusSpaceTime;
            }

            if (isFlicker)
            {
                if (rollBonusTime >= FLICKER_TIME_SPACE)
                {
                    Bonus.color = flickerTimes % 2 == 0 ? Color.white : Color.yellow;
                    flickerTimes++;
                    rollBonusTime = 0;
                }

                // After FLICKER_TIMES colour switches (5 × 0.2s) the final text becomes Award ×
                // multiple, and the panel can be closed again.
                if (flickerTimes == FLICKER_TIMES)
                {
                    rollBonusTime = 0;
                    flickerTimes = 0;
                    isFlicker = false;
                    isRollBonus = false;
                    Bonus.text = (resultInfo.Award * multiple).ToString("N0");
                    GameAudio.Play(GlobalConstValue.AudioConfigID_27);
                    isRolling = false;
                }

            }
        }
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public override void Open()
    {
        base.Open();
        //向服务器请求老虎机界面信息
        GameApp.SlotMachineSystem.C2GReqBlasterPanelToGame();
        Effect_Arrow.GetComponent<XEffctAutoSortingOrder>().Sort();

    }

    public override void Close()
    {
        // Closing is ignored until the result has finished counting and flashing.
        if (!isRolling)
        {
            base.Close();
        }
    }

    private void OpenAwardTable()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_AwardTable"))
        {
            GameApp.Gui.OpenUI<Panel_AwardTable>("Panel_AwardTable");
        }
    }

    private void BuyTimes(BlasterTicket ticket)
    {
        GameApp.SlotMachineSystem.C2GReqBuyBlasterTicket(ticket);
    }

    private void StartRoll()
    {
        if (Effect_Arrow.gameObject.activeInHierarchy)
        {
            XTransform.ActiveGameobject(Effect_Arrow, false);
        }

        // The arrow hint hides on the first pull even if the pull is then ignored.
        if (SlotMachine.IsRolling)
        {
            return;
        }

        //次数用完
        if (GameApp.SlotMachineSystem.UsableCount <= 0)
        {
            BuyBtnList[0].onClick?.Invoke();
            return;

        }

        GameAudio.Play(GlobalConstValue.AudioConfigID_21);

        // Reels start before the result request, so the spin shows at once; the result reaches
        // Bingo later.
        SlotMachine.StartRolls();
        isRolling = true;
        //向服务器请求老虎机中奖结果
        GameApp.SlotMachineSystem.C2GBlasterToGame();
    }

    /// <summary>
    /// 滚动全部结束
    /// </summary>
    private void AllRollEnd()
    {
        rollBonusNum = 0;
        // The award is split over RollBonusTime / 0.05 steps; with RollBonusTime 2 that is 40
        // steps, so an award of 1000 rises by 25 each step. Awards under 40 rise by 1 each step, so
        // the count still reaches the award.
        rollBonusAddNum = Mathf.Max(1, (int)(resultInfo.Award / (RollBonusTime / rollBonusSpaceTime)));
        isRollBonus = true;
        GameAudio.Play(GlobalConstValue.AudioConfigID_26);
    }

    public void UpdateData()
    {
        var top = GameApp.SlotMachineSystem.TopInfo;
        m_ChipPot.Value = top.CurPot;
        PlayerName.text = string.IsNullOrEmpty(top.LastWinnerName) ? "???" : top.LastWinnerName;
        PlayerBonus.text = top.LastPot == 0 ? "???" : top.LastPot.ToString("N0");
        if (!string.IsNullOrEmpty(top.LastWinnerIcon))
        {
            HeadIcon.sprite = PlayerSystem.GetPlayerHeadIcon(top.LastWinnerIcon);
        }
        UpdateTickets();
        UpdateTimes();
    }


    public void UpdateTimes()
    {
        Times.text = GameApp.SlotMachineSystem.UsableCount.ToString();
    }

    /// <summary>
    /// Stores the server result for the count-up and sends the three reel symbol IDs the reels must
    /// stop on.
    /// </summary>
    public void Bingo(BlasterResult resultInfo)
    {
        this.resultInfo = resultInfo;
        var awards = new int[] { resultInfo.First, resultInfo.Second, resultInfo.Third };
        SlotMachine.SetAward(awards);

    }
}
