/*
 * Holds rows keyed by Id, each with an int Question, an Options string and an int Answer, read in
 * that order from a datagram stream and stored in a static dictionary and list.
 */
using System.Collections.Generic;

public class D_TrainingExamination : XDatagramBean
{
	public int Id;
	public int Question;
	public string Options;
	public int Answer;

	public D_TrainingExamination()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out Id);
		r.Read(out Question);
		r.Read(out Options);
		r.Read(out Answer);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(Id);
		w.Write(Question);
		w.Write(Options);
		w.Write(Answer);
	}

	public static D_TrainingExamination Find(int id)
	{
		D_TrainingExamination bean;
		if (dataDic.TryGetValue(id, out bean))
			return bean;
		return null;
	}
	public static List<D_TrainingExamination> List
	{
		get
		{
			return dataList;
		}
	}
	/// <summary>
	/// Loops until the stream position equals its length; an empty stream leaves both stores
	/// untouched, and the method returns true whenever it does not throw.
	/// </summary>
	public static bool Read(XDatagramReader r)
	{
		while(r.BaseStream.Position != r.BaseStream.Length)
		{
			var bean = new D_TrainingExamination();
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
	private static Dictionary<int, D_TrainingExamination> dataDic = new Dictionary<int, D_TrainingExamination>();
    private static List<D_TrainingExamination> dataList = new List<D_TrainingExamination>();
}
