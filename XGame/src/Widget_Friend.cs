/*
 * One row of the friend list. SetData works out a state from the brief: a non-empty table token
 * means Playing, otherwise OnlineState 1 means Rest and any other value means offline. SetState
 * then shows either the table details or an online or offline label. In invite mode Join invites
 * the friend and records the id in the static InvitedList, which every row shares; otherwise it
 * joins the friend's table directly. The IsDelete setter switches between the delete button and
 * the join button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Widget_Friend : Widget_FriendVw
{
    public int Index { get; private set; }

    private FriendBrief info;
    private Color initOnlineColor;
    private bool isInvite;
    private int fightServerId;
    private string tableToken;

    private eState state;

    public bool IsDelete
    {
        set
        {
            // Outside delete mode, Join shows for a seated friend, or for an online unseated
            // friend in invite mode. In invite mode it is disabled for ids already in InvitedList.
            XTransform.ActiveGameobject(DeleteBtn, value);
            // 已经邀请过的都不可以邀请
            XTransform.ActiveGameobject(JoinBtn, !value && (state == eState.Playing || (isInvite && state == eState.Rest)));
            // In invite mode the button stays visible but disabled for friends already invited this
            // session.
            XTransform.IsEnable(JoinBtn, !isInvite || InvitedList.IndexOf(info.PlayerId) == -1);
        }
    }

    /// <summary>
    /// Static, so every row shares it and it survives as rows are reused or rebuilt; the shown code
    /// only ever adds to it.
    /// </summary>
    public static List<long> InvitedList = new List<long>();
    private enum eState
    {
        Playing,
        Rest,
        offline,
    }

    public System.Action DeleteFriendAction = null;

    protected override void Awake()
    {
        base.Awake();
        JoinBtn.onClick.AddListener(ClickJoinBtn);
        DeleteBtn.onClick.AddListener(ClickDeleteBtn);
        XEventTrigger.GetListener(HeadIcon.gameObject).onClick = ClickHead;
        initOnlineColor = OnlineTxt.color;
    }


    public void SetData(FriendBrief brief, int index, bool isShowInvite)
    {
        info = brief;
        Index = index;
        isInvite = isShowInvite;
        fightServerId = info.FightServerId;
        tableToken = info.TableToken;
        // The token is checked before OnlineState, so a seated friend counts as Playing whatever
        // the online flag says.
        if (!string.IsNullOrEmpty(info.TableToken))
        {
            state = eState.Playing;
        }
        else
        {
            state = info.OnlineState == 1 ? eState.Rest : eState.offline;
        }

        // Resets delete mode and recomputes Join from the new state, so it must come after the
        // state is set.
        IsDelete = false;
        PlayerNameTxt.text = info.Name;
        XUIUtility.Format(LvTxt, info.Level);
        XUIUtility.Format(ChipsNumTxt, TexasUtility.ToChipString(info.Chips));
        // The small blind is shown as half the big blind, so a BigBlind of 100 is shown as 50 and
        // 100.
        XUIUtility.Format(BlindTxt, info.BigBlind / 2, info.BigBlind);
        // The seated count is SumSeat minus RemainSeat, so 9 seats with 3 free shows 6 of 9.
        XUIUtility.Format(PlayerNumTxt, info.SumSeat - info.RemainSeat, info.SumSeat);
        VipIcon.sprite = VipSystem.GetVipIcon(info.VipLevel);
        HeadIcon.sprite = PlayerSystem.GetPlayerHeadIcon(info.HeadIcon);
        XTransform.ActiveGameobject(Watch, info.ShowWatch == 1);

        SetState();
    }

    private void SetState()
    {
        XTransform.ActiveGameobject(FriendInfo, state == eState.Playing);
        XTransform.ActiveGameobject(OnlineTxt, state != eState.Playing);
        if (state == eState.Rest)
        {
            OnlineTxt.text = XLocale.Lan(1003);
            OnlineTxt.color = initOnlineColor;
        }
        else if (state == eState.offline)
        {
            OnlineTxt.text = XLocale.Lan(1004);
            OnlineTxt.color = Color.gray;
        }
        // The label is set only when Join is active and enabled, which IsDelete has already
        // decided before SetState runs.
        if (JoinBtn.isActiveAndEnabled)
        {
            JoinBtnText.text = isInvite && state == eState.Rest ? XLocale.Lan(1229) : XLocale.Lan(1167);
        }
    }


    private void ClickJoinBtn()
    {
        if (isInvite)
        {
            GameApp.RoomSystem.C2FInviteFriendJoinTableClientToFight(info.PlayerId);
            // The id is recorded first, so a later IsDelete on any row keeps this friend's button
            // disabled.
            InvitedList.Add(info.PlayerId);
            XTransform.IsEnable(JoinBtn, false);
        }
        else
        {
            GameApp.RoomSystem.C2GReqJoinTableDirectly(fightServerId, tableToken);
        }
    }

    private void ClickDeleteBtn()
    {
        GameApp.FriendSystem.DeleteFriend(info.PlayerId, info.Name, DeleteFriendAction);
    }

    private void ClickHead(GameObject obj)
    {
        GameApp.PlayerSystem.OpenPlayerInfoPanel(info.PlayerId, Panel_PlayerInfo.EPanelType.Info);
    }

}
