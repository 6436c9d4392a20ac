/*
 * Wire types for daily tasks. Each message reports its id, writes its fields in Serialize and
 * reads them back in Deserialize in the same order, and the two bean types travel as lists inside
 * the panel message. The client sends an empty panel request and a stage claim. The server replies
 * with the panel data (point total, per-task progress and per-stage state), the claim result and a
 * task completion.
 */
using UnityEngine;
using System.Collections.Generic;

namespace XGame.MessageTypes{
	/// <summary>
	/// 发送主界面数据
	/// </summary>
	public class G2CSendDailyTaskPanelMessage : XDatagramMessage {
		public G2CSendDailyTaskPanelMessage ()
		{
		}
		public override short MessageId {
			get {
				return	3328;
			}
		}
		public int Point;
		/// <summary>
		/// The lists start empty, so a message built for sending serializes zero entries, and
		/// Deserialize replaces them with the lists it reads.
		/// </summary>
		public List<DailyTaskInfo> TaskInfos = new List<DailyTaskInfo>() ;
		public List<DailyTaskAwardInfo> AwardInfos = new List<DailyTaskAwardInfo>() ;
		public override void Deserialize (XDatagramReader r)
		{
			// Read order must match Serialize below: point, then task list, then award list.
			r.Read(out Point);
			r.Read<DailyTaskInfo>(out TaskInfos);
			r.Read<DailyTaskAwardInfo>(out AwardInfos);
		}
		public override void Serialize (XDatagramWriter w)
		{
			w.Write(Point);
			w.Write<DailyTaskInfo>(TaskInfos);
			w.Write<DailyTaskAwardInfo>(AwardInfos);
		}
	}
	/// <summary>
	/// 请求主界面数据
	/// </summary>
	public class C2GReqSendDailyTaskPanelMessage : XDatagramMessage {
		public C2GReqSendDailyTaskPanelMessage ()
		{
		}
		public override short MessageId {
			get {
				return	3330;
			}
		}
		public override void Deserialize (XDatagramReader r)
		{
		}
		public override void Serialize (XDatagramWriter w)
		{
		}
	}
	/// <summary>
	/// 领取每日任务阶段奖励
	/// </summary>
	public class C2GGetDailyTaskAwardMessage : XDatagramMessage {
		public C2GGetDailyTaskAwardMessage ()
		{
		}
		public override short MessageId {
			get {
				return	3331;
			}
		}
		public int Stage;
		public override void Deserialize (XDatagramReader r)
		{
			r.Read(out Stage);
		}
		public override void Serialize (XDatagramWriter w)
		{
			w.Write(Stage);
		}
	}
	/// <summary>
	/// 回复领取奖励结果
	/// </summary>
	public class G2CGetDailyTaskAwardResultMessage : XDatagramMessage {
		public G2CGetDailyTaskAwardResultMessage ()
		{
		}
		public override short MessageId {
			get {
				return	3332;
			}
		}
		public int Stage;
		public override void Deserialize (XDatagramReader r)
		{
			r.Read(out Stage);
		}
		public override void Serialize (XDatagramWriter w)
		{
			w.Write(Stage);
		}
	}
	/// <summary>
	/// 完成对应任务
	/// </summary>
	public class G2CSendCompleteDailyTaskMessage : XDatagramMessage {
		public G2CSendCompleteDailyTaskMessage ()
		{
		}
		public override short MessageId {
			get {
				return	3333;
			}
		}
		public int TaskId;
		public int RewardCount;
		public override void Deserialize (XDatagramReader r)
		{
			r.Read(out TaskId);
			r.Read(out RewardCount);
		}
		public override void Serialize (XDatagramWriter w)
		{
			w.Write(TaskId);
			w.Write(RewardCount);
		}
	}
	
	
	/// <summary>
	/// 每日任务信息
	/// </summary>
	public class DailyTaskInfo:XDatagramBean {
		public DailyTaskInfo ()
		{
		}
		public int TaskId;
		public int Progress;
		public override void Deserialize (XDatagramReader r)
		{
			r.Read(out TaskId);
			r.Read(out Progress);
		}
		public override void Serialize (XDatagramWriter w)
		{
			w.Write(TaskId);
			w.Write(Progress);
		}
	}
	/// <summary>
	/// 每日任务阶段奖励信息
	/// </summary>
	public class DailyTaskAwardInfo:XDatagramBean {
		public DailyTaskAwardInfo ()
		{
		}
		public int Stage;
		/// <summary>
		/// DailytaskSystem casts State directly to DailyTaskRewardVo.ERewardState.
		/// </summary>
		public int State;
		public override void Deserialize (XDatagramReader r)
		{
			r.Read(out Stage);
			r.Read(out State);
		}
		public override void Serialize (XDatagramWriter w)
		{
			w.Write(Stage);
			w.Write(State);
		}
	}
}
