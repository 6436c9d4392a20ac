/*
 * Reads sentence rows, each a SentenceId and an int Content, from a datagram stream into a static
 * map keyed by SentenceId and a list kept in stream order.
 */
using System.Collections.Generic;

public class D_Default_Sentence : XDatagramBean
{
	public int SentenceId;
	public int Content;

	public D_Default_Sentence()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out SentenceId);
		r.Read(out Content);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(SentenceId);
		w.Write(Content);
	}

	public static D_Default_Sentence Find(int sentenceId)
	{
		D_Default_Sentence bean;
		if (dataDic.TryGetValue(sentenceId, out bean))
			return bean;
		return null;
	}
	public static List<D_Default_Sentence> List
	{
		get
		{
			return dataList;
		}
	}
	/// <summary>
	/// Appends to whatever the stores already hold, so reading the same data a second time without
	/// Clear repeats keys and Dictionary.Add throws an ArgumentException.
	/// </summary>
	public static bool Read(XDatagramReader r)
	{
		while(r.BaseStream.Position != r.BaseStream.Length)
		{
			var bean = new D_Default_Sentence();
			bean.Deserialize(r);
			dataDic.Add(bean.SentenceId, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_Default_Sentence> dataDic = new Dictionary<int, D_Default_Sentence>();
    private static List<D_Default_Sentence> dataList = new List<D_Default_Sentence>();
}
