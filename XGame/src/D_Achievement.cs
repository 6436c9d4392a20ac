/*
 * Holds the achievement table, one record per achievement, kept both in a static list in read
 * order and in a static dictionary keyed by AchieveId. ConfigSystem calls the static Read with the
 * reader positioned just after the table's type name, and calls Clear to empty both collections.
 */
using System.Collections.Generic;
/// <summary>
/// 配置表： (Achievement)： 成就列表
/// </summary>
public class D_Achievement : XDatagramBean
{
    /// <summary>
    /// 成就ID
    /// </summary>
    public int AchieveId;
    /// <summary>
    /// 成就类型
    /// </summary>
    public int AchievementType;
    /// <summary>
    /// 游戏类型
    /// </summary>
    public string TxType;
    /// <summary>
    /// 底注筹码下限（以下）
    /// </summary>
    public long MinLimit;
    /// <summary>
    /// 下注degree
    /// </summary>
    public long BetNum;
    /// <summary>
    /// 触发个数
    /// </summary>
    public string TriggerCount;
    /// <summary>
    /// 成就描述
    /// </summary>
    public int Description;
    /// <summary>
    /// 成就奖励
    /// </summary>
    public string Rewards;
    /// <summary>
    /// 图片地址
    /// </summary>
    public string Pic;
    public D_Achievement()
    {
    }
    /// <summary>
    /// Fields are read in exactly the order Serialize writes them; changing one order without the
    /// other misaligns every field after the change.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out AchieveId);
        r.Read(out AchievementType);
        r.Read(out TxType);
        r.Read(out MinLimit);
        r.Read(out BetNum);
        r.Read(out TriggerCount);
        r.Read(out Description);
        r.Read(out Rewards);
        r.Read(out Pic);

    }
	
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(AchieveId);
        w.Write(AchievementType);
        w.Write(TxType);
        w.Write(MinLimit);
        w.Write(BetNum);
        w.Write(TriggerCount);
        w.Write(Description);
        w.Write(Rewards);
        w.Write(Pic);

    }
	
	
	
    /// <summary>
    /// Both collections share the same record objects, so a record changed through Find is also
    /// changed in List.
    /// </summary>
    private static Dictionary<int, D_Achievement> dataDic = new Dictionary<int, D_Achievement>();
    private static List<D_Achievement> dataList = new List<D_Achievement>();
	
    /// <summary>
    /// 查找指定的数据，没找到返回null。
    /// </summary>
    public static D_Achievement Find(int achieveId)
    {
        D_Achievement data;
        if (dataDic.TryGetValue(achieveId, out data))
        {
            return data;
        }
        return null;
    }
	
	
    /// <summary>
    /// 获取成就列表
    /// </summary>
    public static List<D_Achievement> List
    {
        // Returns the stored list itself, so a caller that adds or removes items changes the
        // table.
        get { return dataList; }
    }

    public static bool Read(XDatagramReader r)
    {
        // Records are read back to back until the base stream is at its end; a repeated AchieveId
        // makes Dictionary.Add throw, and the records read before it stay stored.
        while (r.BaseStream.Position != r.BaseStream.Length)
        {
            D_Achievement ret = new D_Achievement();
            ret.Deserialize(r);
            dataDic.Add(ret.AchieveId, ret);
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
