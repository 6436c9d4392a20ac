/*
 * Loads rows keyed by Id, each with a LanId and a Res string, from a datagram stream into shared
 * static stores.
 */
using System.Collections.Generic;

public class D_Mail : XDatagramBean
{
	public int Id;
	public int LanId;
	public string Res;

	public D_Mail()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out Id);
		r.Read(out LanId);
		r.Read(out Res);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(Id);
		w.Write(LanId);
		w.Write(Res);
	}

	public static D_Mail Find(int id)
	{
		D_Mail bean;
		if (dataDic.TryGetValue(id, out bean))
			return bean;
		return null;
	}
	public static List<D_Mail> List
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
			var bean = new D_Mail();
			bean.Deserialize(r);
			dataDic.Add(bean.Id, bean);
			dataList.Add(bean);
		}
		return true;
	}
	/// <summary>
	/// Empties the dictionary and the list together so Find and List stay consistent; a reload
	/// calls this before Read, since Read only appends.
	/// </summary>
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_Mail> dataDic = new Dictionary<int, D_Mail>();
    private static List<D_Mail> dataList = new List<D_Mail>();
}
