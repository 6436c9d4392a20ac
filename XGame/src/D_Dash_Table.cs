/*
 * Loads table rows keyed by Level from a datagram stream into a static dictionary and a list in
 * stream order. Find, List and Clear all act on the two stores that Read fills.
 */
using System.Collections.Generic;

public class D_Dash_Table : XDatagramBean
{
	public int Level;
	public int SeatNum;
	public long BigBlind;
	public long ChipTake;
	public string TableResource;

	public D_Dash_Table()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out Level);
		r.Read(out SeatNum);
		r.Read(out BigBlind);
		r.Read(out ChipTake);
		r.Read(out TableResource);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(Level);
		w.Write(SeatNum);
		w.Write(BigBlind);
		w.Write(ChipTake);
		w.Write(TableResource);
	}

	public static D_Dash_Table Find(int level)
	{
		D_Dash_Table bean;
		if (dataDic.TryGetValue(level, out bean))
			return bean;
		return null;
	}
	public static List<D_Dash_Table> List
	{
		get
		{
			return dataList;
		}
	}
	public static bool Read(XDatagramReader r)
	{
		// Stops only once Position equals Length, so the stream must be able to report its Length
		// and its data must end exactly on a row boundary.
		while(r.BaseStream.Position != r.BaseStream.Length)
		{
			var bean = new D_Dash_Table();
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
	private static Dictionary<int, D_Dash_Table> dataDic = new Dictionary<int, D_Dash_Table>();
    private static List<D_Dash_Table> dataList = new List<D_Dash_Table>();
}
