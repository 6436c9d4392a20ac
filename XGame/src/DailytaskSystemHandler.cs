/*
 * Static entry points the message pool calls for the three daily-task server messages. Each one
 * casts the incoming datagram to its own type and forwards it to GameApp.DailytaskSystem.
 */
using UnityEngine;
using XGame.MessageTypes;

public class DailytaskSystemHandler
{
	/// <summary>
	/// 发送主界面数据
	/// </summary>
	public static void G2CSendDailyTaskPanelHandler( XDatagramMessage param )
	{
		// The as cast yields null for a datagram of another type, and the check below drops it
		// silently.
		G2CSendDailyTaskPanelMessage message = param as G2CSendDailyTaskPanelMessage;
		if(message != null){
			
			GameApp.DailytaskSystem.G2CSendDailyTaskPanel(message);
		}
	}
	/// <summary>
	/// 回复领取奖励结果
	/// </summary>
	public static void G2CGetDailyTaskAwardResultHandler( XDatagramMessage param )
	{
		G2CGetDailyTaskAwardResultMessage message = param as G2CGetDailyTaskAwardResultMessage;
		if(message != null){
			
			GameApp.DailytaskSystem.G2CGetDailyTaskAwardResult(message);
		}
	}
	/// <summary>
	/// 完成对应任务
	/// </summary>
	public static void G2CSendCompleteDailyTaskHandler( XDatagramMessage param )
	{
		G2CSendCompleteDailyTaskMessage message = param as G2CSendCompleteDailyTaskMessage;
		if(message != null){
			
			GameApp.DailytaskSystem.G2CSendCompleteDailyTask(message);
		}
	}
		
}
