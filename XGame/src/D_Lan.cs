/*
 * Loads rows pairing an int ID with a Language string from a datagram stream, indexed by ID and
 * kept in stream order.
 */
using System.Collections.Generic;

public class D_Lan : XDatagramBean
{
	public int ID;
	public string Language;

	public D_Lan()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out ID);
		r.Read(out Language);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(ID);
		w.Write(Language);
	}

	public static D_Lan Find(int ID)
	{
		D_Lan bean;
		if (dataDic.TryGetValue(ID, out bean))
			return bean;
		return null;
	}
	public static List<D_Lan> List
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
			var bean = new D_Lan();
			bean.Deserialize(r);
			// A repeated ID makes Dictionary.Add throw an ArgumentException, leaving the earlier
			// rows already stored in both collections and this row in neither.
			dataDic.Add(bean.ID, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_Lan> dataDic = new Dictionary<int, D_Lan>();
    private static List<D_Lan> dataList = new List<D_Lan>();
}
