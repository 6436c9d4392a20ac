/// <summary>
/// Request with message id 2822 whose whole body is one achievement id, written and read as a
/// single int.
/// </summary>
public class C2GReqReceiveAchievementRewardsMessage : XDatagramMessage
{
	public int AchievementId;

	public C2GReqReceiveAchievementRewardsMessage()
	{
	}

	public override short MessageId
	{
		get
		{
			return 2822;
		}
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(v:out this.AchievementId);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(v:this.AchievementId);
	}

}
