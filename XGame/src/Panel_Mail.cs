/*
 * Shows MailSystem.Mails as reused rows built from the hidden MailItem template. Open draws the
 * cached list first and then requests the current one. UpdateList is public and can be called
 * again to redraw while the panel is open. It adds rows only when the list grows and hides any
 * extra ones.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The mail list: one row per mail (copies of the Content's MailItem child) with its icon and title.
/// </summary>
public class Panel_Mail : XUIController
{
    protected Button CloseBtn;
    protected Transform Content;
    private Transform template;
    private readonly List<Transform> rows = new List<Transform>();

    protected override void Awake()
    {
        base.Awake();
        CloseBtn = XTransform.FindInChild(this.transform, "CloseBtn").GetComponent<Button>();
        Content = XTransform.FindInChild(this.transform, "Bg/ScrollView/Viewport/Content");
        template = XTransform.FindInChild(Content, "MailItem");
        XTransform.ActiveGameobject(template, false);
        CloseBtn.onClick.AddListener(Close);
    }

    public override void Open()
    {
        base.Open();
        UpdateList();
        // Sent after drawing, so the panel shows the cached mails until UpdateList runs again.
        GameApp.MailSystem.C2GReqMailList();
    }

    public void UpdateList()
    {
        List<MailInfo> mails = GameApp.MailSystem.Mails;
        for (int i = 0; i < mails.Count; i++)
        {
            if (i >= rows.Count)
            {
                rows.Add(XTransform.AddChild(Content.gameObject, template.gameObject).transform);
            }
            XTransform.ActiveGameobject(rows[i], true);
            D_Mail config = D_Mail.Find(mails[i].ConfigId);
            // With no D_Mail entry, ConfigId itself is passed to XLocale.Format as the text id,
            // and TitleImg is left with whatever sprite the row already had.
            XTransform.FindInChild(rows[i], "InfoText").GetComponent<Text>().text = XLocale.Format(config == null ? mails[i].ConfigId : config.LanId, mails[i].TitleParam);
            if (config != null)
            {
                XTransform.FindInChild(rows[i], "TitleImg").GetComponent<Image>().sprite = MailSystem.GetMailIcon(config.Res);
            }
        }
        for (int i = mails.Count; i < rows.Count; i++)
        {
            XTransform.ActiveGameobject(rows[i], false);
        }
    }
}
