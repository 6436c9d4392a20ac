/*
 * Message 2602 carries a list of CardTypeRank entries, a list of ParticipatorInfo entries and a
 * long Exp.
 */
using System.Collections.Generic;

public class F2CSendGameResultByRankMessage : XDatagramMessage
{
	public List<CardTypeRank> Ranks = new List<CardTypeRank>();
	public List<ParticipatorInfo> Participators = new List<ParticipatorInfo>();
	public long Exp;
	
	public F2CSendGameResultByRankMessage()
	{
	}
	
	public override short MessageId
	{
		get { return 2602; }
	}

	/// <summary>
	/// Reads in the same order Serialize writes: Ranks, then Participators, then Exp. Changing the
	/// order on one side shifts every field after it.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.Ranks);
		r.Read(out this.Participators);
		r.Read(out this.Exp);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.Ranks);
		w.Write(this.Participators);
		w.Write(this.Exp);
	}
}
