/*
 * Reads rows keyed by Level from a datagram stream, each with a Name string and seven int fields,
 * into a static dictionary and a list in stream order. Find, List and Clear all act on the two
 * stores that Read fills.
 */
using System.Collections.Generic;

public class D_Vip : XDatagramBean
{
	public int Level;
	public string Name;
	public int Point;
	public int BonusOfBuy;
	public int BonusOfVip;
	public int BonusOfBlaster;
	public int FreeStage;
	public int EmojiBackpack;
	public int HeadIcon;

	public D_Vip()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out Level);
		r.Read(out Name);
		r.Read(out Point);
		r.Read(out BonusOfBuy);
		r.Read(out BonusOfVip);
		r.Read(out BonusOfBlaster);
		r.Read(out FreeStage);
		r.Read(out EmojiBackpack);
		r.Read(out HeadIcon);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(Level);
		w.Write(Name);
		w.Write(Point);
		w.Write(BonusOfBuy);
		w.Write(BonusOfVip);
		w.Write(BonusOfBlaster);
		w.Write(FreeStage);
		w.Write(EmojiBackpack);
		w.Write(HeadIcon);
	}

	public static D_Vip Find(int level)
	{
		D_Vip bean;
		if (dataDic.TryGetValue(level, out bean))
			return bean;
		return null;
	}
	public static List<D_Vip> List
	{
		get
		{
			return dataList;
		}
	}
	/// <summary>
	/// Each pass builds one row and puts it in both stores; if Deserialize or Add throws partway,
	/// the rows stored before it stay loaded.
	/// </summary>
	public static bool Read(XDatagramReader r)
	{
		while(r.BaseStream.Position != r.BaseStream.Length)
		{
			var bean = new D_Vip();
			bean.Deserialize(r);
			dataDic.Add(bean.Level, bean);
			dataList.Add(bean);
		}
		return true;
	}
	public static void Clear()
	{
		dataDic.Clear();
		dataList.Clear();
	}
	private static Dictionary<int, D_Vip> dataDic = new Dictionary<int, D_Vip>();
    private static List<D_Vip> dataList = new List<D_Vip>();
}
