/// <summary>
/// Turns notice messages into Panel_SystemNotice calls. Both handlers first let CheckSpecialNotice
/// take notice id 6; otherwise NoticeType picks a top tip, a scrolling line or a dialog. Params
/// become format arguments for the text. The lifecycle overrides hold no state.
/// </summary>
public class NoticeSystem : KernelSystem
{
    public NoticeSystem()
    {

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
    /// A non-empty CustomContent is shown as given. Only when it is null or empty does NoticeId
    /// select the localized text.
    /// </summary>
    string GetNoticeString(NoticeInfo info)
    {
        if (!string.IsNullOrEmpty(info.CustomContent))
        {
            return info.CustomContent;
        }
        return XLocale.Lan(info.NoticeId);
    }

    /// <summary>
    /// 特殊处理的提示
    /// </summary>
    /// <param name="noticeInfo"></param>
    bool CheckSpecialNotice(NoticeInfo noticeInfo)
    {
        // Both confirm and cancel call GameApp.Instance.Restart. Returning true makes the caller
        // skip the type-based display.
        if (noticeInfo.NoticeId == 6)//服务器维护中
        {
            Panel_SystemNotice.ShowNotice(GetNoticeString(noticeInfo), GameApp.Instance.Restart, GameApp.Instance.Restart);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Any NoticeType other than the two named ones falls through to the dialog, with Params passed
    /// on as format arguments.
    /// </summary>
    public void F2CsendNotice(F2CsendNoticeMessage msg)
    {
        if (CheckSpecialNotice(msg.NoticeInfo))
        {
            return;
        }
        if (msg.NoticeInfo.NoticeType == (int)SystemNoticeTpye.L_SYSTEM_INFO)
        {
            Panel_SystemNotice.ShowTopTips(GetNoticeString(msg.NoticeInfo), msg.NoticeInfo.Params.ToArray());
        }
        else if (msg.NoticeInfo.NoticeType == (int)SystemNoticeTpye.HORIZONTAL_SCROLL)
        {
            Panel_SystemNotice.ShowScroll(GetNoticeString(msg.NoticeInfo), msg.NoticeInfo.Params.ToArray());
        }
        else
        {
            Panel_SystemNotice.ShowNotice(GetNoticeString(msg.NoticeInfo), msg.NoticeInfo.Params.ToArray());
        }
    }

    /// <summary>
    /// Uses the same dispatch as F2CsendNotice for another message type, so a change to one belongs
    /// in both.
    /// </summary>
    public void G2CsendNotice(G2CsendNoticeMessage msg)
    {
        if (CheckSpecialNotice(msg.NoticeInfo))
        {
            return;
        }

        if (msg.NoticeInfo.NoticeType == (int)SystemNoticeTpye.L_SYSTEM_INFO)
        {
            Panel_SystemNotice.ShowTopTips(GetNoticeString(msg.NoticeInfo), msg.NoticeInfo.Params.ToArray());
        }
        else if (msg.NoticeInfo.NoticeType == (int)SystemNoticeTpye.HORIZONTAL_SCROLL)
        {
            Panel_SystemNotice.ShowScroll(GetNoticeString(msg.NoticeInfo), msg.NoticeInfo.Params.ToArray());
        }
        else
        {
            Panel_SystemNotice.ShowNotice(GetNoticeString(msg.NoticeInfo), msg.NoticeInfo.Params.ToArray());
        }
    }
}
