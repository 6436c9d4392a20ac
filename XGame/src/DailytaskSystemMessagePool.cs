/*
 * Binds the three daily-task server message ids to their handlers, using the same ids each message
 * class returns from MessageId, so those datagrams reach DailytaskSystem.
 */
using UnityEngine;
using XGame.MessageTypes;

public class DailytaskSystemMessagePool : IMessagePool {
	
	public void Register (XMessagePool pool)
	{
		pool.RegisterMessage<G2CSendDailyTaskPanelMessage>(3328, DailytaskSystemHandler.G2CSendDailyTaskPanelHandler);
		pool.RegisterMessage<G2CGetDailyTaskAwardResultMessage>(3332, DailytaskSystemHandler.G2CGetDailyTaskAwardResultHandler);
		pool.RegisterMessage<G2CSendCompleteDailyTaskMessage>(3333, DailytaskSystemHandler.G2CSendCompleteDailyTaskHandler);
	}
}
