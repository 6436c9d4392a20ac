/*
 * Holds one achievement stage: the constructor looks up the stage row, parses its Achievement
 * field into ids and builds one AchievementInfoData per id, in that order.
 */
using System.Collections.Generic;

public class AchievementData
{
    /// <summary>章节</summary>
    public int Stage { get; private set; }
    
    /// <summary>单项数据</summary>
    public List<AchievementInfoData> Infos { get; private set; }

    public string StageName => XLocale.Lan(D_AchievementStage.Find(Stage).StageName);


    public AchievementData(int stage)
    {
        Stage = stage;
        Infos = new List<AchievementInfoData>();
		int[] ids = CommonFunctions.ParseString(D_AchievementStage.Find(Stage).Achievement);
        foreach (int id in ids)
        {
            AchievementInfoData data = new AchievementInfoData(id);
            Infos.Add(data);
        }
    }

    public AchievementInfoData GetInfo(int id)
    {
        // Linear search that returns null when no entry of this stage has the id.
        return Infos.Find((data => data.config.AchieveId == id));
    }
}
