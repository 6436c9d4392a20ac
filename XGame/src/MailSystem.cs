using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's mails; a new mail is also queued for the notice that slides in at the table.
/// </summary>
public class MailSystem : KernelSystem
{
    public List<MailInfo> Mails = new List<MailInfo>();
    /// <summary>New mails not yet shown by Panel_MailNotice.</summary>
    public Queue<MailInfo> NoticeNewMailQueue = new Queue<MailInfo>();

    public override bool Init() { return true; }
    public override void OnQuit() { }
    public override void OnUpdate(float timespan) { }

    public override void Clear()
    {
        Mails.Clear();
        NoticeNewMailQueue.Clear();
    }

    /// <summary>The icon of a D_Mail row (its Res) in the common atlas.</summary>
    public static Sprite GetMailIcon(string res)
    {
        return GameApp.Gui.CommonAtlas.GetSprite(res);
    }

    public void C2GReqMailList()
    {
        GameApp.Client.Send2Game(new C2GReqMailListMessage());
    }

    public void G2CSendMailList(G2CSendMailListMessage msg)
    {
        Mails = msg.Mails ?? new List<MailInfo>();
        UpdateMailPanel();
    }

    public void G2CSendNewMail(G2CSendNewMailMessage msg)
    {
        Mails.Insert(0, msg.Mail);
        NoticeNewMailQueue.Enqueue(msg.Mail);
        Panel_MailNotice.CheckShowNotice();
        UpdateMailPanel();
    }

    private void UpdateMailPanel()
    {
        GameApp.RedSystem.MailTotalNum.Value = Mails.Count;
        Panel_Mail panel;
        if (GameApp.Gui.IsOpenUI<Panel_Mail>("Panel_Mail", out panel))
        {
            panel.UpdateList();
        }
    }
}
