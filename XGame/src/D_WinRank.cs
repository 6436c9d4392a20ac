/*
 * Loads rows, each a StartRank, an EndRank and a long Count, from a datagram stream into a static
 * dictionary keyed by StartRank and a list in stream order.
 */
using System.Collections.Generic;

public class D_WinRank : XDatagramBean
{
	public int StartRank;
	public int EndRank;
	public long Count;

	public D_WinRank()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out StartRank);
		r.Read(out EndRank);
		r.Read(out Count);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(StartRank);
		w.Write(EndRank);
		w.Write(Count);
	}

	/// <summary>
	/// Matches StartRank only, so with a row whose StartRank is 1 and EndRank 10, Find(1) returns
	/// it but Find(5) returns null; rank 5 needs a scan of List comparing both bounds.
	/// </summary>
	public static D_WinRank Find(int startRank)
	{
		D_WinRank bean;
		if (dataDic.TryGetValue(startRank, out bean))
			return bean;
		return null;
	}
	public static List<D_WinRank> List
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
			var bean = new D_WinRank();
			bean.Deserialize(r);
			dataDic.Add(bean.StartRank, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_WinRank> dataDic = new Dictionary<int, D_WinRank>();
    private static List<D_WinRank> dataList = new List<D_WinRank>();
}
