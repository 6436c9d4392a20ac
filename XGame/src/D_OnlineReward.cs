/*
 * Reads stage rows, each a StageId, a Reward string and a TotalTime, from a datagram stream into a
 * static map keyed by StageId and a list in stream order.
 */
using System.Collections.Generic;

public class D_OnlineReward : XDatagramBean
{
	public int StageId;
	public string Reward;
	public int TotalTime;

	public D_OnlineReward()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		// TotalTime comes after Reward in the stream, not beside StageId, so the reads keep
		// exactly the order Serialize writes.
		r.Read(out StageId);
		r.Read(out Reward);
		r.Read(out TotalTime);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(StageId);
		w.Write(Reward);
		w.Write(TotalTime);
	}

	public static D_OnlineReward Find(int stageId)
	{
		D_OnlineReward bean;
		if (dataDic.TryGetValue(stageId, out bean))
			return bean;
		return null;
	}
	public static List<D_OnlineReward> List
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
			var bean = new D_OnlineReward();
			bean.Deserialize(r);
			dataDic.Add(bean.StageId, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_OnlineReward> dataDic = new Dictionary<int, D_OnlineReward>();
    private static List<D_OnlineReward> dataList = new List<D_OnlineReward>();
}
