/// <summary>
/// Message 2605 carries a single long, CurShowDown. Serialize writes it and Deserialize reads it
/// back, and the pool routes the message to F2CNotifyCanShowDownHandler.
/// </summary>
public class F2CNotifyCanShowDownMessage : XDatagramMessage
{
	public long CurShowDown;
	
	public F2CNotifyCanShowDownMessage()
	{
	}
	
	public override short MessageId
	{
		get { return 2605; }
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.CurShowDown);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.CurShowDown);
	}
}
