/*
 * Loads rows keyed by SignDays from a datagram stream, each with a SignRewards string and a Pic
 * string, into a static dictionary and a list in stream order.
 */
using System.Collections.Generic;

public class D_Sign : XDatagramBean
{
	public int SignDays;
	public string SignRewards;
	public string Pic;

	public D_Sign()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out SignDays);
		r.Read(out SignRewards);
		r.Read(out Pic);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(SignDays);
		w.Write(SignRewards);
		w.Write(Pic);
	}

	/// <summary>
	/// Looks up by exact SignDays, so with rows for days 1 through 7 loaded, Find(8) returns null
	/// rather than wrapping round or clamping to 7.
	/// </summary>
	public static D_Sign Find(int signDays)
	{
		D_Sign bean;
		if (dataDic.TryGetValue(signDays, out bean))
			return bean;
		return null;
	}
	public static List<D_Sign> List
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
			var bean = new D_Sign();
			bean.Deserialize(r);
			dataDic.Add(bean.SignDays, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_Sign> dataDic = new Dictionary<int, D_Sign>();
    private static List<D_Sign> dataList = new List<D_Sign>();
}
