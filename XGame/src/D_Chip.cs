/*
 * Holds the chip table, where each record gives a chip range and its small and big icons. Records
 * are kept in a static list in read order and a static dictionary keyed by the long ChipMin.
 */
using System.Collections.Generic;
/// <summary>
/// 配置表： (Chip)： 筹码
/// </summary>
public class D_Chip : XDatagramBean
{
    /// <summary>
    /// 筹码下限
    /// </summary>
    public long ChipMin;
    /// <summary>
    /// 筹码上线
    /// </summary>
    public long ChipMax;
    /// <summary>
    /// 小图标
    /// </summary>
    public string SamllIcon;
    /// <summary>
    /// 大图标
    /// </summary>
    public string BigIcon;
    public D_Chip()
    {
    }
    /// <summary>
    /// Reads both bounds as long values and then the two icon names, matching Serialize.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out ChipMin);
        r.Read(out ChipMax);
        r.Read(out SamllIcon);
        r.Read(out BigIcon);

    }
	
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(ChipMin);
        w.Write(ChipMax);
        w.Write(SamllIcon);
        w.Write(BigIcon);

    }
	
	
	
    private static Dictionary<long, D_Chip> dataDic = new Dictionary<long, D_Chip>();
    private static List<D_Chip> dataList = new List<D_Chip>();
	
    /// <summary>
    /// 查找指定的数据，没找到返回null。
    /// </summary>
    public static D_Chip Find(long ChipMin)
    {
        D_Chip data;
        // Lookup matches the exact lower bound only: with a row of ChipMin 1000 and ChipMax 5000,
        // Find(1000) returns it but Find(2000) does not; finding the range that holds an amount
        // means scanning List.
        if (dataDic.TryGetValue(ChipMin, out data))
        {
            return data;
        }
        return null;
    }
	
	
    /// <summary>
    /// 获取筹码列表
    /// </summary>
    public static List<D_Chip> List
    {
        get { return dataList; }
    }

    public static bool Read(XDatagramReader r)
    {
        // Reads records until the base stream is at its end; two rows with the same ChipMin make
        // Dictionary.Add throw.
        while (r.BaseStream.Position != r.BaseStream.Length)
        {
            D_Chip ret = new D_Chip();
            ret.Deserialize(r);
            dataDic.Add(ret.ChipMin, ret);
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
