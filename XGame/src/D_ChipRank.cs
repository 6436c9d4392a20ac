/*
 * Holds the chip reward table, where each record gives a rank range and a chip count. Records are
 * kept in a static list in read order and a static dictionary keyed by StartRank.
 */
using System.Collections.Generic;
/// <summary>
/// 配置表： (ChipRank)： 筹码奖励
/// </summary>
public class D_ChipRank : XDatagramBean
{
    /// <summary>
    /// 排名起始
    /// </summary>
    public int StartRank;
    /// <summary>
    /// 排名结束
    /// </summary>
    public int EndRank;
    /// <summary>
    /// 筹码数量
    /// </summary>
    public long Count;
    public D_ChipRank()
    {
    }
    public override void Deserialize(XDatagramReader r)
    {
        // Reads both rank bounds as int values and then Count as a long, matching Serialize.
        r.Read(out StartRank);
        r.Read(out EndRank);
        r.Read(out Count);

    }
	
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(StartRank);
        w.Write(EndRank);
        w.Write(Count);

    }
	
	
	
    private static Dictionary<int, D_ChipRank> dataDic = new Dictionary<int, D_ChipRank>();
    private static List<D_ChipRank> dataList = new List<D_ChipRank>();
	
    /// <summary>
    /// 查找指定的数据，没找到返回null。
    /// </summary>
    public static D_ChipRank Find(int startRank)
    {
        D_ChipRank data;
        // Lookup matches StartRank exactly: with a row covering ranks 1 to 10, Find(1) returns it
        // but Find(5) does not, so a rank inside a range needs a scan of List.
        if (dataDic.TryGetValue(startRank, out data))
        {
            return data;
        }
        return null;
    }
	
	
    /// <summary>
    /// 获取筹码奖励列表
    /// </summary>
    public static List<D_ChipRank> List
    {
        get { return dataList; }
    }

    public static bool Read(XDatagramReader r)
    {
        // Reads records until the base stream is at its end; a repeated StartRank throws from
        // Dictionary.Add and stops the read.
        while (r.BaseStream.Position != r.BaseStream.Length)
        {
            D_ChipRank ret = new D_ChipRank();
            ret.Deserialize(r);
            dataDic.Add(ret.StartRank, ret);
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
