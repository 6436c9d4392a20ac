/*
 * Holds the blaster award table, mapping each Type to an award amount, kept in a static list in
 * read order and a static dictionary keyed by Type.
 */
using System.Collections.Generic;
/// <summary>
/// 配置表： (Blaster_Award)： 爆机奖励
/// </summary>
public class D_Blaster_Award : XDatagramBean
{
    /// <summary>
    /// 类型
    /// </summary>
    public int Type;
    /// <summary>
    /// 奖励数量
    /// </summary>
    public long Award;
    public D_Blaster_Award()
    {
    }
    /// <summary>
    /// Reads the int Type and then the long Award, the same order and widths Serialize writes.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Type);
        r.Read(out Award);

    }
	
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Type);
        w.Write(Award);

    }
	
	
	
    private static Dictionary<int, D_Blaster_Award> dataDic = new Dictionary<int, D_Blaster_Award>();
    private static List<D_Blaster_Award> dataList = new List<D_Blaster_Award>();
	
    /// <summary>
    /// 查找指定的数据，没找到返回null。
    /// </summary>
    public static D_Blaster_Award Find(int type)
    {
        D_Blaster_Award data;
        if (dataDic.TryGetValue(type, out data))
        {
            return data;
        }
        return null;
    }
	
	
    /// <summary>
    /// 获取爆机奖励列表
    /// </summary>
    public static List<D_Blaster_Award> List
    {
        get { return dataList; }
    }

    public static bool Read(XDatagramReader r)
    {
        // Reads records until the base stream is at its end; since Type is the dictionary key, two
        // rows with the same Type make Dictionary.Add throw.
        while (r.BaseStream.Position != r.BaseStream.Length)
        {
            D_Blaster_Award ret = new D_Blaster_Award();
            ret.Deserialize(r);
            dataDic.Add(ret.Type, ret);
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
