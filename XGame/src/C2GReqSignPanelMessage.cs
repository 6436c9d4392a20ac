/// <summary>
/// Empty request with message id 2816; its body is empty in both directions.
/// </summary>
public class C2GReqSignPanelMessage : XDatagramMessage
{
	public C2GReqSignPanelMessage()
	{
	}

	public override short MessageId
	{
		get
		{
			return 2816;
		}
	}

	public override void Deserialize(XDatagramReader r)
	{
		
	}

	public override void Serialize(XDatagramWriter w)
	{
		
	}

}
