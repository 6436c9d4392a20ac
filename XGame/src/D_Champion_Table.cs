/*
 * Holds the champion table layouts, one record per Level, with seat count, bets, blinds, starting
 * chips, placing awards and a resource name. Records are kept in a static list in read order and a
 * static dictionary keyed by Level; ConfigSystem fills them through Read and empties them through
 * Clear.
 */
using System.Collections.Generic;
/// <summary>
/// 配置表： (Champion_Table)： 冠军比赛桌型
/// </summary>
public class D_Champion_Table : XDatagramBean
{
    /// <summary>
    /// 级别
    /// </summary>
    public int Level;
    /// <summary>
    /// 座位人数
    /// </summary>
    public int SeatNum;
    /// <summary>
    /// 第一通奖励
    /// </summary>
    public string FirstTurnAward;
    /// <summary>
    /// 年费奖励
    /// </summary>
    public long Bet;
    /// <summary>
    /// 大盲注
    /// </summary>
    public long BigBlind;
    /// <summary>
    /// 初始筹码
    /// </summary>
    public long InitChips;
    /// <summary>
    /// 第一名奖励
    /// </summary>
    public string FirstAward;
    /// <summary>
    /// 第二名奖励
    /// </summary>
    public string SecondAward;
    /// <summary>
    /// 第三名奖励
    /// </summary>
    public string ThirdAward;
    /// <summary>
    /// 桌型资源
    /// </summary>
    public string TableResource;
    public D_Champion_Table()
    {
    }
    /// <summary>
    /// Ten fields are read in the order Serialize writes them: Level and SeatNum as int, then
    /// FirstTurnAward as a string, then Bet, BigBlind and InitChips as long, then four strings.
    /// Changing a type or position on one side only shifts every later field.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Level);
        r.Read(out SeatNum);
        r.Read(out FirstTurnAward);
        r.Read(out Bet);
        r.Read(out BigBlind);
        r.Read(out InitChips);
        r.Read(out FirstAward);
        r.Read(out SecondAward);
        r.Read(out ThirdAward);
        r.Read(out TableResource);

    }
	
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Level);
        w.Write(SeatNum);
        w.Write(FirstTurnAward);
        w.Write(Bet);
        w.Write(BigBlind);
        w.Write(InitChips);
        w.Write(FirstAward);
        w.Write(SecondAward);
        w.Write(ThirdAward);
        w.Write(TableResource);

    }
	
	
	
    private static Dictionary<int, D_Champion_Table> dataDic = new Dictionary<int, D_Champion_Table>();
    private static List<D_Champion_Table> dataList = new List<D_Champion_Table>();
	
    /// <summary>
    /// 查找指定的数据，没找到返回null。
    /// </summary>
    public static D_Champion_Table Find(int level)
    {
        D_Champion_Table data;
        // Lookup needs the exact Level; a level with no row gives no record even if neighbouring
        // levels exist.
        if (dataDic.TryGetValue(level, out data))
        {
            return data;
        }
        return null;
    }
	
	
    /// <summary>
    /// 获取冠军比赛桌型列表
    /// </summary>
    public static List<D_Champion_Table> List
    {
        // Returns the stored list itself, in the order the rows appeared in the asset.
        get { return dataList; }
    }

    public static bool Read(XDatagramReader r)
    {
        // Reads records until the base stream is at its end; a repeated Level throws from
        // Dictionary.Add and ends the read.
        while (r.BaseStream.Position != r.BaseStream.Length)
        {
            D_Champion_Table ret = new D_Champion_Table();
            ret.Deserialize(r);
            dataDic.Add(ret.Level, ret);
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
