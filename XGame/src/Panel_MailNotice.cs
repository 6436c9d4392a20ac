/*
 * Shows queued new-mail notices one at a time, in a panel that slides in and back out, but only
 * while the Texas table UI is open; otherwise the queue is cleared. CheckShowNotice opens the
 * panel on first use, records its resting and start positions, and builds a tween sequence. That
 * sequence takes one mail off the queue when it starts and calls CheckShowNotice again when it
 * completes, so the queue drains one entry per cycle.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Panel_MailNotice : Panel_MailNoticeVw
{
    private static Panel_MailNotice instance;
    float startPosX;
    float targetPosX;
    Sequence sequence;
    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    public static void CheckShowNotice()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_TexasTable"))
        {
            GameApp.MailSystem.NoticeNewMailQueue.Clear();
            return;
        }

        if (GameApp.MailSystem.NoticeNewMailQueue.Count > 0)
        {
            if (instance == null)
            {
                GameApp.Gui.OpenUI<Panel_MailNotice>("Panel_MailNotice");

                instance.targetPosX = instance.rectTransform.anchoredPosition.x;
                // The start position is one panel width further right than the resting X; for
                // example, resting 0 with width 400 gives 400.
                instance.startPosX = instance.targetPosX + instance.rectTransform.sizeDelta.x;
                instance.ResetPos();
            }
            if (instance.sequence != null && instance.sequence.IsPlaying())
            {
                //正在飘字的时候，等结束了再弹下一条信息，不能打断飘字
                return;
            }
            instance.ShowNotice();
        }
    }
    void ResetPos()
    {
        instance.rectTransform.anchoredPosition = new Vector2(instance.startPosX, instance.rectTransform.anchoredPosition.y);
    }
    void ShowNotice()
    {

        Tweener t1 = rectTransform.DOAnchorPosX(targetPosX, 0.5f).SetAutoKill(false);
        Tweener t2 = rectTransform.DOAnchorPosX(startPosX, 0.5f).SetAutoKill(false);
        // The timeline is a 3 s wait, a 0.5 s slide in, a 3 s hold and a 0.5 s slide out, 7 s in
        // all. SetUpdate(true) runs it on unscaled time.
        sequence = DOTween.Sequence().AppendInterval(3).Append(t1).AppendInterval(3).Append(t2).SetUpdate(true)
        .OnStart(() =>
        {

            XTransform.ActiveGameobject(Bg, true);
            MailInfo info = GameApp.MailSystem.NoticeNewMailQueue.Dequeue();
            D_Mail mailConfig = D_Mail.Find(info.ConfigId);
            // When no mail config is found, ConfigId itself is used as the locale key.
            InfoText.text = XLocale.Format(mailConfig == null?info.ConfigId: mailConfig.LanId, info.TitleParam);
            if (mailConfig != null)
            {
                TitleImg.sprite = MailSystem.GetMailIcon(mailConfig.Res);
            }

        }).OnComplete(() =>
        {

            XTransform.ActiveGameobject(Bg, false);
            CheckShowNotice();
        });

    }
}
