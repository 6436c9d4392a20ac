/*
 * Shows one player's profile: a header and an action widget filled from a base-info reply, plus
 * four tabs. Open selects the start tab and requests base info. The Info and Analyze tabs are
 * built when their own data reaches InitInfoPanel or InitAnalyzePanel, while Championships and Vip
 * are built from what SetBaseData stores. Replies for a player other than m_PlayerId are dropped,
 * and tab data is also dropped when its tab is no longer selected.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Panel_PlayerInfo : Panel_PlayerInfoVw
{
    /// <summary>
    /// Values must stay in the same order as the toggles under ToggleGroup, since Awake pairs them
    /// by child index.
    /// </summary>
    public enum EPanelType
    {
        Info,
        Analyze,
        Championships,
        Vip
    }

    private enum EPlayerType
    {
        Self,
        Friend,
        NotFriend
    }

    /// <summary>
    /// 各功能界面
    /// </summary>
    public Panel_PlayerInfo_Info InfoPanel;
    public Panel_PlayerInfo_Analyze AnalyzePanel;
    public Panel_PlayerInfo_Championships ChampionshipsPanel;
    public Panel_PlayerInfo_Vip VipPanel;

    /// <summary>
    /// 各玩家类型操作界面
    /// </summary>
    public Widget_PlayerInfo_Self SelfWidget;
    public Widget_PlayerInfo_Friend FriendWidget;
    public Widget_PlayerInfo_Other OtherWidget;

    private Dictionary<EPanelType, Toggle> toggleDic = new Dictionary<EPanelType, Toggle>();
    /// <summary>
    /// The tab root currently active under RightContent, hidden by OnToggle before another is
    /// shown; null until a tab is shown or built.
    /// </summary>
    private GameObject curShowPanel;
    /// <summary>
    /// Set by OnToggle even when the tab cannot be built yet, so data arriving later can tell
    /// whether its tab is still selected.
    /// </summary>
    private EPanelType curPanelType;
    /// <summary>
    /// Set in SetBaseData and read only when building the championships tab, to pass whether the
    /// profile is the viewer's own.
    /// </summary>
    private EPlayerType curPlayerType;
    /// <summary>
    /// Defaults to the viewer's own ID in Open; the reply handlers and event listeners compare
    /// against it.
    /// </summary>
    private long m_PlayerId;

    /// <summary>
    /// All three stay null until SetBaseData accepts a reply; the Championships and Vip cases in
    /// OnToggle test for this.
    /// </summary>
    private PlayerBaseInfo baseInfo;
    private PlayerChampionInfo championInfo;
    private PlayerVipInfo vipInfo;

    public long PlayerId
    {
        get {
            return m_PlayerId;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        CloseBtn.onClick.AddListener(Close);
        EventCenterSystem.AddEventListener("MainPlayerHeadChange", MainPlayerHeadChangeListener);
        EventCenterSystem.AddEventListener("MainPlayerNameChange", MainPlayerNameChangeListener);

        // Child 0 is Info, 1 Analyze, 2 Championships, 3 Vip.
        int index = 0;
        foreach (EPanelType type in System.Enum.GetValues(typeof(EPanelType)))
        {
            Toggle toggle = ToggleGroup.transform.GetChild(index).GetComponent<Toggle>();
            // Each loop pass has its own type variable, so every listener reports the tab of its
            // own toggle.
            toggle.onValueChanged.AddListener((isOn) =>
            {
                OnToggle(isOn, type);
            });
            toggleDic.Add(type, toggle);
            ++index;
        }
    }

    public override void Open()
    {
        base.Open();
        // show must hold one of the four tab values, or the dictionary lookup below throws.
        EPanelType openType = (EPanelType)Property.Int("show");
        // Without a playerId the panel shows the viewer's own profile.
        m_PlayerId = Property.Long("playerId", GameApp.MainPlayer.ID);
        // Turning the toggle on raises OnToggle, which sets curPanelType before the base-info
        // request goes out; a toggle that is already on raises no change event.
        toggleDic[openType].isOn = true;
        GameApp.PlayerSystem.C2GReqPlayerBaseInfo(m_PlayerId);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Listeners are added in Awake and removed here, so a panel hidden and shown again still
        // hears the head and name events.
        EventCenterSystem.RemoveEventListener("MainPlayerHeadChange", MainPlayerHeadChangeListener);
        EventCenterSystem.RemoveEventListener("MainPlayerNameChange", MainPlayerNameChangeListener);
    }

    private void OnToggle(bool isOn, EPanelType type)
    {
        // Calls with isOn false are ignored; only a toggle turning on changes the tab.
        if (isOn == false)
            return;
        curPanelType = type;
        if (curShowPanel)
        {
            curShowPanel.SetActive(false);
        }
        switch (type)
        {
            case EPanelType.Info:
                // Not built yet: ask for the statistics; the tab appears only once InitInfoPanel
                // gets that data while Info is still selected.
                if (InfoPanel.IsInstantiated == false)
                {
                    GameApp.PlayerSystem.C2GReqPlayerStatisticsInfo(m_PlayerId);
                }
                else
                {
                    ShowPanel(InfoPanel.gameObject);
                }
                break;
            case EPanelType.Analyze:
                if (AnalyzePanel.IsInstantiated == false)
                {
                    GameApp.PlayerSystem.C2GReqPlayerAnalysisInfo(m_PlayerId);
                }
                else
                {
                    ShowPanel(AnalyzePanel.gameObject);
                }
                break;
            case EPanelType.Championships:
                // Championships and Vip use data already held from the base-info reply, so they
                // are built and shown at once. If that reply has not come yet, championInfo or
                // vipInfo is still null and SetBaseData builds the tab when it arrives.
                if (championInfo == null)
                    break;
                if (ChampionshipsPanel.IsInstantiated == false)
                {
                    InitChampionshipsPanel();
                }
                ShowPanel(ChampionshipsPanel.gameObject);
                break;
            case EPanelType.Vip:
                if (vipInfo == null)
                    break;
                if (VipPanel.IsInstantiated == false)
                {
                    InitVipPanel();
                }
                ShowPanel(VipPanel.gameObject);
                break;
        }
    }

    /// <summary>
    /// Only the viewer's own profile follows head changes; the event's param is ignored and the
    /// head is read from MainPlayer.
    /// </summary>
    private void MainPlayerHeadChangeListener(object param)
    {
        if (m_PlayerId == GameApp.MainPlayer.ID)
        {
            UpdateHeadIcon(GameApp.MainPlayer.Head);
        }
    }

    /// <summary>
    /// A numeric head string selects a built-in head sprite by ID, e.g. "3" gives head 3; any other
    /// string is handed to XDownloadTexture as a URL to load.
    /// </summary>
    private void UpdateHeadIcon(string head)
    {
        int headId;
        if (int.TryParse(head, out headId) == false)
        {
            HeadIcon.GetComponent<XDownloadTexture>().URL = head;
        }
        else
        {
            HeadIcon.sprite = PlayerSystem.GetPlayerHeadIcon(headId);
        }
    }

    private void MainPlayerNameChangeListener(object param)
    {
        if (m_PlayerId == GameApp.MainPlayer.ID)
        {
            PlayerName.text = GameApp.MainPlayer.Name;
        }
    }

    /// <summary>
    /// Records the panel even when it is already active, so the next OnToggle hides it.
    /// </summary>
    private void ShowPanel(GameObject panel)
    {
        curShowPanel = panel;
        if (panel.activeInHierarchy == false)
            panel.SetActive(true);
    }

    public void SetBaseData(G2CSendPlayerBaseInfoMessage msg)
    {
        // Drops a reply for a player other than the one now shown, e.g. one requested before the
        // panel was reopened for someone else.
        if (msg.PlayerId != m_PlayerId)
        {
            return;
        }

        baseInfo = msg.BaseInfo;
        championInfo = msg.ChampionInfo;
        vipInfo = msg.VipInfo;

        VipIcon.sprite = VipSystem.GetVipIcon(vipInfo.VipLevel);
        UpdateHeadIcon(baseInfo.HeadIcon);

        CountryIcon.sprite = CountrySystem.GetCountryFlagIcon(baseInfo.Country);
        CountryText.text = CountrySystem.GetCountryName(baseInfo.Country);

        PlayerName.text = baseInfo.PlayerName;

        XTransform.ActiveGameobject(Watch, championInfo.Show == 1 && championInfo.RemainTime > 0);

        XUIUtility.Format(PraiseText, baseInfo.LikeNum);
        XUIUtility.Format(LevelText, baseInfo.Level);
        // Fill is experience over the level's requirement from D_Level, e.g. 250 of 1000 gives
        // 0.25.
        ExpSlider.fillAmount = (float)baseInfo.Exp / D_Level.Find(baseInfo.Level).Exp;

        // The viewer's own ID is checked before the friend flag; each branch hands its widget the
        // like, report or silence flags it needs.
        if (m_PlayerId == GameApp.MainPlayer.ID)
        {
            curPlayerType = EPlayerType.Self;
            ShowSelf();
        }
        else if (baseInfo.IsFriend == 1)
        {
            curPlayerType = EPlayerType.Friend;
            ShowFriend();
        }
        else
        {
            curPlayerType = EPlayerType.NotFriend;
            ShowNotFriend();
        }

        // A championships or vip tab chosen before this reply is built now.
        if (curPanelType == EPanelType.Championships || curPanelType == EPanelType.Vip)
        {
            OnToggle(true, curPanelType);
        }
    }

    private void ShowSelf()
    {
        // Creates the widget under LeftContent from the one the field holds, then keeps the new
        // one in the field.
        SelfWidget = XTransform.AddChild<Widget_PlayerInfo_Self>(LeftContent.gameObject, SelfWidget.gameObject);
        SelfWidget.SetData(m_PlayerId, baseInfo.RemainLikeNum, baseInfo.RemainReportNum);
    }

    private void ShowFriend()
    {
        FriendWidget = XTransform.AddChild<Widget_PlayerInfo_Friend>(LeftContent.gameObject, FriendWidget.gameObject);
        FriendWidget.SetData(m_PlayerId, baseInfo.PlayerName, baseInfo.IsLike == 1);
    }

    private void ShowNotFriend()
    {
        OtherWidget = XTransform.AddChild<Widget_PlayerInfo_Other>(LeftContent.gameObject, OtherWidget.gameObject);
        OtherWidget.SetData(m_PlayerId, baseInfo.IsLike == 1, baseInfo.IsReport == 1, baseInfo.IsSilent == 0);
    }

    public void InitInfoPanel(PlayerStatisticsData data)
    {
        // Data for a tab no longer selected is dropped, leaving the tab unbuilt, so choosing it
        // again sends a new request.
        if (curPanelType != EPanelType.Info)
        {
            return;
        }

        if (data.PlayerId != m_PlayerId)
        {
            return;
        }

        InfoPanel = XTransform.AddChild<Panel_PlayerInfo_Info>(RightContent.gameObject, InfoPanel.gameObject);
        InfoPanel.SetData(data);
        // Marked as shown without ShowPanel, so the next tab switch hides it.
        curShowPanel = InfoPanel.gameObject;
    }

    public void InitAnalyzePanel(PlayerAnalysisData data)
    {
        if (curPanelType != EPanelType.Analyze)
        {
            return;
        }

        if (data.PlayerId != m_PlayerId)
        {
            return;
        }

        AnalyzePanel = XTransform.AddChild<Panel_PlayerInfo_Analyze>(RightContent.gameObject, AnalyzePanel.gameObject);
        AnalyzePanel.SetData(data);
        curShowPanel = AnalyzePanel.gameObject;
    }

    public void ReceiveAddLike(long playerid)
    {
        if (playerid == m_PlayerId)
        {
            // Increments the stored count before showing it, e.g. 10 likes display as 11.
            XUIUtility.Format(PraiseText, ++baseInfo.LikeNum);
        }
    }

    private void InitChampionshipsPanel()
    {
        if (curPanelType != EPanelType.Championships)
        {
            return;
        }
        ChampionshipsPanel = XTransform.AddChild<Panel_PlayerInfo_Championships>(RightContent.gameObject, ChampionshipsPanel.gameObject);
        ChampionshipsPanel.SetData(championInfo, curPlayerType == EPlayerType.Self);
        // The tab reports watch changes through this callback, so the header Watch icon follows
        // the tab's own watch state.
        ChampionshipsPanel.OnShowWatch = (isShowWatch) =>
        {
            XTransform.ActiveGameobject(Watch, isShowWatch);
        };
    }

    private void InitVipPanel()
    {
        if (curPanelType != EPanelType.Vip)
        {
            return;
        }
        VipPanel = XTransform.AddChild<Panel_PlayerInfo_Vip>(RightContent.gameObject, VipPanel.gameObject);
        VipPanel.SetData(vipInfo);
    }
}
