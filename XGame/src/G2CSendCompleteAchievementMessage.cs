/// <summary>
/// Message 2824 carrying an achievement id followed by an UnreceiveCount int; both serialization
/// methods use that same two-field order.
/// </summary>
public class G2CSendCompleteAchievementMessage : XDatagramMessage
{
	public int AchievementId;
	public int UnreceiveCount;

	public G2CSendCompleteAchievementMessage()
	{
	}

	public override short MessageId
	{
		get
		{
			return 2824;
		}
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(v:out this.AchievementId);
		r.Read(v:out this.UnreceiveCount);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(v:this.AchievementId);
		w.Write(v:this.UnreceiveCount);
	}

}
