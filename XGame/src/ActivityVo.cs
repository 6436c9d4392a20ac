using System;
using System.Collections.Generic;

/// <summary>
/// An activity as the server sends it (G2CSendActivityDetail) and as the panels and icons show it.
/// Stages count from 1; CurStage past TotalStage means every stage is finished.
/// </summary>
public class ActivityVo : XDatagramBean
{
    public enum EActivityPanelType
    {
        Sailing = 1,
        BigCard = 2,
    }

    public enum EStageState
    {
        NotStart,
        Underway,
        Finished,
    }

    public int ActivityId;
    public EActivityPanelType ActivityPanelType;
    public int ActivityLocalName;
    public string ActivityMainMenuIcon;
    public string ActivityTableIcon;
    /// <summary>Seconds left when the detail arrived.</summary>
    public long LeftTime;
    public int CurStage;
    public int TotalStage;
    public List<ActivityStageInfo> StageInfos = new List<ActivityStageInfo>();
    public List<ActivityTaskMeta> CurTaskInfos = new List<ActivityTaskMeta>();
    /// <summary>The BigCard activity's rank rows.</summary>
    public List<RankInfo> RankInfos = new List<RankInfo>();

    /// <summary>Raised when a new detail has been copied in.</summary>
    public event Action UpdateActivity;

    public bool IsAllFinished { get { return CurStage > TotalStage; } }

    public ActivityStageInfo CurStageInfo
    {
        get
        {
            int index = Math.Min(CurStage, StageInfos.Count) - 1;
            return index >= 0 ? StageInfos[index] : new ActivityStageInfo();
        }
    }

    public EStageState GetStageState(int stage)
    {
        if (stage < CurStage) return EStageState.Finished;
        return stage == CurStage ? EStageState.Underway : EStageState.NotStart;
    }

    /// <summary>Takes a newer detail of the same activity, keeping this object's listeners.</summary>
    public void CopyFrom(ActivityVo vo)
    {
        ActivityPanelType = vo.ActivityPanelType;
        ActivityLocalName = vo.ActivityLocalName;
        ActivityMainMenuIcon = vo.ActivityMainMenuIcon;
        ActivityTableIcon = vo.ActivityTableIcon;
        LeftTime = vo.LeftTime;
        CurStage = vo.CurStage;
        TotalStage = vo.TotalStage;
        StageInfos = vo.StageInfos;
        CurTaskInfos = vo.CurTaskInfos;
        RankInfos = vo.RankInfos;
        if (UpdateActivity != null) UpdateActivity();
    }

    public override void Deserialize(XDatagramReader r)
    {
        int panelType;
        r.Read(out ActivityId);
        r.Read(out panelType);
        ActivityPanelType = (EActivityPanelType)panelType;
        r.Read(out ActivityLocalName);
        r.Read(out ActivityMainMenuIcon);
        r.Read(out ActivityTableIcon);
        r.Read(out LeftTime);
        r.Read(out CurStage);
        r.Read(out TotalStage);
        r.Read(out StageInfos);
        r.Read(out CurTaskInfos);
        r.Read(out RankInfos);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(ActivityId);
        w.Write((int)ActivityPanelType);
        w.Write(ActivityLocalName);
        w.Write(ActivityMainMenuIcon);
        w.Write(ActivityTableIcon);
        w.Write(LeftTime);
        w.Write(CurStage);
        w.Write(TotalStage);
        w.Write(StageInfos);
        w.Write(CurTaskInfos);
        w.Write(RankInfos);
    }
}
