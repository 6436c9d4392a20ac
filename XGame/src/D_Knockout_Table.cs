/*
 * Loads table rows keyed by Level from a datagram stream, ten fields per row, into a static
 * dictionary and a list that keeps stream order. Read fills both, Find and List read them, and
 * Clear resets both so a later Read starts empty.
 */
using System.Collections.Generic;

public class D_Knockout_Table : XDatagramBean
{
	public int Level;
	public int SeatNum;
	public long BetNum;
	public long TicketPrice;
	public long BigBlind;
	public long InitChip;
	public string First;
	public string Second;
	public string Third;
	public string TableResource;

	public D_Knockout_Table()
	{
	}

	/// <summary>
	/// The four long fields come before the three strings First, Second and Third; Serialize writes
	/// the same sequence, which this method depends on because each read takes the next value by
	/// position alone.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out Level);
		r.Read(out SeatNum);
		r.Read(out BetNum);
		r.Read(out TicketPrice);
		r.Read(out BigBlind);
		r.Read(out InitChip);
		r.Read(out First);
		r.Read(out Second);
		r.Read(out Third);
		r.Read(out TableResource);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(Level);
		w.Write(SeatNum);
		w.Write(BetNum);
		w.Write(TicketPrice);
		w.Write(BigBlind);
		w.Write(InitChip);
		w.Write(First);
		w.Write(Second);
		w.Write(Third);
		w.Write(TableResource);
	}

	public static D_Knockout_Table Find(int level)
	{
		D_Knockout_Table bean;
		if (dataDic.TryGetValue(level, out bean))
			return bean;
		return null;
	}
	public static List<D_Knockout_Table> List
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
			var bean = new D_Knockout_Table();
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
	private static Dictionary<int, D_Knockout_Table> dataDic = new Dictionary<int, D_Knockout_Table>();
    private static List<D_Knockout_Table> dataList = new List<D_Knockout_Table>();
}
