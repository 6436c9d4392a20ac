/*
 * Holds the sound table, each record pairing an Id with a resource name, kept in a static list in
 * read order and a static dictionary keyed by Id for lookup.
 */
using System.Collections.Generic;
/// <summary>
/// 配置表： (Audio)： 所有音效配置表
/// </summary>
public class D_Audio : XDatagramBean
{
    /// <summary>
    /// 音效Id
    /// </summary>
    public int Id;
    /// <summary>
    /// 音效名
    /// </summary>
    public string Resourse;
    public D_Audio()
    {
    }
    /// <summary>
    /// The Id is read before the name, matching the order Serialize writes them.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Id);
        r.Read(out Resourse);

    }
	
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Id);
        w.Write(Resourse);

    }
	
	
	
    private static Dictionary<int, D_Audio> dataDic = new Dictionary<int, D_Audio>();
    private static List<D_Audio> dataList = new List<D_Audio>();
	
    /// <summary>
    /// 查找指定的数据，没找到返回null。
    /// </summary>
    public static D_Audio Find(int id)
    {
        D_Audio data;
        if (dataDic.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }
	
	
    /// <summary>
    /// 获取音效列表
    /// </summary>
    public static List<D_Audio> List
    {
        get { return dataList; }
    }

    public static bool Read(XDatagramReader r)
    {
        // Reads records until the base stream is at its end; a second record with an Id already
        // stored makes Dictionary.Add throw.
        while (r.BaseStream.Position != r.BaseStream.Length)
        {
            D_Audio ret = new D_Audio();
            ret.Deserialize(r);
            dataDic.Add(ret.Id, ret);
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
