/// <summary>
/// Pair of a currency type int and a long amount, serialized in field order, type first.
/// </summary>
public class Currency : XDatagramBean
{
	public int Type;
	public long Num;

	public Currency()
	{
		
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(v:out this.Type);
		r.Read(v:out this.Num);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(v:this.Type);
		w.Write(v:this.Num);
	}

}
