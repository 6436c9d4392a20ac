/// <summary>
/// Empty request identified only by message id 2818; neither serialization method touches the
/// stream.
/// </summary>
public class C2GReqReceiveSignRewardsMessage : XDatagramMessage
{
	public C2GReqReceiveSignRewardsMessage()
	{
	}

	public override short MessageId
	{
		get
		{
			return 2818;
		}
	}

	public override void Deserialize(XDatagramReader r)
	{
		
	}

	public override void Serialize(XDatagramWriter w)
	{
		
	}

}
