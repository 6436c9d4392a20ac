/*
 * Holds one row per daily task, read field by field from a datagram stream, and indexes every row
 * both by TaskId and in stream order. Each value is read by position alone, so Deserialize and
 * Serialize must keep the same nine-field order. Read is meant to run once per load, after Clear.
 */
using System.Collections.Generic;

public class D_DailyTask : XDatagramBean
{
	public int TaskId;
	public int TaskType;
	public string TxType;
	public long MinLimit;
	public long BetNum;
	public string TriggerCount;
	public int Description;
	public int Point;
	public string Pic;

	public D_DailyTask()
	{
	}

	/// <summary>
	/// Reads TaskId through Pic in order; inserting or reordering a read here shifts every later
	/// field out of place.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out TaskId);
		r.Read(out TaskType);
		r.Read(out TxType);
		r.Read(out MinLimit);
		r.Read(out BetNum);
		r.Read(out TriggerCount);
		r.Read(out Description);
		r.Read(out Point);
		r.Read(out Pic);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(TaskId);
		w.Write(TaskType);
		w.Write(TxType);
		w.Write(MinLimit);
		w.Write(BetNum);
		w.Write(TriggerCount);
		w.Write(Description);
		w.Write(Point);
		w.Write(Pic);
	}

	public static D_DailyTask Find(int taskId)
	{
		D_DailyTask bean;
		if (dataDic.TryGetValue(taskId, out bean))
			return bean;
		return null;
	}
	public static List<D_DailyTask> List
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
			var bean = new D_DailyTask();
			bean.Deserialize(r);
			dataDic.Add(bean.TaskId, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_DailyTask> dataDic = new Dictionary<int, D_DailyTask>();
    private static List<D_DailyTask> dataList = new List<D_DailyTask>();
}
