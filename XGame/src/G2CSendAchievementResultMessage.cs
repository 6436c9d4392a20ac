/// <summary>
/// Message 2823 whose entire body is one achievement id int, written and read identically.
/// </summary>
public class G2CSendAchievementResultMessage : XDatagramMessage
{
	public int AchievementId;

	public G2CSendAchievementResultMessage()
	{
	}

	public override short MessageId
	{
		get
		{
			return 2823;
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
