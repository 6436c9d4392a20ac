/// <summary>
/// Message 2817 with two ints, SignDays then HasSignToday; HasSignToday travels as an int, not a
/// bool.
/// </summary>
public class G2CSendSignPanelMessage : XDatagramMessage
{
	public int SignDays;
	public int HasSignToday;

	public G2CSendSignPanelMessage()
	{
	}

	public override short MessageId
	{
		get
		{
			return 2817;
		}
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(v:out this.SignDays);
		r.Read(v:out this.HasSignToday);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(v:this.SignDays);
		w.Write(v:this.HasSignToday);
	}

}
