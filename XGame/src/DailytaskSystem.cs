/*
 * Holds the client-side state for daily tasks and their point-stage rewards, built lazily from the
 * D_DailyTask and D_DailyTaskAward tables and then updated by server messages. Entering the game
 * sends a panel request. The reply fills task progress, the point total and reward states, sets
 * the red-point count and refreshes Panel_Dailytask if it is open. Claiming a reward sends its
 * stage, and the result marks that stage as taken. A completion notice maxes one task and asks for
 * fresh panel data. Clear drops both dictionaries so the next read rebuilds them from config.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using XGame.MessageTypes;
using System.Linq;

/// <summary>
/// 每日任务系统
/// </summary>
public class DailytaskSystem : KernelSystem
{
    #region 属性

    /// <summary>
    /// 每日任务积分
    /// </summary>
    public int DailyTaskPoints { get; private set; }

    /// <summary>
    /// 每日任务列表
    /// </summary>
    private Dictionary<int, DailyTaskVo> dailyTaskDic;
    /// <summary>
    /// Built on first read with one DailyTaskVo per row of D_DailyTask, keyed by TaskId; a repeated
    /// TaskId in the table would make Dictionary.Add throw.
    /// </summary>
    public Dictionary<int, DailyTaskVo> DailyTaskDic
    {
        get
        {
            if (dailyTaskDic == null)
            {
                dailyTaskDic = new Dictionary<int, DailyTaskVo>();
                foreach (var cfg in D_DailyTask.List)
                {
                    var vo = new DailyTaskVo(cfg.TaskId);
                    dailyTaskDic.Add(cfg.TaskId, vo);
                }
            }
            return dailyTaskDic;
        }

    }

    /// <summary>
    /// 每日任务阶段奖励列表
    /// </summary>
    private Dictionary<int, DailyTaskRewardVo> dailyTaskRewardDic;
    /// <summary>
    /// Same lazy build as DailyTaskDic but keyed by PointStage, and every RewardState starts at the
    /// enum default of CannotGet (0).
    /// </summary>
    public Dictionary<int, DailyTaskRewardVo> DailyTaskRewardDic
    {
        get
        {
            if(dailyTaskRewardDic==null)
            {


                dailyTaskRewardDic = new Dictionary<int, DailyTaskRewardVo>();
                foreach(var cfg in D_DailyTaskAward.List)
                {
                    var vo = new DailyTaskRewardVo(cfg.PointStage);
                    dailyTaskRewardDic.Add(cfg.PointStage, vo);
                }
            }
            return dailyTaskRewardDic;
        }
    }

    /// <summary>
    /// 最大积分数，也就是最后一个配置表里的积分
    /// </summary>
    private int maxTaskPoints;
    /// <summary>
    /// Largest PointStage in D_DailyTaskAward, computed once; zero marks the value as not yet
    /// computed, and an empty table leaves int.MinValue. With stages 20, 50 and 100 it returns 100.
    /// </summary>
    public int MaxTaskPoints
    {
        get
        {
            if(maxTaskPoints==0)
            {
                maxTaskPoints = int.MinValue;
                foreach(var config in D_DailyTaskAward.List)
                {
                    maxTaskPoints = Mathf.Max(maxTaskPoints, config.PointStage);
                }
            }
            return maxTaskPoints;
        }
    }
    #endregion

    public override bool Init()
    {
        return true;
    }

    /// <summary>
    /// Setting both fields to null, not just emptying them, makes the properties rebuild from
    /// config on the next read; DailyTaskPoints and maxTaskPoints keep their values.
    /// </summary>
    public override void Clear()
    {
        if(dailyTaskRewardDic!=null)
        {
            dailyTaskRewardDic.Clear();
            dailyTaskRewardDic = null;
        }

        if(dailyTaskDic!=null)
        {
            dailyTaskDic.Clear();
            dailyTaskDic = null;
        }
    }

    public override void OnQuit()
    {
        
    }

    public override void OnUpdate(float timespan)
    {
        
    }

    public override void OnEnterGame()
    {
        base.OnEnterGame();
        // Requesting the panel data on entry lets its reply set the red-point count before the
        // panel is ever opened.
        C2GReqSendDailyTaskPanel();
    }


    #region 客户端请求服务器
    /// <summary>
    /// 请求主界面数据
    /// </summary>
    public void C2GReqSendDailyTaskPanel()
    {
        GameApp.Client.Send2Game(new C2GReqSendDailyTaskPanelMessage());
    }

    /// <summary>
    /// 请求领取任务奖励
    /// </summary>
    public void C2GGetDailyTaskAward(int stage)
    {
        // Only the stage is sent; the local state changes when G2CGetDailyTaskAwardResult arrives.
        C2GGetDailyTaskAwardMessage msg = new C2GGetDailyTaskAwardMessage();
        msg.Stage = stage;
        GameApp.Client.Send2Game(msg);
    }

    #endregion

    #region 服务器返回客户端
    /// <summary>
    /// 发送主界面数据
    /// </summary>
    public void G2CSendDailyTaskPanel(G2CSendDailyTaskPanelMessage msg)
    {
        // Task ids and stages with no config row are skipped, and tasks missing from the message
        // keep their previous progress.
        DailyTaskPoints = msg.Point;
        foreach(var info in msg.TaskInfos)
        {
            DailyTaskVo vo;
            if(DailyTaskDic.TryGetValue(info.TaskId,out vo))
            {
                vo.progress = info.Progress;
            }
        }
        // Counts claimable stages for the red point, but only among the stages listed in this
        // message, while UpdateTaskRedPoint counts every stage in the dictionary.
        int taskNum = 0;
        foreach(var info in msg.AwardInfos)
        {
            DailyTaskRewardVo vo;
            if (DailyTaskRewardDic.TryGetValue(info.Stage, out vo))
            {
                vo.RewardState = (DailyTaskRewardVo.ERewardState)info.State;
            }
            // TryGetValue sets vo to null for an unknown stage, so the null check keeps such
            // entries out of the count.
            if (vo != null && vo.RewardState == DailyTaskRewardVo.ERewardState.CanGet)
                taskNum++;
        }
        GameApp.RedSystem.TaskTotalNum.Value = taskNum;
        Panel_Dailytask panelTask;
        // Only an open panel is refreshed; a closed panel reads the same updated objects when it
        // is next built.
        if (GameApp.Gui.IsOpenUI<Panel_Dailytask>("Panel_Dailytask", out panelTask))
        {
            panelTask.UpdateData();
        }
    }

    /// <summary>
    /// 回复领取奖励结果
    /// </summary>
    public void G2CGetDailyTaskAwardResult(G2CGetDailyTaskAwardResultMessage msg)
    {
        DailyTaskRewardVo vo;
        if(DailyTaskRewardDic.TryGetValue(msg.Stage,out vo))
        {
            // The stage is marked taken locally with no new panel request, and the red point is
            // then recounted from the dictionary.
            vo.RewardState = DailyTaskRewardVo.ERewardState.Getted;
        }
        Panel_Dailytask panelTask;
        if (GameApp.Gui.IsOpenUI<Panel_Dailytask>("Panel_Dailytask", out panelTask))
        {
            panelTask.UpdateData();
        }
        UpdateTaskRedPoint();
    }

    /// <summary>
    /// 完成对应任务
    /// </summary>
    public void G2CSendCompleteDailyTask(G2CSendCompleteDailyTaskMessage msg)
    {
        DailyTaskVo vo;
        if(DailyTaskDic.TryGetValue(msg.TaskId,out vo))
        {
            // Pushing progress to MaxProgress makes IsDone true at once; the panel request below
            // brings the new point total and reward states.
            vo.progress = vo.MaxProgress;
      
        }
        Panel_Dailytask panelTask;
        if (GameApp.Gui.IsOpenUI<Panel_Dailytask>("Panel_Dailytask", out panelTask))
        {
            panelTask.UpdateData();
        }

        C2GReqSendDailyTaskPanel();
        UpdateTaskRedPoint();
    }


    #endregion

    /// <summary>
    /// 获取任务图标
    /// </summary>
    public static Sprite GetTaskIcon(int id)
    {
        // Find's result is dereferenced directly, so the id must exist in D_DailyTask;
        // GetTaskRewardIcon has the same rule for stages.
        var cfg = D_DailyTask.Find(id);
        return GameApp.Gui.CommonAtlas.GetSprite(cfg.Pic);
    }

    /// <summary>
    /// 获取任务奖励图标
    /// </summary>
    public static Sprite GetTaskRewardIcon(int stage)
    {
        var cfg = D_DailyTaskAward.Find(stage);
        return GameApp.Gui.CommonAtlas.GetSprite(cfg.Pic);
    }


    /// <summary>
    /// 刷新任务红点
    /// </summary>
    public void UpdateTaskRedPoint()
    {
        // Counts every stage whose state is CanGet, e.g. states CanGet, Getted, CanGet give 2.
        var rewardDic = GameApp.DailytaskSystem.DailyTaskRewardDic;
        int taskNum = 0;
        foreach (var vo in rewardDic.Values)
        {
            if (vo.RewardState == DailyTaskRewardVo.ERewardState.CanGet)
                taskNum++;
        }
        GameApp.RedSystem.TaskTotalNum.Value = taskNum;
    }
}

/// <summary>
/// Per-task progress, where progress comes from the server and MaxProgress is the last number in
/// the config's TriggerCount.
/// </summary>
public class DailyTaskVo
{
    public int progress;
    public int MaxProgress;
    public D_DailyTask config { get; private set; }

    /// <summary>
    /// Done only on exact equality, so progress above MaxProgress does not count as done.
    /// </summary>
    public bool IsDone { get { return progress == MaxProgress; } }

    public DailyTaskVo(int id)
    {
        config = D_DailyTask.Find(id);
        // If TriggerCount parses to 1, 3, 5 the target is 5; an empty parse result makes the index
        // below throw.
        var triggers = CommonFunctions.ParseString(config.TriggerCount);
        MaxProgress = triggers[triggers.Length - 1];
    }


}


/// <summary>
/// Per-stage reward state set from server messages, with config holding the D_DailyTaskAward row
/// for the stage.
/// </summary>
public class DailyTaskRewardVo
{
    public ERewardState RewardState;
    public D_DailyTaskAward config { get; private set; }

    public DailyTaskRewardVo(int id)
    {
        config = D_DailyTaskAward.Find(id);
    }

    /// <summary>
    /// DailytaskSystem casts the server's State integer straight to this enum, so these numeric
    /// values are the wire values.
    /// </summary>
    public enum ERewardState
    {
        CannotGet = 0,
        CanGet = 1,
        Getted = 2
    }

}
