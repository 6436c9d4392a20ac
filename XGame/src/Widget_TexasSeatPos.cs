/*
 * Keeps the seat ring of a poker table in sync with a TableModel and plays the table's one-off
 * animations. SetTableModel subscribes to table-wide properties and, through InitSeatPlayer, to
 * each seat's properties. These subscriptions show and hide seat players, bet chips, hand-type
 * labels, card-show markers, the seat buttons and the banker marker. Awake must run first, because
 * it builds the seat-operation and bet-chip lists that every handler indexes by seat index. All
 * subscriptions go into m_Disposers, which is cleared when a new model is set and disposed on
 * destroy. Seat player and hand-type widgets are created on first use and kept in dictionaries
 * keyed by seat index. Flying chips and gift widgets are pooled and reused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 玩家座位
/// </summary>
public class Widget_TexasSeatPos : Widget_TexasSeatPosVw
{
    /// <summary>
    /// Flight time, in seconds, of chips going to the pot and to players.
    /// </summary>
    private readonly float ChipFlyTime = 0.6f;

    public GameObject cWidget_FlyGift;
    public GameObject cWidget_TexasChip;
    public GameObject cWidget_SeatPlayer;
    public GameObject cWidget_TxPokerCombineType;
    public GameObject cWidget_TipsChip;

    /// <summary>
    /// Gift widgets are reused whenever they are inactive in the hierarchy. The list only grows.
    /// </summary>
    List<Widget_FlyGift> m_GiftCache = new List<Widget_FlyGift>();
    /// <summary>
    /// Holds the flying chips of ChipFlyToPlayer, which are pushed back here when their tween
    /// finishes.
    /// </summary>
    Stack<Widget_TexasChip> m_ChipCache = new Stack<Widget_TexasChip>();

    /// <summary>
    /// One bet chip per seat, in ChipNode's child order. That order must match OperateNode's, since
    /// both lists are indexed by the same seat index.
    /// </summary>
    ReactiveCollection<Widget_TexasChip> m_Chips;
    ReactiveCollection<Widget_SeatOperation> m_SeatOperations;
    ReactiveDictionary<int, Widget_TxPokerCombineType> m_Combines;
    ReactiveDictionary<int, Widget_SeatPlayer> m_SeatPlayers;
    /// <summary>
    /// The banker marker returns to this position when the banker seat is empty or missing.
    /// </summary>
    Vector2 m_BankerInitialPos;

    private TableModel m_Table;

    // The model's subscriptions, dropped when the model is set again or the widget is destroyed.
    private CompositeDisposable m_Disposers = new CompositeDisposable();

    protected override void Awake()
    {
        base.Awake();
        // The order of the seat-operation children defines the local seat index that each one
        // reports back through its handlers.
        m_SeatOperations = new ReactiveCollection<Widget_SeatOperation>(OperateNode.GetComponentsInChildren<Widget_SeatOperation>());
        m_Chips = new ReactiveCollection<Widget_TexasChip>(ChipNode.GetComponentsInChildren<Widget_TexasChip>());
        for (int i = 0; i < m_SeatOperations.Count; i++)
        {
            m_SeatOperations[i].InviteHandler += ClickInvite;
            m_SeatOperations[i].SitDownHandler += ClickSitDown;
            m_SeatOperations[i].Index = i;
        }

        m_Combines = new ReactiveDictionary<int, Widget_TxPokerCombineType>();
        m_SeatPlayers = new ReactiveDictionary<int, Widget_SeatPlayer>();
        m_BankerInitialPos = Banker.rectTransform.anchoredPosition;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        m_Disposers.Dispose();
    }

    /// <summary>
    /// Turns the clicked local index into a table seat by adding SeatOffset and wrapping by table
    /// size. For example, offset 3, size 6 and index 4 give (3 + 4) % 6 = 1.
    /// </summary>
    void ClickSitDown(int index)
    {
        GameApp.RoomSystem.C2FSitTableToFight((m_Table.SeatOffset.Value + index) % (int)m_Table.Size.Value);
    }

    /// <summary>
    /// The index is ignored. Every seat opens the same friend panel with the invite flag set.
    /// </summary>
    void ClickInvite(int index)
    {
        XTable param = new XTable();
        param["ShowInvite"] = 1;
        GameApp.Gui.OpenUI<Panel_Friend>("Panel_Friend", param);
    }

    /// <summary>
    /// Creates the seat player widget at most once per seat index, as a child of that seat's
    /// operation node, and reuses it afterwards.
    /// </summary>
    private void InitSeatPlayer(SeatPlayerModel value)
    {
        Widget_SeatPlayer seatPlayer = null;
        if (!m_SeatPlayers.TryGetValue(value.SeatIndex.Value, out seatPlayer))
        {
            seatPlayer = XTransform.AddChild(m_SeatOperations[value.SeatIndex.Value].gameObject, cWidget_SeatPlayer).GetComponent<Widget_SeatPlayer>();
            m_SeatPlayers[value.SeatIndex.Value] = seatPlayer;
        }
        XTransform.ActiveGameobject(seatPlayer, value.HasPlayer.Value);
        if (value.HasPlayer.Value)
        {
            seatPlayer.SeatPlayer = value;
        }



        // The bet chip is shown only for a positive bet, and its amount is written only when it is
        // shown.
        value.ChipBet.Subscribe(x =>
        {
            XTransform.ActiveGameobject(m_Chips[value.SeatIndex.Value], x > 0);
            if (x > 0)
            {
                m_Chips[value.SeatIndex.Value].Chip = x;
            }
        }).AddTo(m_Disposers);

        // The hand-type label is created on first emission at the bet chip's position. A value of
        // zero or below hides it.
        value.PokerCombin.Subscribe(x =>
        {
            int seatNo = value.SeatIndex.Value;
            Widget_TxPokerCombineType combin;
            if (!m_Combines.TryGetValue(seatNo, out combin))
            {
                combin = XTransform.AddChild<Widget_TxPokerCombineType>(ChipNode.gameObject, cWidget_TxPokerCombineType);
                combin.transform.position = m_Chips[seatNo].transform.position;
                m_Combines[seatNo] = combin;
            }
            XTransform.ActiveGameobject(combin, x > 0);
            if (x > 0)
            {
                combin.ShowCombineType(x);
            }
        }).AddTo(m_Disposers);

        // Looks the widget up by the current seat index, so a widget must already exist for that
        // index.
        value.HasPlayer.Subscribe(x =>
        {
            XTransform.ActiveGameobject(m_SeatPlayers[value.SeatIndex.Value], x);
            if (x)
            {
                m_SeatPlayers[value.SeatIndex.Value].SeatPlayer = value;
            }
        }).AddTo(m_Disposers);
        // When the seat index changes, the chip, player and card-show state are reapplied to the
        // widgets of the new index. The widgets at the old index are not touched here.
        value.SeatIndex.Subscribe(x =>
        {
            XTransform.ActiveGameobject(m_Chips[value.SeatIndex.Value], value.ChipBet.Value > 0);
            if (value.ChipBet.Value > 0)
            {
                m_Chips[value.SeatIndex.Value].Chip = value.ChipBet.Value;
            }

            XTransform.ActiveGameobject(m_SeatPlayers[value.SeatIndex.Value], value.HasPlayer.Value);
            if (value.HasPlayer.Value)
            {
                m_SeatPlayers[value.SeatIndex.Value].SeatPlayer = value;
            }
            XTransform.ActiveGameobject(PokerShowStateNode.GetChild(value.SeatIndex.Value), value.PokerState.Value == 2);
        }).AddTo(m_Disposers);

        // Only PokerState 2 shows this seat's child under PokerShowStateNode.
        value.PokerState.Select(x => x == 2).Subscribe(x =>
        {
            XTransform.ActiveGameobject(PokerShowStateNode.GetChild(value.SeatIndex.Value), x);
        }).AddTo(m_Disposers);
    }

    public void SetTableModel(TableModel model)
    {
        // Clear disposes the previous model's subscriptions but keeps the container usable.
        // Dispose would make later AddTo calls dispose at once.
        m_Disposers.Clear();
        m_Table = model;

        // The condition is true when the local player is seated (MySeatNo > -1) and
        // TrainingProgress is 0. Outside the Championship, Knockout and Dush modes, true shows
        // Invite and false shows SitDown. In those three modes every seat is hidden. CombineLatest
        // fires only once both sources have produced a value.
        m_Table.MySeatNo.Select(x=>x > -1).CombineLatest(m_Table.TrainingProgress, (b, t) => (b && t == 0)).Subscribe(x =>
        {
            Widget_SeatOperation.OperateType type = Widget_SeatOperation.OperateType.Hide;
            if (m_Table.Model.Value != TexasPokerModel.Championship && m_Table.Model.Value != TexasPokerModel.Knockout && m_Table.Model.Value != TexasPokerModel.Dush)
                type = x ? Widget_SeatOperation.OperateType.ShowInvite : Widget_SeatOperation.OperateType.ShowSitDown;
            for (int i = 0; i < m_SeatOperations.Count; i++)
            {
                m_SeatOperations[i].ShowType = type;
            }
        }).AddTo(m_Disposers);
        // A positive progress makes the combined stream above emit false, which means ShowSitDown
        // outside the three modes. This subscription sets Hide on every seat for that same
        // progress.
        m_Table.TrainingProgress.Where(x => x > 0).Subscribe(_ =>
        {
            for (int i = 0; i < m_SeatOperations.Count; i++)
            {
                m_SeatOperations[i].ShowType = Widget_SeatOperation.OperateType.Hide;
            }
        }).AddTo(m_Disposers);
        // The marker is placed next to the banker's bet chip, 40 further out horizontally and 25
        // toward the centre vertically. For example, a chip at (120, -80) gives (160, -55), and
        // one at (0, 30) gives (-40, 5), since x of 0 counts as the left side.
        m_Table.BankerIndex.Subscribe(x =>
        {
            SeatPlayerModel bankerSeat;
            if (m_Table.TryGetSeatInfoData(x, out bankerSeat) && bankerSeat.HasPlayer.Value)
            {
                var anchorPos = m_Chips[bankerSeat.SeatIndex.Value].rectTransform.anchoredPosition;
                if (anchorPos.x <= 0)
                { anchorPos.x -= 40; }
                else
                { anchorPos.x += 40; }

                if (anchorPos.y < 0)
                { anchorPos.y += 25; }
                else { anchorPos.y -= 25; }

                Banker.rectTransform.DOAnchorPos(anchorPos, 0.5f);
            }
            else
            {
                Banker.rectTransform.anchoredPosition = m_BankerInitialPos;
            }
        }).AddTo(m_Disposers);

        // Per-seat subscriptions are added after the table ones, into the same m_Disposers.
        foreach (var item in m_Table.SeatInfoDatas)
        {
            InitSeatPlayer(item.Value);
        }
    }

    /// <summary>
    /// A positive PokerState reveals the seat's cards. Otherwise a card flies from PokerStart, and
    /// the deal sound gets the same delay so that it starts with the card.
    /// </summary>
    public void SendPokerCard(TxPokerInfo info, float delay)
    {
        SeatPlayerModel model;
        if (m_Table.TryGetSeatInfoData(info.SeatNo, out model))
        {
            if (info.PokerState > 0)
            {
                m_SeatPlayers[model.SeatIndex.Value].ShowdownCard();
            }
            else
            {
                m_SeatPlayers[model.SeatIndex.Value].FlyCard(PokerStart, delay);
                GameAudio.Play(GlobalConstValue.AudioConfigID_13, GameAudioChannel.Sound, delay);
            }
        }
    }

    /// <summary>
    /// Card-less bet labels are hidden, and every active bet chip tweens to the target. Only the
    /// first active chip carries the callback, so it runs once. If no chip is active, it never
    /// runs.
    /// </summary>
    public void ChipFlyToPool(Transform target, UnityAction callback)
    {
        bool isFirst = true;
        for (int i = 0; i < m_Chips.Count; i++)
        {
            if (m_Chips[i].gameObject.activeInHierarchy)
            {
                m_Chips[i].ShowChipBGAndNumber = false;
                if (isFirst)
                {
                    m_Chips[i].TweenToTarget(target, ChipFlyTime, false, callback);
                    isFirst = !isFirst;
                }
                else
                {
                    m_Chips[i].TweenToTarget(target, ChipFlyTime);
                }
            }
        }
    }

    Widget_TexasChip GetFlyChip()
    {
        if (m_ChipCache.Count > 0)
        {
            return m_ChipCache.Pop();
        }
        // The pool is empty, so a new chip is created under OperateNode. DOLocalMove targets in
        // ChipFlyToPlayer are computed in that node's space.
        return XTransform.AddChild<Widget_TexasChip>(OperateNode.gameObject, cWidget_TexasChip);
    }

    void ReturnFlyChip(Widget_TexasChip chip)
    {
        m_ChipCache.Push(chip);
    }

    public void ChipFlyToPlayer(Widget_TexasChip from, long chipNum, int seatNo)
    {
        SeatPlayerModel toSeat;
        if (!m_Table.TryGetSeatInfoData(seatNo, out toSeat))
            return;

        // Three chips fly, each started 0.05 s after the previous one, so the last starts 0.1 s
        // late. Each goes back to the pool when its tween completes.
        for (int i = 0; i < 3; i++)
        {
            Widget_TexasChip chip = GetFlyChip();
            XTransform.ActiveGameobject(chip, true);
            chip.transform.position = from.transform.position;
            chip.Chip = chipNum;
            chip.ShowChipBGAndNumber = false;
            // The target is turned into the local space of the chip's own parent, the operate node,
            // where its local move runs.
            Vector3 to = OperateNode.transform.InverseTransformPoint(m_SeatPlayers[toSeat.SeatIndex.Value].HeadIconTransform.position);
            chip.transform.DOLocalMove(to, ChipFlyTime).SetDelay(i * 0.05f).OnComplete(() =>
            {
                XTransform.ActiveGameobject(chip, false);
                ReturnFlyChip(chip);
            });
        }
    }

    /// <summary>
    /// If the seat is missing, onComplete still runs, so the caller continues either way.
    /// </summary>
    public void ChipFlyToShowGirl(int seatNo, long chipNum, UnityAction onComplete)
    {
        SeatPlayerModel toSeat;
        if (!m_Table.TryGetSeatInfoData(seatNo, out toSeat))
        {
            onComplete?.Invoke();
            return;
        }
        // Unlike the pooled chips, this tips chip is created for one flight and destroyed after
        // its 1 s move to PokerStart.
        Widget_TipsChip chip = XTransform.AddChild<Widget_TipsChip>(OperateNode.gameObject, cWidget_TipsChip);
        XTransform.ActiveGameobject(chip, true);
        chip.Chip = chipNum;
        chip.transform.position = m_SeatPlayers[toSeat.SeatIndex.Value].HeadIconTransform.position;
        Vector3 to = OperateNode.transform.InverseTransformPoint(PokerStart.transform.position);
        chip.transform.DOLocalMove(to, 1.0f).OnComplete(() =>
        {
            XTransform.ActiveGameobject(chip, false);
            UnityEngine.Object.Destroy(chip.gameObject);
            onComplete?.Invoke();
        });
    }

    /// <summary>
    /// One scan over the seats finds the sender's widget and every seated target. If the sender is
    /// not seated, nothing flies.
    /// </summary>
    public void ShowSendGiftEffect(long sourceId, int giftId, List<long> targetIds)
    {
        Transform fromTransform = null;
        List<Widget_SeatPlayer> toPlayers = new List<Widget_SeatPlayer>();
        foreach (var item in m_Table.SeatInfoDatas)
        {
            long uId = item.Value.PlayerId.Value;
            if (uId == sourceId)
            {
                fromTransform = m_SeatPlayers[item.Value.SeatIndex.Value].transform;
            }

            if (targetIds.Contains(uId))
            {
                toPlayers.Add(m_SeatPlayers[item.Value.SeatIndex.Value]);
            }
        }

        if (fromTransform == null)
        {
            return;
        }

        for (int i = 0; i < toPlayers.Count; i++)
        {
            // The first inactive cached gift is reused. Otherwise a new one is created and added
            // to the cache.
            Widget_FlyGift fly = null;
            for (int j = 0; j < m_GiftCache.Count; j++)
            {
                if (!m_GiftCache[j].gameObject.activeInHierarchy)
                {
                    fly = m_GiftCache[j];
                    break;
                }
            }

            if (fly == null)
            {
                fly = XTransform.AddChild<Widget_FlyGift>(GiftNode.gameObject, cWidget_FlyGift);
                m_GiftCache.Add(fly);
            }

            fly.GiftId = giftId;
            // The completion handler is set anew for each flight, so a reused widget calls the
            // current target.
            fly.OnFlyCompleted = toPlayers[i].OnReceiveGift;
            fly.Fly(fromTransform, toPlayers[i].ReceiveGiftTransform);
        }
    }

    /// <summary>
    /// The method does nothing when the seat is missing from the model or has no seat player widget
    /// yet.
    /// </summary>
    public void ShowChatText(int seatNo, ChatInfo info)
    {
        SeatPlayerModel model;
        if (!m_Table.TryGetSeatInfoData(seatNo, out model))
        {
            return;
        }
        Widget_SeatPlayer player = null;
        if (m_SeatPlayers.TryGetValue(model.SeatIndex.Value, out player))
        {
            player.ShowChatText(info);
        }
    }
}
