/// <summary>
/// Empty request identified only by message id 2820; Serialize and Deserialize write and read
/// nothing.
/// </summary>
public class C2GReqAchievementPanelMessage : XDatagramMessage
{
	public C2GReqAchievementPanelMessage()
	{
	}

	public override short MessageId
	{
		get
		{
			return 2820;
		}
	}

	public override void Deserialize(XDatagramReader r)
	{
		
	}

	public override void Serialize(XDatagramWriter w)
	{
		
	}

}
