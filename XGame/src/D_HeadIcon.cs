/*
 * Reads head icon rows keyed by HeadId from a datagram stream, keeping them in a static dictionary
 * for Find and a list in stream order for List.
 */
using System;
using System.Collections.Generic;

public class D_HeadIcon : XDatagramBean
{
	public int HeadId;
	public int Type;
	public long Price;
	public int Name;
	public string Res;

	public D_HeadIcon()
	{
	}

	/// <summary>
	/// Order here is HeadId, Type, Price, Name, Res, as in Serialize; a row written by Serialize
	/// lines up with these reads only while both methods keep this order.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out HeadId);
		r.Read(out Type);
		r.Read(out Price);
		r.Read(out Name);
		r.Read(out Res);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(HeadId);
		w.Write(Type);
		w.Write(Price);
		w.Write(Name);
		w.Write(Res);
	}

	public static D_HeadIcon Find(int headId)
	{
		D_HeadIcon bean;
		if (dataDic.TryGetValue(headId, out bean))
			return bean;
		return null;
	}
	public static List<D_HeadIcon> List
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
			var bean = new D_HeadIcon();
			bean.Deserialize(r);
			dataDic.Add(bean.HeadId, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_HeadIcon> dataDic = new Dictionary<int, D_HeadIcon>();
    private static List<D_HeadIcon> dataList = new List<D_HeadIcon>();
}
