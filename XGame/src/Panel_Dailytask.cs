/*
 * Daily task panel. On open it builds one Widget_Dailytask row per task, binds each reward button
 * to a stage and requests fresh data. When the reply arrives, DailytaskSystem calls UpdateData,
 * which refreshes every row and button and moves the points slider. Rows and buttons hold the
 * system's own vo objects, so a refresh needs no data passed in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Linq;

public class Panel_Dailytask : Panel_DailytaskVw
{
    public GameObject WidgetObj;
    public List<GameObject> RewardBtnList;

	protected override void Awake ()
	{
		base.Awake ();
		CloseBtn.onClick.AddListener (Close);

        Progress.wholeNumbers = true;
        XTransform.IsEnable(Progress, false);
        // The slider's maximum is the highest reward stage, so reaching that stage's points fills
        // the bar.
        Progress.maxValue = GameApp.DailytaskSystem.MaxTaskPoints;

        ScrollView.horizontal = false;
	}
	
	public override void Open ()
	{
		base.Open ();
        SetTaskCell();
        SetReward();

        GameApp.DailytaskSystem.C2GReqSendDailyTaskPanel();
	}

    private void SetTaskCell()
    {
        Content.transform.DestroyChildren();  // a reused panel's Open would add the rows again
        var list = GameApp.DailytaskSystem.DailyTaskDic.Values.ToList();

        // Unfinished tasks come first, and within each group higher TaskIds come before lower
        // ones.
        list.Sort(Sort);
        foreach(var vo in list)
        {
            var item = XTransform.AddChild<Widget_Dailytask>(Content.gameObject, WidgetObj, true, true);
            item.SetData(vo);
        }
    }

    private void SetReward()
    {
        var config = GameApp.DailytaskSystem.DailyTaskRewardDic;
        // Buttons are paired with stages by position in the dictionary's enumeration, so the
        // counts must match, otherwise no button is set at all.
        if (config.Count != RewardBtnList.Count)
        {
            XDebug.LogError("配置与界面奖励阶数不符");
            return;
        }
        int i = 0;
        foreach(var vo in config.Values)
        {
            var item = RewardBtnList[i].FindOrCreateComponent<Widget_DailyTaskReward>();
            item.SetData(vo);
            i++;
        }
    }

    public void UpdateData()
    {
        foreach(Transform child in Content.transform)
        {
            // Every child of Content must carry Widget_Dailytask, and each reward button needs the
            // Widget_DailyTaskReward that SetReward adds.
            child.gameObject.GetComponent<Widget_Dailytask>().UpdateData();
        }
        foreach(var reward in RewardBtnList)
        {
            reward.GetComponent<Widget_DailyTaskReward>().UpdateData();
        }

        Progress.value = GameApp.DailytaskSystem.DailyTaskPoints;
    }

    private int Sort(DailyTaskVo vo1,DailyTaskVo vo2)
    {
        if (vo1.IsDone && !vo2.IsDone)
            return 1;
        if (!vo1.IsDone && vo2.IsDone)
            return -1;
        
        if (vo1.config.TaskId < vo2.config.TaskId)
            return 1;
        else if (vo1.config.TaskId > vo2.config.TaskId)
            return -1;
        return 0;
    }
}
