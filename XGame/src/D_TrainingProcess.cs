/*
 * Loads rows keyed by Id from a datagram stream, each carrying a NextId, several int fields and a
 * ContentSources string, into a static dictionary and a stream-ordered list.
 */
using System.Collections.Generic;

public class D_TrainingProcess : XDatagramBean
{
	public int Id;
	public int NextId;
	public int PartId;
	public int ShowGirlTalk;
	public int ClickContinue;
	public string ContentSources;
	public int IsMoveNext;
	public int PauseGame;

	public D_TrainingProcess()
	{
	}

	/// <summary>
	/// Eight reads, seven ints and one string, in the order Serialize writes them; a new field has
	/// to go at the same position in both methods.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out Id);
		r.Read(out NextId);
		r.Read(out PartId);
		r.Read(out ShowGirlTalk);
		r.Read(out ClickContinue);
		r.Read(out ContentSources);
		r.Read(out IsMoveNext);
		r.Read(out PauseGame);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(Id);
		w.Write(NextId);
		w.Write(PartId);
		w.Write(ShowGirlTalk);
		w.Write(ClickContinue);
		w.Write(ContentSources);
		w.Write(IsMoveNext);
		w.Write(PauseGame);
	}

	/// <summary>
	/// Find(7) returns the row whose Id is 7 or null, with one hash lookup rather than a scan of
	/// List.
	/// </summary>
	public static D_TrainingProcess Find(int id)
	{
		D_TrainingProcess bean;
		if (dataDic.TryGetValue(id, out bean))
			return bean;
		return null;
	}
	public static List<D_TrainingProcess> List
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
			var bean = new D_TrainingProcess();
			bean.Deserialize(r);
			dataDic.Add(bean.Id, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_TrainingProcess> dataDic = new Dictionary<int, D_TrainingProcess>();
    private static List<D_TrainingProcess> dataList = new List<D_TrainingProcess>();
}
