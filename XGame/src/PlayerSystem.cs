/*
 * Client-side player logic. It sends player-related requests to the game server through
 * GameApp.Client.Send2Game and applies the replies to GameApp.MainPlayer and to any panel that is
 * already open. Most replies only refresh an open panel; state that outlives panels is kept here
 * (OwnedHeadList, isShowWatch) or on MainPlayer. The first G2CSendMyPlayerInfo creates MainPlayer
 * and, a frame later, opens the main menu and calls GameApp.Instance.OnEnterGame. This system's
 * OnEnterGame override then requests the player's own base info, and the reply sets IsShowWatch.
 * Every player-info message turns GM tools on or off according to GmLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using XGame.MessageTypes;

public class PlayerSystem : KernelSystem
{
    /// <summary>
    /// Null until the first G2CResMyHeadIcons reply replaces it. Unlock successes then add to it.
    /// </summary>
    public List<int> OwnedHeadList { get; private set; }
    /// <summary>
    /// Backing field for IsShowWatch. Writing it directly skips the main menu refresh done by the
    /// property setter.
    /// </summary>
    private bool isShowWatch;

    public bool IsShowWatch
    {
        get
        {
            return isShowWatch;
        }
        // Refreshes the main menu's watch display every time the property is assigned, even when
        // the value does not change. Nothing happens if the menu is closed.
        set
        {
            isShowWatch = value;
            Panel_MainMenu panel;
            if (GameApp.Gui.IsOpenUI("Panel_MainMenu", out panel))
            {
                panel.UpdateWatchShow();
            }
        }
    }

    public override void Clear()
    {
     
    }

    public override bool Init()
    {
        return true;
    }

    public override void OnQuit()
    {
      
    }

    public override void OnUpdate(float timespan)
    {
    }

    /// <summary>
    /// Runs base first, then pushes role data to the SDK. It then requests base info for the
    /// player's own ID; G2CSendPlayerBaseInfo uses the reply to set IsShowWatch.
    /// </summary>
    public override void OnEnterGame()
    {
        base.OnEnterGame();

        // 上传玩家信息到SDK
        SDKHelper.SetRoleData();

        C2GReqPlayerBaseInfo(GameApp.MainPlayer.ID);
    }

    /// <summary>
    /// Wired as DebugConsole.OnInput by UpdateGMToolsShow. It sends a command only when the text is
    /// non-empty and MainPlayer is flagged as GM, so input typed after GM rights are lost is
    /// dropped.
    /// </summary>
    void OnInputGMCommand(string command)
    {
        if (!string.IsNullOrEmpty(command) && GameApp.MainPlayer.IsGM)
        {
            GameApp.Client.Send2Game(new C2GExecuteGMCommandMessage()
            {
                Command = command
            });
        }
    }

    /// <summary>
    /// A null MyPlayerInfo is logged and ignored. Once MainPlayer exists, a message for a different
    /// PlayerId is logged and rejected before any update.
    /// </summary>
    public void G2CSendMyPlayerInfo(G2CSendMyPlayerInfoMessage msg)
    {
        if (msg.MyPlayerInfo == null)
        {
            XDebug.LogError("Server Send MyPlayerInfo is null?!!");
            return;
        }

        // 首次PlayerInfo传到客户端初始化MainPlayer
        if (GameApp.MainPlayer == null)
        {
            // UpdatePlayerInfo just below needs MainPlayer. CreateMainPlayer assigns it in the
            // step that runs before its first yield.
            GameApp.EnterCoroutine(CreateMainPlayer(msg.MyPlayerInfo.PlayerId, msg.MyPlayerInfo.PlayerName));
        }
        else if (GameApp.MainPlayer.ID != msg.MyPlayerInfo.PlayerId)
        {
            XDebug.LogError("The playerId has changed?!!");
            return;
        }

        GameApp.MainPlayer.UpdatePlayerInfo(msg.MyPlayerInfo);
        UpdateGMToolsShow(msg.MyPlayerInfo.GmLevel);
    }

    /// <summary>
    /// gmLevel above zero (for example 1) marks the player as GM. It then finds or creates the
    /// DebugConsole and wires its input to OnInputGMCommand. Zero or a negative level clears the
    /// flag and destroys the console component if there is one.
    /// </summary>
    void UpdateGMToolsShow(int gmLevel)
    {
        if (gmLevel > 0)
        {
            GameApp.MainPlayer.IsGM = true;

            DebugConsole debugConsole = XUtility.FindOrCreateComponent<DebugConsole>(GameApp.Instance);
            debugConsole.OnInput = OnInputGMCommand;
            // Clearing first keeps repeated player-info messages from piling up duplicate preset
            // commands.
            debugConsole.TextList.Clear();
            debugConsole.TextList.Add("&championticket 1");
            debugConsole.TextList.Add("&additem -5 10000");
            debugConsole.TextList.Add("&cleartraining");
            debugConsole.TextList.Add("&clearitem -5");
            debugConsole.TextList.Add("&clearadvise");
        }
        else
        {
            GameApp.MainPlayer.IsGM = false;
            var debugConsole = GameApp.Instance.GetComponent<DebugConsole>();
            if (debugConsole != null)
            {
                Object.Destroy(debugConsole);
            }
        }
    }

    System.Collections.IEnumerator CreateMainPlayer(long playerId, string name)
    {
        GameApp.MainPlayer = new MainPlayer(playerId, name);

        // 延迟1帧是为了解决UnCaught ObjectException问题
        yield return null;

        // The main menu opens before the login-side panels close. GameApp.Instance.OnEnterGame
        // runs last, once both MainPlayer and the menu exist.
        GameApp.Gui.OpenUI<Panel_MainMenu>("Panel_MainMenu", null);
        GameApp.Gui.CloseUI("Panel_Login", false);
        GameApp.Gui.CloseUI("Panel_CheckVersion", false);
        GameApp.Gui.CloseUI("Panel_CreateName", false);

        // MainPlayer初始化完成
        GameApp.Instance.OnEnterGame();
    }

    public void G2CSendPlayerCurrencyInfo(G2CSendPlayerCurrencyInfoMessage msg)
    {
        // Currency updates that arrive before MainPlayer exists are dropped, not queued.
        if (GameApp.MainPlayer == null)
        {
            return;
        }

        for (int i = 0; i < msg.PlayerAttributeInfo.Count; i++)
        {
            // Each entry's int AttributeType is cast straight to PlayerAttributeType, so the
            // server's numbering must match that enum.
            GameApp.MainPlayer.SetPlayerAttribute((PlayerAttributeType)msg.PlayerAttributeInfo[i].AttributeType, msg.PlayerAttributeInfo[i].AttributeValue);
        }
    }

    #region 玩家自身
    /// <summary>
    /// 请求玩家修改名字
    /// </summary>
    /// <param name="name">新的名字</param>
    public void C2GChangeName(string name)
    {
        C2GChangeNameMessage msg = new C2GChangeNameMessage()
        {
            NewName = name
        };

        GameApp.Client.Send2Game(msg);
    }

    /// <summary>
    /// 请求玩家已经获得的头像数据
    /// </summary>
    public void C2GReqMyHeadIcons()
    {
        GameApp.Client.Send2Game(new C2GReqMyHeadIconsMessage());
    }

    /// <summary>
    /// 请求解锁或使用头像
    /// </summary>
    public void C2GReqUnlockOrUseHeadIcon(int id)
    {
        C2GReqUnlockOrUseHeadIconMessage msg = new C2GReqUnlockOrUseHeadIconMessage()
        {
            HeadIconId = id
        };

        GameApp.Client.Send2Game(msg);
    }
    
    /// <summary>
    /// 请求玩家的基本信息
    /// </summary>
    /// <param name="id">玩家Id</param>
    public void C2GReqPlayerBaseInfo(long id)
    {
        C2GReqPlayerBaseInfoMessage msg = new C2GReqPlayerBaseInfoMessage()
        {
            PlayerId = id
        };

        GameApp.Client.Send2Game(msg);
    }

    /// <summary>
    /// 请求玩家详细数据
    /// </summary>
    /// <param name="id">玩家Id</param>
    public void C2GReqPlayerStatisticsInfo(long id)
    {
        C2GReqPlayerStatisticsInfoMessage msg = new C2GReqPlayerStatisticsInfoMessage()
        {
            PlayerId = id
        };

        GameApp.Client.Send2Game(msg);
    }

    /// <summary>
    /// 请求玩家统计数据
    /// </summary>
    /// <param name="id">玩家Id</param>
    public void C2GReqPlayerAnalysisInfo(long id)
    {
        C2GReqPlayerAnalysisInfoMessage msg = new C2GReqPlayerAnalysisInfoMessage()
        {
            PlayerId = id
        };

        GameApp.Client.Send2Game(msg);
    }

    /// <summary>
    /// 举报玩家
    /// </summary>
    /// <param name="id">玩家Id</param>
    /// <param name="reason">举报类型</param>
    public void C2GReqReportPlayer(long id, int reason)
    {
        C2GReqReportPlayerMessage msg = new C2GReqReportPlayerMessage()
        {
            Reported = id,
            ReportReason = reason
        };

        GameApp.Client.Send2Game(msg);
    }

    /// <summary>
    /// 请求更新自己眼中是否是显示否显示众神堂门票数据
    /// </summary>
    public void C2GReqUpdateShowWatch(bool isShow)
    {
        // The bool is sent as 1 or 0, the same encoding PlayerChampionInfo.Show uses on the reply
        // side.
        C2GReqUpdateShowWatchMessage msg = new C2GReqUpdateShowWatchMessage()
        {
            Show = isShow ? 1 : 0
        };

        GameApp.Client.Send2Game(msg);
    }
    #endregion

    #region 服务端返回信息
    /// <summary>
    /// 服务端返回玩家头像列表
    /// </summary>
    public void G2CResMyHeadIcons(G2CResMyHeadIconsMessage msg)
    {
        // Keeps the message's list as the owned-head store. Later unlock successes add to this
        // same list.
        OwnedHeadList = msg.HeadIconList;
        Panel_ChangeHead panel;
        if (GameApp.Gui.IsOpenUI("Panel_ChangeHead", out panel))
        {
            panel.ShowHeads();
        }
    }

    /// <summary>
    /// 服务端返回解锁或使用头像成功
    /// </summary>
    public void G2CReqsUnlockOrUseHeadIconSuccess(G2CReqsUnlockOrUseHeadIconSuccessMessage msg)
    {
        // Needs OwnedHeadList to be set already by G2CResMyHeadIcons. The IndexOf check keeps an
        // id from being added twice when an already owned head is just put to use.
        if (OwnedHeadList.IndexOf(msg.HeadIconId) == -1)
        {
            OwnedHeadList.Add(msg.HeadIconId);
        }

        // The head is stored as the id's decimal string. GetPlayerHeadIcon(string) parses it back
        // to an id.
        GameApp.MainPlayer.Head = msg.HeadIconId.ToString();

        Panel_ChangeHead panel;
        if (GameApp.Gui.IsOpenUI("Panel_ChangeHead", out panel))
        {
            panel.UpdateHead();
        }

        // The event is sent whether or not the change-head panel is open, so other listeners still
        // see the new head.
        EventCenterSystem.DespatchEvent("MainPlayerHeadChange", msg.HeadIconId);
    }

    /// <summary>
    /// 服务端返回玩家基础信息
    /// </summary>
    /// <param name="msg"></param>
    public void G2CSendPlayerBaseInfo(G2CSendPlayerBaseInfoMessage msg)
    {
        // Shows the watch only if the player has it enabled and time remains. A Show of 1 with
        // RemainTime 0 hides it. Another player's info leaves the main player's flag alone.
        if (msg.PlayerId == GameApp.MainPlayer.ID)
        {
            IsShowWatch = msg.ChampionInfo.Show == 1 && msg.ChampionInfo.RemainTime > 0;
        }

        Panel_PlayerInfo panel;
        if (GameApp.Gui.IsOpenUI("Panel_PlayerInfo", out panel))
        {
            panel.SetBaseData(msg);
        }
    }

    /// <summary>
    /// 服务端返回玩家统计信息
    /// </summary>
    /// <param name="msg"></param>
    public void G2CSendPlayerStatisticsInfo(G2CSendPlayerStatisticsInfoMessage msg)
    {
        Panel_PlayerInfo panel;
        if (GameApp.Gui.IsOpenUI("Panel_PlayerInfo", out panel))
        {
            // Statistics are formatted into display rows only when the panel is open; otherwise
            // the reply is discarded.
            panel.InitInfoPanel(new PlayerStatisticsData(msg.PlayerId, msg.StatisticsInfo));
        }
    }

    /// <summary>
    /// 服务端返回玩家详细统计数据
    /// </summary>
    /// <param name="msg"></param>
    public void G2CSendPlayerAnalysisInfo(G2CSendPlayerAnalysisInfoMessage msg)
    {
        Panel_PlayerInfo panel;
        if (GameApp.Gui.IsOpenUI("Panel_PlayerInfo", out panel))
        {
            panel.InitAnalyzePanel(new PlayerAnalysisData(msg.PlayerId, msg.AnalysisInfo));
        }
    }

    /// <summary>
    /// 服务端返回更新众神堂门票状态数据
    /// </summary>
    public void G2CSendShowWatchResult(G2CSendShowWatchResultMessage msg)
    {
    }

    /// <summary>
    /// 服务端返回更改名字成功
    /// </summary>
    /// <param name="msg"></param>
    public void G2CSendChangeNameResult(G2CSendChangeNameResultMessage msg)
    {
        // Closes the rename panel, then updates the name, tells the SDK, and finally broadcasts
        // MainPlayerNameChange with the new name.
        if (GameApp.Gui.IsOpenUI("Panel_CHangeName"))
        {
            GameApp.Gui.CloseUI("Panel_CHangeName", false);
        }

        GameApp.MainPlayer.Name = msg.CurName;

        // 更新角色信息到SDK
        SDKHelper.ChangeRoleName();

        EventCenterSystem.DespatchEvent("MainPlayerNameChange", msg.CurName);
    }

    /// <summary>
    /// 服务端返回举报成功
    /// </summary>
    /// <param name="msg"></param>
    public void G2CNoticeReportPlayerSuccess(G2CNoticeReportPlayerSuccessMessage msg)
    {
    }
    // 请求修改名字卡价格
    public void C2GReqRenameCardInfo()
    {
        C2GReqRenameCardInfoMessage msg = new C2GReqRenameCardInfoMessage();
        GameApp.Client.Send2Game(msg);
    }
    // 服务端返回消息名字卡价格
    public void G2CResRenameCardPrice(G2CResRenameCardPriceMessage msg)
    {
        Panel_CHangeName panel;
        if (GameApp.Gui.IsOpenUI("Panel_CHangeName", out panel))
        {
            // The panel takes its arguments in a different order from the message fields: ItemId,
            // ProductId, then Cash.
            panel.UpdateData(msg.ItemId,msg.ProductId,msg.Cash);
        }
    }

    #endregion

    /// <summary>
    /// 打开玩家信息界面
    /// </summary>
    /// <param name="playerId"></param>
    /// <param name="panelType"></param>
    public void OpenPlayerInfoPanel(long playerId, Panel_PlayerInfo.EPanelType panelType = Panel_PlayerInfo.EPanelType.Info)
    {
        // Does nothing if the panel is already open, so an open panel is not switched to a
        // different playerId or tab.
        if (!GameApp.Gui.IsOpenUI("Panel_PlayerInfo"))
        {
            XTable table = new XTable();

            table["playerId"] = playerId;
            table["show"] = (int) panelType;

            GameApp.Gui.OpenUI<Panel_PlayerInfo>("Panel_PlayerInfo", table);
        }
    }

    /// <summary>
    /// A numeric name goes to the id overload ("12" looks up id 12). Null or empty becomes
    /// "avatar_l_0". Any other text is loaded from AvatarL/ by that name.
    /// </summary>
    public static Sprite GetPlayerHeadIcon(string headName)
    {
        int headId = 0;
        if (int.TryParse(headName, out headId))
        {
            return GetPlayerHeadIcon(headId);
        }

        if (string.IsNullOrEmpty(headName))
        {
            headName = "avatar_l_0";
        }

        return GameApp.Gui.LoadSprite("AvatarL/" + headName);
    }

    /// <summary>
    /// 通过头像ID获取头像Sprite
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static Sprite GetPlayerHeadIcon(int id)
    {
        // An id with no D_HeadIcon row falls back to the same "avatar_l_0" sprite used for empty
        // names.
        D_HeadIcon headIcon = D_HeadIcon.Find(id);
        string resName = (headIcon != null) ? headIcon.Res : "avatar_l_0";
        return GameApp.Gui.LoadSprite("AvatarL/" + resName);
    }
}
