/*
 * Shows one seated poker player by binding the fields of a SeatPlayerModel to text, icons, a turn
 * timer and two card widgets. Awake creates the two cards; assigning SeatPlayer runs Subscribe,
 * which rebuilds every binding in one CompositeDisposable that OnDisable clears. Card layout and
 * faces are redrawn through ShowPokerStyle and ShowPokerCard: from Subscribe when the card value
 * is 0, from FlyCard when dealing, and from ShowdownCard at settlement. Clicks on a card toggle
 * that card's entry in the model's EyesState, refresh the eye markers and send the packed pair to
 * the server.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using UnityEngine.Events;

public class Widget_SeatPlayer : Widget_SeatPlayerVw
{
    public GameObject mWidget_PokerCard;
    protected ReactiveCollection<Widget_PokerCard> PokerCards;

    private SeatPlayerModel m_SeatPlayerModel;

    private Sprite m_CachedSprite;

    /// <summary>
    /// Holds every subscription made by Subscribe so a rebind or OnDisable can drop them together.
    /// </summary>
    private CompositeDisposable m_Disposers = new CompositeDisposable();

    /// <summary>
    /// 交互靠左布局
    /// </summary>
    bool inLeft = false;

    public bool InLeft
    {
        get
        {
            return inLeft;
        }

        set
        {
            inLeft = value;
            // A scale of -1 on x mirrors the whole card group horizontally for seats laid out on
            // the left.
            OtherCardsNode.localScale = value ? new Vector3(-1f, 1f, 1f) : Vector3.one;
        }
    }

    public SeatPlayerModel SeatPlayer
    {
        get
        {
            return m_SeatPlayerModel;
        }
        set
        {
            // Assigning null stores the value but does not call Subscribe, so no new bindings are
            // made.
            m_SeatPlayerModel = value;
            if (m_SeatPlayerModel != null)
            {
                Subscribe();
            }
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // Keeps the gift button's default sprite so the GiftId binding can restore it when a gift
        // id has no table entry.
        m_CachedSprite = GiftBtn.GetComponent<Image>().sprite;

        // The collection always holds exactly two cards, and the rest of the class indexes them as
        // 0 and 1.
        PokerCards = new ReactiveCollection<Widget_PokerCard>
        {
            XTransform.AddChild(OtherCardPos1.gameObject, mWidget_PokerCard).GetComponent<Widget_PokerCard>(),
            XTransform.AddChild(OtherCardPos2.gameObject, mWidget_PokerCard).GetComponent<Widget_PokerCard>(),
        };

        // SetParent with worldPositionStays false keeps this 0.8 local scale when the cards are
        // later moved between position nodes.
        PokerCards[0].transform.localScale = 0.8f * Vector3.one;
        PokerCards[1].transform.localScale = 0.8f * Vector3.one;

        PokerCards[0].OnClickPoker += OnClickPoker;
        PokerCards[1].OnClickPoker += OnClickPoker;
    }

    protected void Subscribe()
    {
        // Clear disposes the bindings of any previously assigned model before new ones are added.
        m_Disposers.Clear();
        //订阅数据属性
        m_SeatPlayerModel.PlayerName.SubscribeToText(this.PlayerName).AddTo(m_Disposers);
        //筹码数量
        m_SeatPlayerModel.ChipSum.Subscribe(x =>
        {
            // Format "N0" adds group separators and no decimals, so 1234567 shows as 1,234,567
            // under an English culture.
            Chips.text = x.ToString("N0");
        }).AddTo(m_Disposers);
        //玩家等级
        m_SeatPlayerModel.PlayerLevel.Subscribe(lv =>
        {
            LvText.text = "Lv." + lv;
        }).AddTo(m_Disposers);

        //玩家头像

        m_SeatPlayerModel.PlayerIcon.Subscribe(x =>
        {
            int iconId;
            // A numeric string picks a built-in head sprite by id; any other string is treated as
            // a download URL.
            if (!int.TryParse(x, out iconId))
            {
                HeadIcon.GetComponent<XDownloadTexture>().URL = x;
            }
            else
            {
                HeadIcon.sprite = PlayerSystem.GetPlayerHeadIcon(iconId);
            }
        }).AddTo(m_Disposers);

        //玩家状态
        m_SeatPlayerModel.PlayerState.Select(x => x == PlayerState.Sit ||
            x == PlayerState.Exchange ||
            x == PlayerState.AFK
        ).Subscribe(x =>
        {
            XTransform.ActiveGameobject(PlayerStateBg, x);
            if (x)
            {
                // The label only changes when the background is shown, that is for Sit, Exchange
                // or AFK.
                PlayerStateText.text = TexasUtility.GetPlayerStateString(m_SeatPlayerModel.PlayerState.Value);
            }
        }).AddTo(m_Disposers);

        //玩家操作
        m_SeatPlayerModel.Operate.Where(x => x >= TexasPokerOperation.None)
               .Do(x =>
               {
                   // Comparisons follow enum order: values above AllIn show the operation label
                   // and mask, AllIn shows only the effect, and lower values hide all three.
                   XTransform.ActiveGameobject(OperateBG, x > TexasPokerOperation.AllIn);
                   XTransform.ActiveGameobject(Mask, x > TexasPokerOperation.AllIn);
                   if (x > TexasPokerOperation.AllIn)
                   {
                       OperateBG.sprite = TexasUtility.GetTxOperateBg(x);
                       OperateText.text = TexasUtility.GetTxOperateString(x);
                   }
                   //显示全下特效
                   XTransform.ActiveGameobject(Effect_quanxia, x == TexasPokerOperation.AllIn);
                   if(x == TexasPokerOperation.None)
                   {
                       // Returning to None resets both cards to not chosen, so the next hand
                       // starts with no card marked for showing.
                       SeatPlayer.EyesState[0] = -1;
                       SeatPlayer.EyesState[1] = -1;
                   }
               })
               .Select(x => x > TexasPokerOperation.AllIn).Delay(TimeSpan.FromSeconds(0.5f))
               .Subscribe(x =>
               {
                   // Half a second after an operation label appears, the mask is hidden again
                   // while the label stays.
                   if (x) XTransform.ActiveGameobject(Mask, !x);
               })
               .AddTo(m_Disposers);

        //获得网赠的筹码
        m_SeatPlayerModel.NetWinChip.Delay(TimeSpan.FromSeconds(1)).Subscribe(x =>
               {
                   // Resetting the value to 0 below emits again, and one second later that 0
                   // reaches this branch and hides the text.
                   if (x <= 0)
                   {
                       XTransform.ActiveGameobject(AddChipText, false);
                   }
                   else
                   {
                       XTransform.ActiveGameobject(AddChipText, true);
                       AddChipText.text = "+" + TexasUtility.ToChipString(x, true);
                       // From with SetRelative starts the scale 0.2 away from the current scale
                       // and tweens back to it over 0.3 seconds.
                       AddChipText.transform.DOScale(0.2f, 0.3f).From().SetRelative();
                   }
                   m_SeatPlayerModel.NetWinChip.Value = 0;
               })
               .AddTo(m_Disposers);

        m_SeatPlayerModel.GrossChipAfterTax.Delay(TimeSpan.FromSeconds(1))
            .Where(x => x > 0)
            .Subscribe(x =>
            {
                // The after-tax amount is added to the chip total one second later; resetting to 0
                // is then filtered out by the Where above.
                m_SeatPlayerModel.ChipSum.Value += x;
                m_SeatPlayerModel.GrossChipAfterTax.Value = 0;
            })
            .AddTo(m_Disposers);

        m_SeatPlayerModel.ShowEyes.Subscribe(x =>
        {
            UpdatePokerEyes(x);
        }).AddTo(m_Disposers);

        m_SeatPlayerModel.GiftId.Subscribe(x =>
        {
            if (D_Gift.Find(x) != null)
            {
                // Find runs twice with the same id, once to test and once to read the resource
                // name.
                GiftBtn.GetComponent<Image>().sprite = GameApp.Gui.GiftAtlas.GetSprite(D_Gift.Find(x).Res);
            }
            else
            {
                GiftBtn.GetComponent<Image>().sprite = m_CachedSprite;
            }
        }).AddTo(m_Disposers);

        //玩家背景
        m_SeatPlayerModel.VipLv.Subscribe(x =>
        {
            // The VIP level selects the frame sprite by name, so level 3 loads panel_role_bg_3.
            PlayerNode.sprite = GameApp.Gui.RoleBgAtlas.GetSprite("panel_role_bg_" + x);
        }).AddTo(m_Disposers);

        //金表
        m_SeatPlayerModel.HasWatch.Subscribe(x =>
        {
            XTransform.ActiveGameobject(GoldenWatch, x);
        }).AddTo(m_Disposers);

        //当前轮次
        m_SeatPlayerModel.IsTurning.Subscribe(x =>
        {
            // The bar starts from the model's remaining operate time measured against the fixed
            // turn interval.
            if (x) TimerBar.ShowBar(m_SeatPlayerModel.OperateTimer.Value, SeatPlayerModel.TurnInterval);
            else TimerBar.HideBar();
        }).AddTo(m_Disposers);

        //赢牌效果
        m_SeatPlayerModel.ShowWin.Where(x => x).Subscribe(x =>
        {
            TimerBar.ShowBarStatic(Color.yellow);
            // This timer is not added to m_Disposers, so it still fires about one second later
            // even if the widget is disabled or rebound in the meantime.
            Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
            {
                m_SeatPlayerModel.ShowWin.Value = false;
                TimerBar.HideBar();
            });
        }).AddTo(m_Disposers);

        //显示玩家详细
        HeadIcon.GetComponent<Button>().OnClickAsObservable().Subscribe(_ =>
        {
            GameApp.PlayerSystem.OpenPlayerInfoPanel(m_SeatPlayerModel.PlayerId.Value, Panel_PlayerInfo.EPanelType.Info);
        }).AddTo(m_Disposers);

        //礼物
        GiftBtn.OnClickAsObservable().Subscribe(_ =>
        {
            // The gift panel only opens while the local player is Playing or Sit.
            if (GameApp.MainPlayer.State == PlayerState.Playing || GameApp.MainPlayer.State == PlayerState.Sit)
            {
                Panel_SendGift panel = GameApp.Gui.OpenUI<Panel_SendGift>("Panel_SendGift");
                if (panel != null && m_SeatPlayerModel != null)
                {
                    panel.TargetId = m_SeatPlayerModel.PlayerId.Value;
                }
            }
        }).AddTo(m_Disposers);

        //显示手牌
        m_SeatPlayerModel.Cards.Where(x => x == 0)
                               .Subscribe(x =>
                               {
                                   ShowPokerStyle();
                                   ShowPokerCard(m_SeatPlayerModel.Cards.Value, true);
                               }).AddTo(m_Disposers);

        // Runs once at bind time so the cards match the model's current value even when it is not
        // 0.
        ShowPokerStyle();
        ShowPokerCard(m_SeatPlayerModel.Cards.Value, true);
    }

    void ActivePokerCard(bool active)
    {
        XTransform.ActiveGameobject(PokerCards[0], active);
        XTransform.ActiveGameobject(PokerCards[1], active);
    }

    void ShowdownStyle()
    {
        PokerCards[0].transform.SetParent(ShowdownCardPos1, false);
        PokerCards[1].transform.SetParent(ShowdownCardPos2, false);
    }

    void ShowOtherStyle()
    {
        PokerCards[0].transform.SetParent(OtherCardPos1, false);
        PokerCards[1].transform.SetParent(OtherCardPos2, false);
    }

    void ShowMyStyle()
    {
        PokerCards[0].transform.SetParent(MyCardPos1, false);
        PokerCards[1].transform.SetParent(MyCardPos2, false);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        m_Disposers.Clear();
    }

    /// <summary>
    /// 根据状态切变牌的显示方式
    /// </summary>
    void ShowPokerStyle()
    {
        // The local player's seat uses its own positions; for other seats a PokerState above 0
        // moves the cards to showdown positions.
        if (m_SeatPlayerModel.PlayerId.Value == GameApp.MainPlayer.ID)
        {
            ShowMyStyle();
        }
        else if (m_SeatPlayerModel.PokerState.Value > 0)
        {
            ShowdownStyle();
        }
        else
        {
            ShowOtherStyle();
        }
    }

    /// <summary>
    /// 配合服务器逻辑，统一格式表达：
    /// 只有自己才可能确认对方中断Show Bet界面后的点击：
    /// 这是，如果PlayEyesState中某张牌状态为-1，则表示自己没有点击； 
    /// 否则 表示 自己发送了一个点击/取消点击的请求，发送前，已经将客服端的记录设置好了。
    /// </summary>
    /// <param name="poker"></param>
    void OnClickPoker(Poker poker)
    {
        if (poker == null) return;
        for (int i = 0; i < PokerCards.Count; i++)
        {
            // Cards are matched by code, so the index found is the EyesState slot for that card.
            if (PokerCards[i].Poker.Code == poker.Code)//点击的是该张扑克
            {
                if (SeatPlayer.EyesState[i] == -1)//表明确定点击
                {
                    // Storing the card code marks it as chosen for showing; -1 means not chosen.
                    SeatPlayer.EyesState[i] = poker.Code;
                }
                else//说明需要取消点击
                {
                    // During CLEARING a chosen card cannot be unchosen, and the method returns
                    // before any request is sent.
                    if (SeatPlayer.Table.Progress.Value == TexasPokerTableProgress.CLEARING)
                    {
                        return;
                    }
                    SeatPlayer.EyesState[i] = -1;
                }
                break;
            }
        }
        // The markers are refreshed before the request, so the client shows the new choice without
        // waiting for a reply; if no card matched, the unchanged state is still sent.
        UpdatePokerEyes(true);
        //之后发送请求 (first card in the low byte, as card codes are read)
        GameApp.TexasPokerSystem.C2FReqChangeShowCardAfterFold(TexasPoker.Pack(new byte[] { (byte)SeatPlayer.EyesState[1], (byte)SeatPlayer.EyesState[0] }));
    }

    void UpdatePokerEyes(bool show)
    {
        if (show)
        {
            // An eye appears only where the stored state is above 0, so the -1 of an unchosen card
            // hides it.
            PokerCards[0].ShowEye(SeatPlayer.EyesState[0] > 0);
            PokerCards[1].ShowEye(SeatPlayer.EyesState[1] > 0);
        }
        else
        {
            PokerCards[0].HideEye();
            PokerCards[1].HideEye();
        }
    }

    void ShowPokerCard(long cards, bool showFront)
    {
        var list = TexasPoker.ParsePoker(cards);
        // Any count other than two, including none, hides both cards instead of showing one.
        if (list.Count != 2)
        {
            ActivePokerCard(false);
        }
        else
        {
            ActivePokerCard(true);
            PokerCards[0].Poker = list[0];
            PokerCards[0].ShowPoker(showFront);

            PokerCards[1].Poker = list[1];
            PokerCards[1].ShowPoker(showFront);
        }
    }

    public void FlyCard(Transform from, float delay)
    {
        ShowPokerStyle();
        ShowPokerCard(m_SeatPlayerModel.Cards.Value, false);
        for (int i = 0; i < PokerCards.Count; i++)
        {
            var card = PokerCards[i];
            if (card != null)
            {
                // With delay 1.0 the first card moves at 1.0 s and the second at 1.1 s;
                // AddTo(this) ties the timers to this component's GameObject.
                Observable.Timer(TimeSpan.FromSeconds(delay + i * 0.1f)).SubscribeWithState(card, (x, c) =>
                {
                    card.TweenMove(from, 0.0f);
                }).AddTo(this);
            }
        }
        if (m_SeatPlayerModel.PlayerId.Value == GameApp.MainPlayer.ID)
        {
            // The local player's cards flip (Count - 1) * 100 ms after the delay argument, i.e. as
            // the last of two cards leaves.
            Observable.Timer(TimeSpan.FromSeconds(delay + (PokerCards.Count - 1) * 0.1f)).Subscribe(_ => TurnOver()).AddTo(this);
        }
    }


    /// <summary>
    /// 显示最终结算的牌：他人的牌直接翻开，自己的牌只翻开选择亮出的牌。
    /// </summary>
    public void ShowdownCard()
    {
        ShowPokerStyle();
        if (m_SeatPlayerModel.PlayerId.Value != GameApp.MainPlayer.ID)
        {
            // Other players' cards are placed face down and then flipped together.
            ShowPokerCard(m_SeatPlayerModel.Cards.Value, false);
            TurnOver();
        }
        else //如果是自己的话，则需要根据状态判断是否翻牌
        {
            ShowPokerCard(m_SeatPlayerModel.Cards.Value, true);
            for (int cardIdx = 0; cardIdx < PokerCards.Count; cardIdx++)
            {
                // Cards with no parsed Poker are skipped, so an empty hand makes no flip calls.
                if (PokerCards[cardIdx] != null && PokerCards[cardIdx].Poker != null)
                {
                    //只翻开选择亮出的牌
                    if (SeatPlayer.EyesState[cardIdx] > 0)
                    {
                        PokerCards[cardIdx].TurnOver(0, 0.4f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 翻牌
    /// </summary>
    void TurnOver()
    {
        for (int i = 0; i < PokerCards.Count; i++)
        {
            // Only cards that hold a parsed Poker are flipped, each with arguments 0 and 0.4.
            if (PokerCards[i] != null && PokerCards[i].Poker != null)
            {
                PokerCards[i].TurnOver(0, 0.4f);
            }
        }
    }

    /// <summary>
    /// 显示聊天
    /// </summary>
    /// <param name="info"></param>
    IDisposable showChat;
    public void ShowChatText(ChatInfo info)
    {
        if (info == null) return;
        XTransform.ActiveGameobject(ChatNode, true);
        if (info.Type == ChatContentType.Emoji)
        {
            XTransform.ActiveGameobject(Emoji, true);
            XTransform.ActiveGameobject(ChatBg, false);
            Emoji.sprite = info.EmojiSprite;
        }
        else
        {
            XTransform.ActiveGameobject(ChatBg, true);
            // The bubble is first set to the 200 maximum width before the text is assigned and
            // measured.
            ChatBg.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 200);
            XTransform.ActiveGameobject(Emoji, false);
            XTransform.ActiveGameobject(ChatText, true);
            ChatText.text = info.ChatContent;
            // Width is the text width plus 10, capped at 200: 150 gives 160, while 250 gives 200.
            ChatBg.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Mathf.Min(ChatText.preferredWidth + 10, 200));
            ChatBg.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, ChatText.preferredHeight + 10);
        }
        // Disposing the previous timer gives each new message its own full three seconds before
        // the node hides.
        if (showChat != null) showChat.Dispose();
        showChat = Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(_ =>
        {
            XTransform.ActiveGameobject(ChatNode, false);
        });
    }
    /// <summary>
    /// 显示礼物
    /// </summary>
    /// <param name="giftid"></param>
    public void OnReceiveGift(int giftid)
    {
        // Writing the model's GiftId makes the GiftId binding swap the button sprite, so this only
        // shows while Subscribe's bindings are active.
        SeatPlayer.GiftId.Value = giftid;
    }

    /// <summary>
    /// These getters return the transforms of the gift button, chip label and head icon for code
    /// outside this class.
    /// </summary>
    public Transform ReceiveGiftTransform
    {
        get { return GiftBtn.transform; }
    }

    public Transform TotalChipTransform
    {
        get { return Chips.transform; }
    }

    public Transform HeadIconTransform
    {
        get { return HeadIcon.transform; }
    }
}
