/*
 * Collects the checked report reasons into a bit mask and passes it to OnReportBack before
 * closing; with nothing checked it shows a tip and stays open.
 */
using System;
using UnityEngine;

public class Panel_Report : Panel_ReportVw
{
    /// <summary>
    /// Each reason is its own bit, so several can be sent in one int.
    /// </summary>
    private enum eReportReason
    {
        PORNOGRAPHIC_VIOLENCE = 1 << 0, //涉黄
        PLUGIIN = 1 << 1,      //外挂
        ABUSE = 1 << 2,       //辱骂
        ILLEGAL_TRADE = 1 << 3 //交换金币
    }

    [HideInInspector]
    public Action<int> OnReportBack;

    protected override void Awake()
    {
        base.Awake();
        CloseBtn.onClick.AddListener(Close);
        ReportBtn.onClick.AddListener(OnReport);
        NotReportBtn.onClick.AddListener(OnNotReport);
    }

    private void OnReport()
    {
        eReportReason reportReason = 0;
        // e.g. Cheat and Profanity checked give 2 | 4 = 6; all unchecked leaves 0.
        if (YellowHead.isOn)
        {
            reportReason |= eReportReason.PORNOGRAPHIC_VIOLENCE;
        }
        if (Cheat.isOn)
        {
            reportReason |= eReportReason.PLUGIIN;
        }
        if (Trafficking.isOn)
        {
            reportReason |= eReportReason.ILLEGAL_TRADE;
        }
        if (Profanity.isOn)
        {
            reportReason |= eReportReason.ABUSE;
        }

        if (reportReason == 0)
        {
            Panel_SystemNotice.ShowTopTips(XLocale.Lan(1365));
            return;
        }

        if (OnReportBack != null)
        {
            // With no callback set, the panel still closes and the choice goes nowhere.
            OnReportBack((int)reportReason);
        }
        Close();
    }

    private void OnNotReport()
    {
        Close();
    }
}
