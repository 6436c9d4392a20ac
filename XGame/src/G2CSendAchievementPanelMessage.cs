/// <summary>
/// Message 2821 holding an achievement list and a stage int, created with an empty list.
/// </summary>
public class G2CSendAchievementPanelMessage : XDatagramMessage
{
	public int Stage;
	public System.Collections.Generic.List<AchievementInfo> AchievementInfos;

	public G2CSendAchievementPanelMessage()
	{
		this.AchievementInfos = new System.Collections.Generic.List<AchievementInfo>();
	}

	public override short MessageId
	{
		get
		{
			return 2821;
		}
	}

	public override void Deserialize(XDatagramReader r)
	{
		// The list is read before Stage, the reverse of the field order; Serialize mirrors this,
		// so changing one side alone misaligns every later field.
		r.Read<AchievementInfo>(vs:out this.AchievementInfos);
		r.Read(v:out this.Stage);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write<AchievementInfo>(v:this.AchievementInfos);
		w.Write(v:this.Stage);
	}

}
