/// <summary>
/// Binds the five incoming rewards message types to their handlers by id. Each id passed here
/// equals the MessageId its message class returns. The request ids 2816, 2818, 2820 and 2822 get no
/// entry.
/// </summary>
public class RewardsSystemMessagePool : IMessagePool
{
	public RewardsSystemMessagePool()
	{
	}

	public void Register(XMessagePool pool)
	{
		pool.RegisterMessage<G2CSendSignPanelMessage>(id:2817, action:RewardsSystemHandler.G2CSendSignPanelHandler);
		pool.RegisterMessage<G2CSendSignResultMessage>(id:2819, action:RewardsSystemHandler.G2CSendSignResultHandler);
		pool.RegisterMessage<G2CSendAchievementPanelMessage>(id:2821, action:RewardsSystemHandler.G2CSendAchievementPanelHandler);
		pool.RegisterMessage<G2CSendAchievementResultMessage>(id:2823, action:RewardsSystemHandler.G2CSendAchievementResultHandler);
		pool.RegisterMessage<G2CSendCompleteAchievementMessage>(id:2824, action:RewardsSystemHandler.G2CSendCompleteAchievementHandler);
	}

}
