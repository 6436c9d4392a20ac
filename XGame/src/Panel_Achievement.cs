/*
 * Shows the achievement panel, with stage tabs on the left and cells for the selected stage on the
 * right. UpdateData builds or restyles the tabs, then either turns on the first tab or refreshes
 * the cells already shown. Turning a tab on reaches OnToggle, which records the stage and rebuilds
 * the cells from RewardsSystem.AchievementDataDic. Cells are pooled: AchievementCellList holds
 * every cell created, and AchievementCellQueue holds the hidden ones that can be reused.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Panel_Achievement : Panel_AchievementVw
{
    public GameObject AchievementBtn;
    public GameObject AchievementCell;

    /// <summary>
    /// Every cell instantiated under RightContent, whether shown or hidden; UpdateCell refreshes
    /// all of them.
    /// </summary>
    private List<Widget_AchievementCell> AchievementCellList = new List<Widget_AchievementCell>();
    /// <summary>
    /// Hidden cells waiting for reuse, rebuilt from AchievementCellList on each ClearCells.
    /// </summary>
    private Queue<Widget_AchievementCell> AchievementCellQueue = new Queue<Widget_AchievementCell>();
    
    private int curAchievementStage;

    protected override void Awake()
    {
        base.Awake();
        LeftScrollView.horizontal = false;
        RightScrollView.horizontal = false;
    }

    public void UpdateData()
    {
        UpdateTitleBtn();
        // No cells yet means no tab has been selected, so turning the first tab on runs OnToggle,
        // which builds the cells.
        if (RightContent.transform.childCount <= 0 && LeftContent.transform.childCount > 0)
        {
            Transform tf = LeftContent.transform.GetChild(0);
            tf.GetComponent<Toggle>().isOn = true;
        }
        else
        {
            UpdateCell();
        }
    }

    private void UpdateTitleBtn()
    {
        // Stage tabs are built once; later calls only restyle them and refresh their red
        // counts.
        if (LeftContent.transform.childCount <= 0)
        {
            Dictionary<int, AchievementData> dataDic = GameApp.RewardsSystem.AchievementDataDic;
            foreach (var data in dataDic)
            {
                Widget_AchievementTitle widget = XTransform.AddChild<Widget_AchievementTitle>(LeftContent.gameObject, AchievementBtn);
                widget.SetData(data.Key, data.Value.StageName);
                Toggle widgetToggle = widget.GetComponent<Toggle>();
                widgetToggle.group = LeftContent.gameObject.GetComponent<ToggleGroup>();
                widgetToggle.onValueChanged.AddListener((isOn) => { OnToggle(isOn, widget); });

                if (GameApp.RewardsSystem.stageNum != null)
				{
					for (int i = 0; i < GameApp.RewardsSystem.stageNum.Length; i++)
					{
						// Stage numbers are 1-based and stageNum is 0-based, so stage 2 takes
						// stageNum[1].
						if(i + 1 == data.Value.Stage)
						{
							widget.CurStageRedNum.Value = GameApp.RewardsSystem.stageNum[i];
						}
					}
				}
			}
        }
        else
        {
            int i = 0;
            // Here the tab at child index i takes stageNum[i], so tab order must match stage
            // order.
            foreach (Transform tf in LeftContent.transform)
            {
                tf.GetComponent<Widget_AchievementTitle>().UpdateData();
                if(i < GameApp.RewardsSystem.stageNum.Length)
                {
					tf.GetComponent<Widget_AchievementTitle>().CurStageRedNum.Value = GameApp.RewardsSystem.stageNum[i];
				}
                i++;
            }
        }

        List<Transform> childs = XTransform.GetChildList(LeftContent.transform);
        for (int i = 0; i < childs.Count; i++)
        {
            Transform tf = childs[i];
            tf.GetComponent<Widget_AchievementTitle>().UpdateHint();
        }
    }

    private void OnToggle(bool isOn, Widget_AchievementTitle sender)
    {
        // The ToggleGroup also sends isOn false to the tab being left; only the newly selected tab
        // acts.
        if (isOn)
        {
            // Also stored in the system as the selected stage.
            curAchievementStage = sender.Stage;
            GameApp.RewardsSystem.CurSelectStage = sender.Stage;
            CreateCell();
        }
    }

    private void CreateCell()
    {
        // Hides and queues every existing cell first, so a stage with fewer achievements leaves
        // the extra cells hidden.
        ClearCells();
        var data = GameApp.RewardsSystem.AchievementDataDic[curAchievementStage];
        foreach (var Info in data.Infos)
        {
            Widget_AchievementCell cell = GetAchievementCell();
            cell.SetData(Info);
        }
    }

    public void UpdateCell()
    {
        foreach (var cell in AchievementCellList)
        {
            cell.UpdateData();
        }
    }


    /// <summary>
    /// Reuses a queued cell if one is left; otherwise it instantiates a new one and records it in
    /// AchievementCellList. Example: with 5 cells, a stage of 7 infos reuses 5 and creates 2.
    /// </summary>
    private Widget_AchievementCell GetAchievementCell()
    {
        Widget_AchievementCell cell;
        if (AchievementCellQueue.Count > 0)
        {
            cell = AchievementCellQueue.Dequeue();
            cell.gameObject.SetActive(true);
        }
        else
        {
            cell = XTransform.AddChild(RightContent.gameObject, AchievementCell).GetComponent<Widget_AchievementCell>();
            AchievementCellList.Add(cell);
        }

        return cell;
    }

    private void ClearCells()
    {
        // Emptied first so that a cell is never queued twice across repeated rebuilds.
        AchievementCellQueue.Clear();
        foreach (var cell in AchievementCellList)
        {
            AchievementCellQueue.Enqueue(cell);
            cell.gameObject.SetActive(false);
        }
    }
}
