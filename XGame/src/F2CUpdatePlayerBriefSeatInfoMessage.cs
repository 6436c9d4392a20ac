/// <summary>
/// Message 2604 pairs a seat number with a BriefSeatInfo, written and read in that order.
/// SeatPlayerModel has an Update overload that applies such a BriefSeatInfo to a seat.
/// </summary>
public class F2CUpdatePlayerBriefSeatInfoMessage : XDatagramMessage
{
	public int SeatNo;
	public BriefSeatInfo BriefSeatInfo;
	
	public F2CUpdatePlayerBriefSeatInfoMessage()
	{
	}
	
	public override short MessageId
	{
		get { return 2604; }
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.SeatNo);
		r.Read(out BriefSeatInfo);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.SeatNo);
		w.Write(BriefSeatInfo);
	}
}
