/*
 * Loads emoji rows keyed by EmojId from a datagram stream into shared static stores and looks them
 * up by id.
 */
using System.Collections.Generic;

public class D_Emoj : XDatagramBean
{
	public int EmojId;
	public int VipLevel;
	public string Res;

	public D_Emoj()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out EmojId);
		r.Read(out VipLevel);
		r.Read(out Res);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(EmojId);
		w.Write(VipLevel);
		w.Write(Res);
	}

	public static D_Emoj Find(int emojId)
	{
		D_Emoj bean;
		if (dataDic.TryGetValue(emojId, out bean))
			return bean;
		return null;
	}
	/// <summary>
	/// Returns the static backing list itself, not a copy, so an item a caller adds or removes
	/// changes what every other caller sees, while Find's dictionary stays as it was.
	/// </summary>
	public static List<D_Emoj> List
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
			var bean = new D_Emoj();
			bean.Deserialize(r);
			dataDic.Add(bean.EmojId, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_Emoj> dataDic = new Dictionary<int, D_Emoj>();
    private static List<D_Emoj> dataList = new List<D_Emoj>();
}
