/*
 * Shows the player's own profile actions, opening the head or name change panel if it is not
 * already open, and displays remaining likes and reports against configured limits.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_PlayerInfo_Self : Widget_PlayerInfo_SelfVw
{
    private long playerId;

    protected override void Awake()
    {
        base.Awake();
        ChangeHeadBtn.onClick.AddListener(OnChangeHead);
        ChangeNameBtn.onClick.AddListener(OnChangeName);
    }

    private void OnChangeHead()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_ChangeHead"))
            GameApp.Gui.OpenUI<Panel_ChangeHead>("Panel_ChangeHead");
    }

    private void OnChangeName()
    {
        // The same key string is used for the open check and the open call.
        if (!GameApp.Gui.IsOpenUI("Panel_CHangeName"))
        {
            GameApp.Gui.OpenUI<Panel_CHangeName>("Panel_CHangeName");
        }
    }

    public void SetData(long id, int praise, int report)
    {
        playerId = id;
        int likeCount = D_Global.Find(GlobalConstValue.GlobalLikeConfigID).IntVal;
        int reportCount = D_Global.Find(GlobalConstValue.GlobalReportConfigID).IntVal;
        // Shows remaining over total, so a limit of 10 with 3 used gives 7 and 10.
        XUIUtility.Format(PraiseText, likeCount - praise, likeCount);
        XUIUtility.Format(ReportText, reportCount - report, reportCount);
    }
}
