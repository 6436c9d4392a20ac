/*
 * Holds the achievement-stage table, one record per stage, kept in a static list in read order and
 * a static dictionary keyed by Stage. ConfigSystem fills it through the static Read and empties it
 * through Clear.
 */
using System.Collections.Generic;
/// <summary>
/// 配置表： (AchievementStage)： 成就阶段
/// </summary>
public class D_AchievementStage : XDatagramBean
{
    /// <summary>
    /// 成就阶段
    /// </summary>
    public int Stage;
    /// <summary>
    /// 阶段名称
    /// </summary>
    public int StageName;
    /// <summary>
    /// 对应的成就
    /// </summary>
    public string Achievement;
    public D_AchievementStage()
    {
    }
    /// <summary>
    /// Reads Stage, StageName and Achievement in the same order Serialize writes them, so the two
    /// must change together.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Stage);
        r.Read(out StageName);
        r.Read(out Achievement);

    }
	
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Stage);
        w.Write(StageName);
        w.Write(Achievement);

    }
	
	
	
    private static Dictionary<int, D_AchievementStage> dataDic = new Dictionary<int, D_AchievementStage>();
    private static List<D_AchievementStage> dataList = new List<D_AchievementStage>();
	
    /// <summary>
    /// 查找指定的数据，没找到返回null。
    /// </summary>
    public static D_AchievementStage Find(int stage)
    {
        D_AchievementStage data;
        // Lookup is by exact Stage value only; the list can be scanned instead for other fields.
        if (dataDic.TryGetValue(stage, out data))
        {
            return data;
        }
        return null;
    }
	
	
    /// <summary>
    /// 获取成就阶段列表
    /// </summary>
    public static List<D_AchievementStage> List
    {
        get { return dataList; }
    }

    public static bool Read(XDatagramReader r)
    {
        // Reads records until the base stream is at its end; a repeated Stage throws from
        // Dictionary.Add and stops the read.
        while (r.BaseStream.Position != r.BaseStream.Length)
        {
            D_AchievementStage ret = new D_AchievementStage();
            ret.Deserialize(r);
            dataDic.Add(ret.Stage, ret);
            dataList.Add(ret);
        }
        return true;
    }
	
    public static void Clear()
    {
        dataDic.Clear();
        dataList.Clear();
    }

}
