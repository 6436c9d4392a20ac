/// <summary>
/// Fixed-order record of one achievement's id, progress and state; Deserialize reads the three
/// fields in the same order Serialize writes them.
/// </summary>
public class AchievementInfo : XDatagramBean
{
	public int AchievementId;
	public long Progress;
	public int State;

	public AchievementInfo()
	{
		
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(v:out this.AchievementId);
		r.Read(v:out this.Progress);
		r.Read(v:out this.State);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write(v:this.AchievementId);
		w.Write(v:this.Progress);
		w.Write(v:this.State);
	}

}
