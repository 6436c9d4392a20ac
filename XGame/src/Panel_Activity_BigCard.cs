using System.Linq;
using UnityEngine;

/// <summary>
/// BigCard event panel; opening it requests the event detail, and UpdateData redraws the countdown,
/// the description and the rank rows from the returned ActivityVo.
/// </summary>
public class Panel_Activity_BigCard : Panel_Activity_BigCardVw, IActivityUpdate
{
    private ActivityVo activityVo;
    private float timeNode = 0f;
    private long leftTime = 0;

    protected override void Awake()
    {
        base.Awake();
        CloseBtn.onClick.AddListener(Close);
        ScrollView.itemSource.OnInitializeItem += InitializeItem;
    }

    void Update()
    {
        // Counts the left time down once a second, as the Sailing panel does.
        if (leftTime > 0 && (timeNode += Time.unscaledDeltaTime) >= 1)
        {
            timeNode = 0;
            ShowLeftTime(leftTime - 1);
        }
    }

    private void ShowLeftTime(long seconds)
    {
        leftTime = seconds;
        XUIUtility.Format(LeftTimeText, TimeUtility.ToTimerString(leftTime, true, true));
    }

    public override void Open()
    {
        base.Open();
        activityVo = GameApp.ActivitySystem.GetActivityVo(ActivityVo.EActivityPanelType.BigCard);
        GameApp.ActivitySystem.C2GReqActivityDetail(activityVo.ActivityId);
    }

    public void UpdateData()
    {
        ShowLeftTime(activityVo.LeftTime);
        // The description is the activity's task texts, formatted with their totals as the task
        // cells do.
        DesText.text = string.Join("\n", activityVo.CurTaskInfos.Select(t => XLocale.Format(t.TaskDiscription, t.SumProcess.ToString("N0"))).ToArray());
        ScrollView.ClearCells();
        ScrollView.totalCount = activityVo.RankInfos.Count;
        ScrollView.RefillCells();
    }

    private void InitializeItem(Transform item, int index)
    {
        item.gameObject.FindOrCreateComponent<Widget_Activity_BigCard_RankCell>().SetData(activityVo.RankInfos[index]);
    }
}
