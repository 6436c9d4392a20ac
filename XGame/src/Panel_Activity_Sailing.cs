/*
 * Shows the Sailing activity. Open looks up its ActivityVo and asks the server for details, and
 * UpdateData fills the texts, stage boxes, arrows and tasks from that ActivityVo. Update counts
 * the time down in real seconds, and the leftTime setter refreshes LeftTimeText.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Panel_Activity_Sailing : Panel_Activity_SailingVw, IActivityUpdate
{
    private const ActivityVo.EActivityPanelType ActivityPanelType = ActivityVo.EActivityPanelType.Sailing;
    private ActivityVo activityVo;
    private float timeNode = 0f;
    private long m_leftTime = 0;

    private long leftTime
    {
        get { return m_leftTime; }
        set
        {
            m_leftTime = value;
            XUIUtility.Format(LeftTimeText, TimeUtility.ToTimerString(m_leftTime, true, true));
        }
    }
    protected override void Awake()
    {
        base.Awake();
        CloseBtn.onClick.AddListener(Close);
    }

    void Update()
    {
        // Counting stops at 0; timeNode is reset rather than reduced, so a frame that ends at 1.02
        // s drops the 0.02.
        if (leftTime > 0)
        {
            timeNode += Time.unscaledDeltaTime;
            if (timeNode >= 1)
            {
                timeNode = 0;
                leftTime--;
            }
        }
    }

    public override void Open()
    {
        base.Open();
        // UpdateData reads the activityVo set here, so it must not run before Open.
        activityVo = GameApp.ActivitySystem.GetActivityVo(ActivityVo.EActivityPanelType.Sailing);
        GameApp.ActivitySystem.C2GReqActivityDetail(activityVo.ActivityId);
    }

    public void UpdateData()
    {
        leftTime = activityVo.LeftTime;
        // A negative RechargeNum shows a localized text instead of a number.
        XUIUtility.Format(Text1, activityVo.CurStageInfo.RechargeNum >= 0 ? activityVo.CurStageInfo.RechargeNum.ToString("N0") : XLocale.Lan(1353));
        XUIUtility.Format(Text2, activityVo.CurStageInfo.RechargeAdd + "%");
        XTransform.ActiveGameobject(Text3, activityVo.CurStageInfo.VipExp > 0);
        XUIUtility.Format(Text3, activityVo.CurStageInfo.VipExp);
        UpdateBox();
        UpdateTask();
    }

    private void UpdateBox()
    {
        int index = 0;
        foreach (Transform go in BoxContent)
        {
            Image normal = go.GetComponent<Image>();
            Image opened = XTransform.FindInChild(go, "Opend").GetComponent<Image>();
            // Stages are 1-based, so box 0 shows stage 1.
            var state = activityVo.GetStageState(index + 1);

            // Finished shows the opened image; NotStart and Underway show the closed one.
            normal.enabled = state == ActivityVo.EStageState.NotStart || state == ActivityVo.EStageState.Underway;
            opened.enabled = state == ActivityVo.EStageState.Finished;
            index++;
        }
        index = 0;
        foreach (Transform go in ArrowsContent)
        {
            Image normal = go.GetComponent<Image>();
            Image passed = XTransform.FindInChild(go, "Passed").GetComponent<Image>();
            // Arrow i counts as passed when i < CurStage - 1, so at stage 3 arrows 0 and 1 are
            // passed.
            normal.enabled = index >= activityVo.CurStage - 1;
            passed.enabled = index < activityVo.CurStage - 1;
            index++;
        }
    }

    private void UpdateTask()
    {
        int index = 0;
        foreach (Transform go in TaskContent)
        {
            // Cells beyond the task count are hidden, so the prefab needs at least as many
            // children as there are tasks to show them all.
            if (index >= activityVo.CurTaskInfos.Count)
            {
                XTransform.ActiveGameobject(go, false);
                continue;
            }
            XTransform.ActiveGameobject(go, true);
            // The cell component is added on first use and reused afterwards.
            go.gameObject.FindOrCreateComponent<Widget_Activity_TaskCell>().SetData(activityVo.CurTaskInfos[index]);
            index++;
        }
        XUIUtility.Format(TaskNumText, activityVo.CurTaskInfos.Count);
    }
}
