/*
 * Reads daily task award rows from a datagram stream into two static stores shared by the whole
 * program, one keyed by PointStage and one in stream order. Read fills them, Find and List read
 * them, and Clear empties them.
 */
using System.Collections.Generic;

public class D_DailyTaskAward : XDatagramBean
{
	public int PointStage;
	public string Award;
	public string Pic;

	public D_DailyTaskAward()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out PointStage);
		r.Read(out Award);
		r.Read(out Pic);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(PointStage);
		w.Write(Award);
		w.Write(Pic);
	}

	/// <summary>
	/// Matches PointStage exactly, so Find(150) returns null unless some row has PointStage 150,
	/// even if rows exist for 100 and 200.
	/// </summary>
	public static D_DailyTaskAward Find(int pointStage)
	{
		D_DailyTaskAward bean;
		if (dataDic.TryGetValue(pointStage, out bean))
			return bean;
		return null;
	}
	public static List<D_DailyTaskAward> List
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
			var bean = new D_DailyTaskAward();
			bean.Deserialize(r);
			dataDic.Add(bean.PointStage, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_DailyTaskAward> dataDic = new Dictionary<int, D_DailyTaskAward>();
    private static List<D_DailyTaskAward> dataList = new List<D_DailyTaskAward>();
}
