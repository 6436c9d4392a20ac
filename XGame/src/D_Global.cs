/*
 * Stores id-keyed rows, each an IntVal and a StringVal, read from a datagram stream into a static
 * dictionary and list.
 */
using System.Collections.Generic;

public class D_Global : XDatagramBean
{
	public int Id;
	public int IntVal;
	public string StringVal;

	public D_Global()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out Id);
		r.Read(out IntVal);
		r.Read(out StringVal);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(Id);
		w.Write(IntVal);
		w.Write(StringVal);
	}

	/// <summary>
	/// Returns null rather than throwing for an unknown id, so Find(42) with no row 42 loaded
	/// yields null and callers must check before reading IntVal or StringVal.
	/// </summary>
	public static D_Global Find(int id)
	{
		D_Global bean;
		if (dataDic.TryGetValue(id, out bean))
			return bean;
		return null;
	}
	public static List<D_Global> List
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
			var bean = new D_Global();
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
	private static Dictionary<int, D_Global> dataDic = new Dictionary<int, D_Global>();
    private static List<D_Global> dataList = new List<D_Global>();
}
