/*
 * Holds gift rows read from a datagram stream, keyed by GiftId, with Find for single lookups and
 * List for all rows in stream order.
 */
using System;
using System.Collections.Generic;

public class D_Gift : XDatagramBean
{
	public int GiftId;
	public int Type;
	public long Price;
	public string Res;

	public D_Gift()
	{
	}

	/// <summary>
	/// The four reads follow the same order as the writes in Serialize; a stream written by
	/// Serialize lines up with these reads only while both orders match.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out GiftId);
		r.Read(out Type);
		r.Read(out Price);
		r.Read(out Res);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(GiftId);
		w.Write(Type);
		w.Write(Price);
		w.Write(Res);
	}

	public static D_Gift Find(int giftId)
	{
		D_Gift bean;
		if (dataDic.TryGetValue(giftId, out bean))
			return bean;
		return null;
	}
	public static List<D_Gift> List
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
			var bean = new D_Gift();
			bean.Deserialize(r);
			dataDic.Add(bean.GiftId, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_Gift> dataDic = new Dictionary<int, D_Gift>();
    private static List<D_Gift> dataList = new List<D_Gift>();
}
