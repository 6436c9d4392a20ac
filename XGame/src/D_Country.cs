/*
 * Loads country rows from a datagram stream into a static dictionary keyed by ShortName and a list
 * kept in stream order. Read fills both stores, Find and List query them, and Clear empties both
 * before a reload.
 */
using System.Collections.Generic;

public class D_Country : XDatagramBean
{
	public string ShortName;
	public string Icon;
	public int Name;

	public D_Country()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out ShortName);
		r.Read(out Icon);
		r.Read(out Name);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(ShortName);
		w.Write(Icon);
		w.Write(Name);
	}

	public static D_Country Find(string ShortName)
	{
		D_Country bean;
		// String keys compare with the dictionary's default ordinal, case-sensitive comparer, so
		// "us" and "US" are different entries.
		if (dataDic.TryGetValue(ShortName, out bean))
			return bean;
		return null;
	}
	public static List<D_Country> List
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
			var bean = new D_Country();
			bean.Deserialize(r);
			dataDic.Add(bean.ShortName, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<string, D_Country> dataDic = new Dictionary<string, D_Country>();
    private static List<D_Country> dataList = new List<D_Country>();
}
