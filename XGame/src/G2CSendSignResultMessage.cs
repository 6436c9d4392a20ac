/// <summary>
/// Message 2819 whose body is a single DayNo int, read and written identically.
/// </summary>
public class G2CSendSignResultMessage : XDatagramMessage
{
	public int DayNo;

	public G2CSendSignResultMessage()
	{
	}

	public override short MessageId
	{
		get
		{
			return 2819;
		}
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(v:out this.DayNo);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(v:this.DayNo);
	}

}
