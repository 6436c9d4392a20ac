/*
 * Shows actions on another player: add friend, like, report and chat muting. Each state has a
 * setter that updates label, icons and button interactability together, and SetData sets them all
 * from the given flags while always resetting add-friend to its unpressed state. Add friend and
 * like lock their buttons as soon as the request goes out, while a report is sent only when the
 * report panel calls back with a reason.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_PlayerInfo_Other : Widget_PlayerInfo_OtherVw
{
    private long m_PlayerId;
    private bool m_IsChat;

    private bool IsAddFriend
    {
        set
        {
            AddFriendBtnText.text = value ? XLocale.Lan(1293) : XLocale.Lan(1147);
            XTransform.IsEnable(AddFriendBtn, !value);
        }
    }

    private bool IsPraised
    {
        set
        {
            PraiseBtnText.text = value ? XLocale.Lan(1291) : XLocale.Lan(1292);
            XTransform.IsEnable(PraiseBtn, !value);
        }
    }

    private bool IsReported
    {
        set
        {
            ReportText.text = value ? XLocale.Lan(1294) : XLocale.Lan(1149);
            XTransform.ActiveGameobject(ReportImg, value);
            XTransform.ActiveGameobject(UnReportImg, !value);
            XTransform.IsEnable(ReportBtn, !value);
        }
    }

    /// <summary>
    /// The only state with a stored value, because OnChat reads it before flipping it.
    /// </summary>
    private bool IsChat
    {
        get { return m_IsChat; }
        set
        {
            m_IsChat = value;
            XUIUtility.Format(ChatText, value ? XLocale.Lan(1295) : XLocale.Lan(1296));
            XTransform.ActiveGameobject(ChatImg, value);
            XTransform.ActiveGameobject(UnChatImg, !value);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        AddFriendBtn.onClick.AddListener(OnAddFriend);
        PraiseBtn.onClick.AddListener(OnPraise);
        ReportBtn.onClick.AddListener(OnReport);
        ChatBtn.onClick.AddListener(OnChat);
    }

    void OnAddFriend()
    {
        IsAddFriend = true;
        GameApp.FriendSystem.C2GReqAddFriendToGame(m_PlayerId);
    }

    void OnPraise()
    {
        GameApp.LikeSystem.C2GReqLikeSomeone(m_PlayerId);
        IsPraised = true;
    }

    void OnReport()
    {
        // Opens at most one report panel, and the callback is wired only when this click opened
        // it.
        if (!GameApp.Gui.IsOpenUI("Panel_Report"))
        {
            var reportPanel = GameApp.Gui.OpenUI<Panel_Report>("Panel_Report");
            reportPanel.OnReportBack = OnReportBack;
        }
    }

    void OnReportBack(int reason)
    {
        IsReported = true;
        GameApp.PlayerSystem.C2GReqReportPlayer(m_PlayerId, reason);
    }

    void OnChat()
    {
        // True sends the forbid request and false the cancel request; the flag then flips and the
        // icons follow.
        if (IsChat)
            GameApp.TxinteractionSystem.C2GReqForbidTalk(m_PlayerId);
        else
            GameApp.TxinteractionSystem.C2GReqCancelForbidTalk(m_PlayerId);
        IsChat = !IsChat;
    }

    public void SetData(long id, bool isPraised, bool isReported, bool isChat)
    {
        m_PlayerId = id;
        IsPraised = isPraised;
        IsReported = isReported;
        IsChat = isChat;
        IsAddFriend = false;
    }
}
