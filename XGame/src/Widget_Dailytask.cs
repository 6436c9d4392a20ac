/*
 * One task row. SetData stores the shared DailyTaskVo and fills the icon and point reward, then
 * UpdateData rewrites the progress text and, once the task is done, recolors both texts to
 * GetTxt's color and shows GetTxt.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_Dailytask : Widget_DailytaskVw
{
    private DailyTaskVo vo;
    public int TaskId { get; private set; }
	protected override void Awake ()
	{
	    base.Awake ();
	}

    public void SetData(DailyTaskVo vo)
    {
        this.vo = vo;
        TaskId = vo.config.TaskId;
        Icon.sprite = DailytaskSystem.GetTaskIcon(TaskId);

        XUIUtility.Format(RewardTxt, vo.config.Point);
        UpdateData();
    }

    public void UpdateData()
    {
        XUIUtility.Format(InfoTxt, XLocale.Format(vo.config.Description, vo.MaxProgress), vo.progress, vo.MaxProgress);

        if(vo.IsDone)
        {
            InfoTxt.color = GetTxt.color;
            RewardTxt.color = GetTxt.color;
        }

        
        XTransform.ActiveGameobject(GetTxt, vo.IsDone);
    }
}
