/*
 * Loads table rows keyed by Level from a datagram stream into a static dictionary and a
 * stream-ordered list. Each row holds nine fields read and written in one fixed order, and every
 * static member works on the same two stores.
 */
using System.Collections.Generic;

public class D_Normal_Table : XDatagramBean
{
	public int Level;
	public int SeatNum;
	public long BigBlind;
	public long LowerLimit;
	public long UpperLimit;
	public int ProgressMin;
	public int ProgressMax;
	public int Lan;
	public string TableResource;

	public D_Normal_Table()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out Level);
		r.Read(out SeatNum);
		r.Read(out BigBlind);
		r.Read(out LowerLimit);
		r.Read(out UpperLimit);
		r.Read(out ProgressMin);
		r.Read(out ProgressMax);
		// The Lan value sits between ProgressMax and TableResource, matching its place in
		// Serialize.
		r.Read(out this.Lan);
		r.Read(out TableResource);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(Level);
		w.Write(SeatNum);
		w.Write(BigBlind);
		w.Write(LowerLimit);
		w.Write(UpperLimit);
		w.Write(ProgressMin);
		w.Write(ProgressMax);
		w.Write(this.Lan);
		w.Write(TableResource);
	}

	/// <summary>
	/// Keys on Level only; the limit and progress fields are not indexed, so finding a row by
	/// LowerLimit means scanning List.
	/// </summary>
	public static D_Normal_Table Find(int level)
	{
		D_Normal_Table bean;
		if (dataDic.TryGetValue(level, out bean))
			return bean;
		return null;
	}
	public static List<D_Normal_Table> List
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
			var bean = new D_Normal_Table();
			bean.Deserialize(r);
			dataDic.Add(bean.Level, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_Normal_Table> dataDic = new Dictionary<int, D_Normal_Table>();
    private static List<D_Normal_Table> dataList = new List<D_Normal_Table>();
}
