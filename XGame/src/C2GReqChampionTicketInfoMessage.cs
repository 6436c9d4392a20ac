/// <summary>
/// A message with id 2607 whose Serialize and Deserialize handle no fields, so it carries no body.
/// </summary>
public class C2GReqChampionTicketInfoMessage : XDatagramMessage
{
	
	public C2GReqChampionTicketInfoMessage()
	{
	}
	
	public override short MessageId
	{
		get { return 2607; }
	}

	public override void Deserialize(XDatagramReader r)
	{
	}
	
	public override void Serialize(XDatagramWriter w)
	{
	}
}
