/*
 * Message 2608 carries a list of ChampionTicketInfo entries, and the pool routes it to
 * G2CResChampionTicketInfoHandler.
 */
using System.Collections.Generic;

public class G2CResChampionTicketInfoMessage : XDatagramMessage
{
	/// <summary>
	/// Starts as an empty list, so a new message holds no tickets rather than null.
	/// </summary>
	public List<ChampionTicketInfo> ChampionTicket = new List<ChampionTicketInfo>();
	
	public G2CResChampionTicketInfoMessage()
	{
	}
	
	public override short MessageId
	{
		get { return 2608; }
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.ChampionTicket);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.ChampionTicket);
	}
}
