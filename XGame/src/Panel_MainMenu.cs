/*
 * Drives the lobby screen. It binds buttons to open other panels or send requests, and keeps the
 * player's name, level, VIP, chips, head icon, online-reward progress, activities and ad bonuses
 * on screen. Awake wires the click handlers. Start subscribes to reactive counters from the
 * red-dot and ad systems. OnEnable refreshes everything from GameApp.MainPlayer and registers
 * event-center listeners, which OnDisable removes. Open starts the training exam while it is
 * unpassed, and OnLocalization rebuilds the texts whose wording depends on the language.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class Panel_MainMenu : Panel_MainMenuVw, ILocalization
{
    protected override void Awake()
    {
        base.Awake();
        m_useTween = false;
        AutoMatchBtn.onClick.AddListener(ClickAutoMatch);
        PokerTableBtn.onClick.AddListener(ClickPokerTable);
        DushBtn.onClick.AddListener(ClickDushTable);
        KnockoutMatchBtn.onClick.AddListener(ClickKnockoutMatchBtn);
        ChampionMatchBtn.onClick.AddListener(ClickChampionshipBtn);
        RewardBtn.onClick.AddListener(ClickRewardBtn);
        EmailBtn.onClick.AddListener(ClickMailBtn);
        VIPBarBtn.onClick.AddListener(ClickVIPBarBtn);
        TaskBtn.onClick.AddListener(ClickTaskBtn);
        RankBtn.onClick.AddListener(ClickRankBtn);
        FriendBtn.onClick.AddListener(ClickFriendBtn);
        SlotsBtn.onClick.AddListener(ClickSlotsBtn);
        BuyChipsBtn.onClick.AddListener(ClickBuyChipsBtn);
        TrainingBtn.onClick.AddListener(ClickTrainingBtn);
        SettingBtn.onClick.AddListener(ClickSettingBtn);
        Facebook.onClick.AddListener(ClickFacebookBtn);
        GetChipsBtn.onClick.AddListener(ClickGetChipsBtn);
       
        // Clicks on RoleIcon come through an XEventTrigger listener whose callback receives the
        // GameObject. This assignment replaces any earlier onClick handler.
        XEventTrigger.GetListener(RoleIcon.gameObject).onClick = OpenMyPlayerInfoPanel;
    }

    protected override void Start()
    {
        base.Start();
        // AddTo(this) disposes each subscription when this object is destroyed, so values keep
        // flowing while the panel is merely hidden.
        GameApp.RedSystem.MailTotalNum     .Subscribe(value => { Widget_Point_Red_Email.SetNum(value); }).AddTo(this);
        GameApp.RedSystem.SlotsTotalNum    .Subscribe(value => { Widget_Point_Red_Slots.SetNum(value); }).AddTo(this);
        GameApp.RedSystem.TaskTotalNum     .Subscribe(value => { Widget_Point_Red_Task .SetNum(value); }).AddTo(this);
        GameApp.RedSystem.RewardTotalNum   .Subscribe(value => { Widget_Point_Red_Reward.SetNum(value); }).AddTo(this);
        // The chip video background shows only while the lobbyBonus value is above zero.
        GameApp.ADSystem.DrawAdInfos[ADSystem.AdPlacementId.lobbyBonus].Subscribe(x =>
        {
            XTransform.ActiveGameobject(VideoChipsBG, x > 0);
        }).AddTo(this);
        GameApp.ADSystem.DrawAdInfos[ADSystem.AdPlacementId.freePlay].Subscribe(x =>
        {
            // FreeTable needs all three conditions: a freePlay value above zero, a level of at
            // least FreePlayMinLv, and chips below FreePlayMinChip. For example, with a minimum of
            // 1000 chips, a player holding 999 sees it and one holding 1000 does not.
            XTransform.ActiveGameobject(FreeTable, x > 0 && GameApp.MainPlayer.Level >= GameApp.ADSystem.FreePlayMinLv
                                                         && GameApp.ADSystem.FreePlayMinChip > GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP));
        }).AddTo(this);
        
        // The cooldown refreshes the timer text and enables the ad button only at zero.
        GameApp.ADSystem.LobbyBonusCD.Subscribe(x=>
        {
            UpdateVideoText(x);
            XTransform.IsEnable(LookAdBtn, x == 0);
        }).AddTo(this);
        LookAdBtn.OnClickAsObservable().Subscribe(t =>
        {
            GameApp.ADSystem.ShowRewardVideo(ADSystem.AdPlacementId.lobbyBonus);
        }).AddTo(this);
    }

    private void UpdateVideoText(long time)
    {
        if (time > 0)
        {
            // A positive remaining time uses text 1678 with a countdown. Zero or less uses text
            // 1679 with just the reward amount.
            VideoChipsInfo.text = XLocale.Format(1678, TimeUtility.ToTimerString(time), GameApp.ADSystem.LobbyBonusRewardChips);
        }
        else
        {
            VideoChipsInfo.text = XLocale.Format(1679, GameApp.ADSystem.LobbyBonusRewardChips);
        }
    }
    
    private void OpenMyPlayerInfoPanel(GameObject obj)
    {
        GameApp.PlayerSystem.OpenPlayerInfoPanel(GameApp.MainPlayer.ID, Panel_PlayerInfo.EPanelType.Info);
    }

    private void ClickChampionshipBtn()
    {
        // Each handler like this one opens its panel only when it is not already shown. A hidden
        // but registered panel is reused by OpenUI.
        if (!GameApp.Gui.IsOpenUI("Panel_ChampionTable"))
        {
            GameApp.Gui.OpenUI<Panel_ChampionTable>("Panel_ChampionTable");
        }
    }

    private void ClickPokerTable()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_SelectTable"))
        {
            GameApp.Gui.OpenUI<Panel_SelectTable>("Panel_SelectTable");
        }
    }

    private void ClickDushTable()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_DushPoker"))
        {
            GameApp.Gui.OpenUI<Panel_DushPoker>("Panel_DushPoker");
        }
    }

    private void ClickAutoMatch()
    {
        // With fewer than 20 chips, a notice is shown whose callback opens the buy-chip panel, and
        // no match is requested.
        if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < 20)
        {
            Panel_SystemNotice.ShowNotice(XLocale.Lan(1364), delegate
            {
                GameApp.RechargeSystem.ShowBuyChipPanel();
            });
            return;
        }
        // Otherwise the table search is sent in AutoMatch mode.
        GameApp.TexasPokerSystem.C2GFindUsableTXPokerTable((int)TexasPokerModel.AutoMatch, 0, 0);
    }

    private void ClickKnockoutMatchBtn()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_SelectKnockout"))
        {
            GameApp.Gui.OpenUI<Panel_SelectKnockout>("Panel_SelectKnockout");
        }
    }

    private void ClickGetChipsBtn()
    {
        GameApp.OnlineRewardSystem.C2GReqReceiveOnlineReward();
    }

    private void ClickRewardBtn()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_Rewards"))
        {
            GameApp.Gui.OpenUI<Panel_Rewards>("Panel_Rewards");
        }
    }

    private void ClickMailBtn()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_Mail"))
        {
            GameApp.Gui.OpenUI<Panel_Mail>("Panel_Mail");
        }
    }

    private void ClickVIPBarBtn()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_VIP"))
        {
            GameApp.Gui.OpenUI<Panel_VIP>("Panel_VIP");
        }
    }

    private void ClickTaskBtn()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_Dailytask"))
        {
            GameApp.Gui.OpenUI<Panel_Dailytask>("Panel_Dailytask");
        }
    }

    private void ClickRankBtn()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_Rank"))
        {
            GameApp.Gui.OpenUI<Panel_Rank>("Panel_Rank");
        }
    }

    private void ClickFriendBtn()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_Friend"))
        {
            GameApp.Gui.OpenUI<Panel_Friend>("Panel_Friend");
        }
    }

    private void ClickSlotsBtn()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_SlotMachine"))
        {
            GameApp.Gui.OpenUI<Panel_SlotMachine>("Panel_SlotMachine");
        }
    }

    private void ClickBuyChipsBtn()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_Recharge"))
        {
            GameApp.Gui.OpenUI<Panel_Recharge>("Panel_Recharge");
        }
    }

    private void ClickTrainingBtn()
    {
        // Training and Setting skip the IsOpenUI check. OpenUI on a shown panel only re-parents it
        // and returns without reopening.
        GameApp.Gui.OpenUI<Panel_TraniningCamp>("Panel_TraniningCamp");
    }

    private void ClickSettingBtn()
    {
        GameApp.Gui.OpenUI<Panel_Setting>("Panel_Setting");
    }

    private void ClickFacebookBtn()
    {
        GameApp.FaceBookSystem.OnFacebookBtnClick();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Without a main player the on-screen values are left unchanged, but the listeners and
        // audio still start.
        if (GameApp.MainPlayer != null)
        {
            UpdatePlayerName();
            UpdatePlayerAttributeShow();
            UpdateLevel();
            UpdateVipLevel();
            UpdateHead();
            UpdateOnlineRewardInfo();
            UpdateActivity();
            UpdateRechargeAdd();
            UpdateWatchShow();
        }
        // Each of these five listeners is removed in OnDisable with the same event name and
        // method.
        EventCenterSystem.AddEventListener("MainPlayerAttributeUpdate", PlayerAttributeUpdateListener);
        EventCenterSystem.AddEventListener("MainPlayerLevelUp", MainPlayerLevelUpListener);
        EventCenterSystem.AddEventListener("MainPlayerVipLevelUp", MainPlayerVipLevelUpListener);
        EventCenterSystem.AddEventListener("MainPlayerNameChange", MainPlayerNameChangeListener);
        EventCenterSystem.AddEventListener("MainPlayerHeadChange", MainPlayerHeadChangeListener);
        GameAudio.Play(GlobalConstValue.AudioConfigID_16, GameAudioChannel.Sound);
        GameAudio.Play(GlobalConstValue.AudioConfigID_1, GameAudioChannel.Music, 0f, -1);
    }

    protected override void OnDisable()
    {
        EventCenterSystem.RemoveEventListener("MainPlayerAttributeUpdate", PlayerAttributeUpdateListener);
        EventCenterSystem.RemoveEventListener("MainPlayerLevelUp", MainPlayerLevelUpListener);
        EventCenterSystem.RemoveEventListener("MainPlayerVipLevelUp", MainPlayerVipLevelUpListener);
        EventCenterSystem.RemoveEventListener("MainPlayerNameChange", MainPlayerNameChangeListener);
        EventCenterSystem.RemoveEventListener("MainPlayerHeadChange", MainPlayerHeadChangeListener);
        // Stops all audio, not only the two clips started in OnEnable.
        GameAudio.StopAllAudio();
        base.OnDisable();
    }

    private void PlayerAttributeUpdateListener(object param)
    {
        UpdatePlayerAttributeShow();
    }
    
    /// <summary>
    /// 角色属性变化
    /// </summary>
    private void UpdatePlayerAttributeShow()
    {
        // Runs over every PlayerAttributeType value on any attribute event, so one update
        // refreshes exp, VIP exp, chips and the slot ticket count together.
        XCSharp.TraverseEnum<PlayerAttributeType>((type)=>
        {
            switch (type)
            {
                case PlayerAttributeType.MONEY:
                    break;
                case PlayerAttributeType.EXP:
                    UpdateMainPlayerExp();
                    break;
                case PlayerAttributeType.VIP_EXP:
                    UpdateVipExp();
                    break;
                case PlayerAttributeType.GOLDEN:
                    break;
                case PlayerAttributeType.CHIP:
                    long chips = GameApp.MainPlayer.GetPlayerAttribute(type);
                    MyChipsText.text = chips.ToString("N0");
                    // This only hides FreeTable. Showing it again depends on the freePlay
                    // subscription in Start.
                    if (chips>=GameApp.ADSystem.FreePlayMinChip)
                    {
                        XTransform.ActiveGameobject(FreeTable, false);
                    }
                    break;
                case PlayerAttributeType.BLASTER_TICKET:
                    GameApp.SlotMachineSystem.UpdateUsableCount();
                    break;
                case PlayerAttributeType.VIP_CARD:
                    break;
            }
        });
    }
    
    /// <summary>
    /// 角色升级了
    /// </summary>
    private void MainPlayerLevelUpListener(object param)
    {
        UpdateLevel();
        UpdateMainPlayerExp();
    }

    /// <summary>
    /// 刷新等级
    /// </summary>
    private void UpdateLevel()
    {
        LvNum.text = GameApp.MainPlayer.Level.ToString();
    }

    /// <summary>
    /// 刷新经验
    /// </summary>
    private void UpdateMainPlayerExp()
    {
        if (D_Level.Find(GameApp.MainPlayer.Level) == null)
        {
            XDebug.LogError("D_Level can't find level:" + GameApp.MainPlayer.Level);
            LvBar.fillAmount = 0;
            return;
        }
        // Progress is the current exp over the level row's Exp. For example, 300 of 1200 gives
        // 0.25.
        LvBar.fillAmount = (float) GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.EXP) / D_Level.Find(GameApp.MainPlayer.Level).Exp;
    }

    /// <summary>
    /// VIP等级提升
    /// </summary>
    private void MainPlayerVipLevelUpListener(object param)
    {
        UpdateVipLevel();
        UpdateVipExp();
    }

    private void UpdateVipExp()
    {
        // VIP 0, a level without a row or a zero point value leaves the bar empty and avoids dividing by zero.
        int exp = GameApp.MainPlayer.Vip > 0 && D_Vip.Find(GameApp.MainPlayer.Vip) != null ? D_Vip.Find(GameApp.MainPlayer.Vip).Point : 0;
        // For example, 50 VIP exp against 200 points fills a quarter of the bar.
        VIPBar.fillAmount = exp > 0 ? (float)GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.VIP_EXP) / exp : 0;
    }

    private void UpdateVipLevel()
    {
        VIPIcon.sprite = VipSystem.GetVipIcon(GameApp.MainPlayer.Vip);
    }

    private void MainPlayerNameChangeListener(object param)
    {
        UpdatePlayerName();
    }

    private void UpdatePlayerName()
    {
        RoleName.text = GameApp.MainPlayer.Name;
    }

    private void MainPlayerHeadChangeListener(object param)
    {
        UpdateHead();
    }

    private void UpdateHead()
    {
        int headId;
        // A Head that is not an integer is treated as an image URL and handed to XDownloadTexture.
        // An integer such as "12" selects a built-in head sprite by id.
        if (!int.TryParse(GameApp.MainPlayer.Head, out headId))
        {
            RoleIcon.GetComponent<XDownloadTexture>().URL = GameApp.MainPlayer.Head;
        }
        else
        {
            RoleIcon.sprite = PlayerSystem.GetPlayerHeadIcon(headId);
        }
    }

    /// <summary>
    /// 刷新获取金币的倒计时
    /// </summary>
    public void UpdateOnlineRewardTime()
    {
        long time = GameApp.OnlineRewardSystem.CountDown;
        // At the last stage, text 1005 replaces the countdown. Otherwise, text 1006 shows the next
        // stage's chips and the remaining time.
        if (GameApp.OnlineRewardSystem.CurStage == GameApp.OnlineRewardSystem.MaxStage)
        {
            ChipsInfo.text = XLocale.Lan(1005);
        }
        else
        {
            ChipsInfo.text = XLocale.Format(1006, TexasUtility.ToChipString(GameApp.OnlineRewardSystem.NextStageChipCount), TimeUtility.ToTimerString(time));
        }
    }

    /// <summary>
    /// 刷新在线时间进度
    /// </summary>
    public void UpdateOnlineRewardInfo()
    {
        // Progress is the stage over MaxStage. For example, stage 2 of 5 gives 0.4. A MaxStage of
        // zero gives NaN or infinity here.
        Program.fillAmount = (float)GameApp.OnlineRewardSystem.CurStage / GameApp.OnlineRewardSystem.MaxStage;
        string rewardChips = string.Empty;
        // At stage zero or below, the claim button is disabled and the reward text is formatted
        // with an empty string.
        if (GameApp.OnlineRewardSystem.CurStage <= 0)
        {
            XTransform.IsEnable(GetChipsBtn, false);
        }
        else
        {
            XTransform.IsEnable(GetChipsBtn, true);
            rewardChips = TexasUtility.ToChipString(GameApp.OnlineRewardSystem.CurTotalChipCount);
        }
        GetRewardTxt.text = XLocale.Format(1007, rewardChips);
        UpdateOnlineRewardTime();
    }

    /// <summary>
    /// 刷新活动
    /// </summary>
    public void UpdateActivity()
    {
        var list = GameApp.ActivitySystem.ActivityDic.Values.ToList();
        int i = 0;
        // Fills the existing children in order, one activity each. Extra children are hidden, and
        // activities beyond the child count are not shown. With 3 activities and 5 children, the
        // first 3 show and the last 2 hide.
        foreach (Transform child in ActivityLayout)
        {
            if (i >= list.Count)
            {
                XTransform.ActiveGameobject(child, false);
                continue;
            }

            XTransform.ActiveGameobject(child, true);
            XUtility.FindOrCreateComponent<Widget_ActivityIcon>(child.gameObject).SetData(list[i]);
            i++;
        }
        // Marks the layout dirty so it is recalculated after children were shown or hidden.
        LayoutRebuilder.MarkLayoutForRebuild(ActivityLayout);
    }

    /// <summary>
    /// 刷新充值加成比例
    /// </summary>
    public void UpdateRechargeAdd()
    {
        // A TotalAdd of 15 shows the image and "+15%". At zero the image hides, but the text is
        // still written.
        XTransform.ActiveGameobject(TotalImage, GameApp.RechargeSystem.TotalAdd > 0);
        TotalAddText.text = "+" + GameApp.RechargeSystem.TotalAdd + "%";
    }

    public void UpdateWatchShow()
    {
        XTransform.ActiveGameobject(Watch, GameApp.PlayerSystem.IsShowWatch);
    }

    public override void Open()
    {
        base.Open();
        // Every Open checks the Answer training. Until it is passed, the exam panel is opened on
        // top and started.
        if (!GameApp.MainPlayer.HasPassTraining(TrainingType.Answer))
        {
            var panel_examination = GameApp.Gui.OpenUI<Panel_TxExaminations>("Panel_TxExaminations");
            panel_examination.StartExamination();
        }
    }

    public void OnLocalization()
    {
        // Both texts are built from localized formats with live values, so they are rebuilt when
        // the language changes.
        UpdateOnlineRewardTime();
        UpdateVideoText(GameApp.ADSystem.LobbyBonusCD.Value);
    }
}
