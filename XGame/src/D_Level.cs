/*
 * Reads level rows, each an Lv, an Exp and a Reward string, from a datagram stream into a static
 * dictionary keyed by Lv and a list in stream order.
 */
using System.Collections.Generic;

public class D_Level : XDatagramBean
{
	public int Lv;
	public int Exp;
	public string Reward;

	public D_Level()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out Lv);
		r.Read(out Exp);
		r.Read(out Reward);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(Lv);
		w.Write(Exp);
		w.Write(Reward);
	}

	public static D_Level Find(int lv)
	{
		D_Level bean;
		if (dataDic.TryGetValue(lv, out bean))
			return bean;
		return null;
	}
	/// <summary>
	/// Rows come in stream order, not sorted by Lv; a stream holding levels 3, 1, 2 lists them that
	/// way.
	/// </summary>
	public static List<D_Level> List
	{
		get
		{
			return dataList;
		}
	}
	public static bool Read(XDatagramReader r)
	{
		while(r.BaseStream.Position != r.BaseStream.Length)
		{
			var bean = new D_Level();
			bean.Deserialize(r);
			dataDic.Add(bean.Lv, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_Level> dataDic = new Dictionary<int, D_Level>();
    private static List<D_Level> dataList = new List<D_Level>();
}
