/// <summary>
/// Static callbacks, one per rewards message type. Each one casts the incoming message with as and
/// forwards it to the matching method on GameApp.RewardsSystem. A message of the wrong type becomes
/// null in the cast and is dropped with no call. RewardsSystemMessagePool binds these handlers to
/// ids 2817, 2819, 2821, 2823 and 2824.
/// </summary>
public class RewardsSystemHandler
{
	public RewardsSystemHandler()
	{
	}

	public static void G2CSendSignPanelHandler(XDatagramMessage param)
	{
		G2CSendSignPanelMessage message = (param as G2CSendSignPanelMessage);
		if(message != null)
		{
			GameApp.RewardsSystem.G2CSendSignPanel(message);
		}
	}

	public static void G2CSendSignResultHandler(XDatagramMessage param)
	{
		G2CSendSignResultMessage message = (param as G2CSendSignResultMessage);
		if(message != null)
		{
			GameApp.RewardsSystem.G2CSendSignResult(message);
		}
	}

	public static void G2CSendAchievementPanelHandler(XDatagramMessage param)
	{
		G2CSendAchievementPanelMessage message = (param as G2CSendAchievementPanelMessage);
		if(message != null)
		{
			GameApp.RewardsSystem.G2CSendAchievementPanel(message);
		}
	}

	public static void G2CSendAchievementResultHandler(XDatagramMessage param)
	{
		G2CSendAchievementResultMessage message = (param as G2CSendAchievementResultMessage);
		if(message != null)
		{
			GameApp.RewardsSystem.G2CSendAchievementResult(message);
		}
	}

	public static void G2CSendCompleteAchievementHandler(XDatagramMessage param)
	{
		G2CSendCompleteAchievementMessage message = (param as G2CSendCompleteAchievementMessage);
		if(message != null)
		{
			GameApp.RewardsSystem.G2CSendCompleteAchievement(message);
		}
	}

}
