/*
 * Wire data types for player messages, each built on XDatagramBean. In every class, Deserialize
 * reads the fields in exactly the order Serialize writes them. That shared order, together with
 * each field's declared type, which picks the Read/Write overload, forms the format both client
 * and server rely on. Yes/no values are ints holding 1 or 0, not bools. PlayerSystem reads these
 * types when it applies server replies.
 */
#pragma warning disable 0162
using System.Collections.Generic;
/// <summary>
/// The player's own profile, sent in G2CSendMyPlayerInfo. PlayerSystem compares PlayerId against
/// MainPlayer.ID and treats any GmLevel above zero as GM rights.
/// </summary>
public class MyPlayerInfo : XDatagramBean
{
		public long PlayerId;
		public int GmLevel;
		public string HeadIcon;
		public string PlayerName;
		public int Level;
		public int VipLevel;
		/// <summary>
		/// Starts as an empty list. Deserialize replaces it with the list read from the stream.
		/// </summary>
		public List<int> ChampionTickets = new List<int>();
		public int TraniningStage;
		public int ChampionFreeTickets;
		public int IsGetFreeRebate;
		/// <summary>
		/// #是否可以修改名字
		/// </summary>
		public int CanChangeName;
		public int Rechage;

    public MyPlayerInfo()
		{
		}

    /// <summary>
    /// Reordering, adding or removing a read here without the same change in Serialize and on the
    /// server shifts every field after it.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
		{
			r.Read(out PlayerId);
			r.Read(out GmLevel);
			r.Read(out HeadIcon);
			r.Read(out PlayerName);
			r.Read(out Level);
			r.Read(out VipLevel);
			r.Read(out ChampionTickets);
			r.Read(out TraniningStage);
			r.Read(out ChampionFreeTickets);
			r.Read(out IsGetFreeRebate);
			r.Read(out CanChangeName);
			r.Read(out Rechage);
		}
      
    public override void Serialize(XDatagramWriter w)
		{
			w.Write(PlayerId);
			w.Write(GmLevel);
			w.Write(HeadIcon);
			w.Write(PlayerName);
			w.Write(Level);
			w.Write(VipLevel);
			w.Write(ChampionTickets);
			w.Write(TraniningStage);
			w.Write(ChampionFreeTickets);
			w.Write(IsGetFreeRebate);
			w.Write(CanChangeName);
			w.Write(Rechage);
		}
}

/// <summary>
/// One currency or attribute entry. PlayerSystem casts AttributeType to PlayerAttributeType and
/// passes the long value on to MainPlayer.SetPlayerAttribute.
/// </summary>
public class PlayerAttributeInfo : XDatagramBean
{
		public int AttributeType;
		public long AttributeValue;

    public PlayerAttributeInfo()
		{
		}

    public override void Deserialize(XDatagramReader r)
		{
			r.Read(out AttributeType);
			r.Read(out AttributeValue);
		}
      
    public override void Serialize(XDatagramWriter w)
		{
			w.Write(AttributeType);
			w.Write(AttributeValue);
		}
}

/// <summary>
/// Another player's public profile as seen by the requester. The "today" counters and 1/0 flags
/// describe the relationship between viewer and viewed player.
/// </summary>
public class PlayerBaseInfo : XDatagramBean
{
		public string PlayerName;
		public string HeadIcon;
		public string Country;
		public int Level;
		public long Exp;
		public int LikeNum;
		/// <summary>
		/// #是否为我的好友(1是；0否)
		/// </summary>
		public int IsFriend;
		/// <summary>
		/// #今日赞的剩余次数
		/// </summary>
		public int RemainLikeNum;
		/// <summary>
		/// #今日举报的剩余次数
		/// </summary>
		public int RemainReportNum;
		/// <summary>
		/// #我今日是否赞过他(1是；0否)
		/// </summary>
		public int IsLike;
		/// <summary>
		/// #我今日是否举报过他(1是；0否)
		/// </summary>
		public int IsReport;
		/// <summary>
		/// #他今日是否被禁言(1是；0否)
		/// </summary>
		public int IsSilent;

    public PlayerBaseInfo()
		{
		}

    public override void Deserialize(XDatagramReader r)
		{
			r.Read(out PlayerName);
			r.Read(out HeadIcon);
			r.Read(out Country);
			r.Read(out Level);
			r.Read(out Exp);
			r.Read(out LikeNum);
			r.Read(out IsFriend);
			r.Read(out RemainLikeNum);
			r.Read(out RemainReportNum);
			r.Read(out IsLike);
			r.Read(out IsReport);
			r.Read(out IsSilent);
		}
      
    public override void Serialize(XDatagramWriter w)
		{
			w.Write(PlayerName);
			w.Write(HeadIcon);
			w.Write(Country);
			w.Write(Level);
			w.Write(Exp);
			w.Write(LikeNum);
			w.Write(IsFriend);
			w.Write(RemainLikeNum);
			w.Write(RemainReportNum);
			w.Write(IsLike);
			w.Write(IsReport);
			w.Write(IsSilent);
		}
}

/// <summary>
/// Raw statistics that PlayerStatisticsData turns into display strings. PlayNum also chooses
/// between showing AverageInHundred and a games-remaining hint.
/// </summary>
public class PlayerStatisticsInfo : XDatagramBean
{
		/// <summary>
		/// #当前的筹码
		/// </summary>
		public long CurChip;
		/// <summary>
		/// #最大的筹码
		/// </summary>
		public long MaxChip;
		/// <summary>
		/// #最大的盈利筹码
		/// </summary>
		public long MaxWinChip;
		/// <summary>
		/// #游玩的场次
		/// </summary>
		public long PlayNum;
		/// <summary>
		/// #100场均值
		/// </summary>
		public long AverageInHundred;
		/// <summary>
		/// #满级房间中的最大盲注
		/// </summary>
		public long MaxBigBlind;
		/// <summary>
		/// #玩家拥有牌的最大张数
		/// </summary>
		public long MaxCards;
		/// <summary>
		/// #一次性获得众神堂赛门票的次数
		/// </summary>
		public long ChampionWinNum;
		/// <summary>
		/// #好友数量
		/// </summary>
		public int FriendNum;
		/// <summary>
		/// #首次登录时间
		/// </summary>
		public long FirstLoginTime;

    public PlayerStatisticsInfo()
		{
		}

    public override void Deserialize(XDatagramReader r)
		{
			r.Read(out CurChip);
			r.Read(out MaxChip);
			r.Read(out MaxWinChip);
			r.Read(out PlayNum);
			r.Read(out AverageInHundred);
			r.Read(out MaxBigBlind);
			r.Read(out MaxCards);
			r.Read(out ChampionWinNum);
			// FriendNum is an int while its neighbours are long, so the int overload is used here
			// and in Serialize.
			r.Read(out FriendNum);
			r.Read(out FirstLoginTime);
		}
      
    public override void Serialize(XDatagramWriter w)
		{
			w.Write(CurChip);
			w.Write(MaxChip);
			w.Write(MaxWinChip);
			w.Write(PlayNum);
			w.Write(AverageInHundred);
			w.Write(MaxBigBlind);
			w.Write(MaxCards);
			w.Write(ChampionWinNum);
			w.Write(FriendNum);
			w.Write(FirstLoginTime);
		}
}

/// <summary>
/// Play-style rates, each carried as an int.
/// </summary>
public class PlayerAnalysisInfo : XDatagramBean
{
		/// <summary>
		/// #总胜率
		/// </summary>
		public int WinRate;
		/// <summary>
		/// #全下胜率
		/// </summary>
		public int AllInWinRate;
		/// <summary>
		/// #入池率
		/// </summary>
		public int PoolingRate;
		/// <summary>
		/// #摊牌率
		/// </summary>
		public int ShowdownRate;
		/// <summary>
		/// #后100把胜率
		/// </summary>
		public int LastHundredWinRate;
		/// <summary>
		/// #摊牌胜率
		/// </summary>
		public int ShowdownWinRate;
		/// <summary>
		/// #激进度
		/// </summary>
		public int Radicalization;
		/// <summary>
		/// #加注率
		/// </summary>
		public int RaiseRate;

    public PlayerAnalysisInfo()
		{
		}

    public override void Deserialize(XDatagramReader r)
		{
			r.Read(out WinRate);
			r.Read(out AllInWinRate);
			r.Read(out PoolingRate);
			r.Read(out ShowdownRate);
			r.Read(out LastHundredWinRate);
			r.Read(out ShowdownWinRate);
			r.Read(out Radicalization);
			r.Read(out RaiseRate);
		}
      
    public override void Serialize(XDatagramWriter w)
		{
			w.Write(WinRate);
			w.Write(AllInWinRate);
			w.Write(PoolingRate);
			w.Write(ShowdownRate);
			w.Write(LastHundredWinRate);
			w.Write(ShowdownWinRate);
			w.Write(Radicalization);
			w.Write(RaiseRate);
		}
}

/// <summary>
/// PlayerSystem shows the watch only when Show is 1 and RemainTime is above zero.
/// </summary>
public class PlayerChampionInfo : XDatagramBean
{
		/// <summary>
		/// #剩余时间
		/// </summary>
		public long RemainTime;
		/// <summary>
		/// #兑换次数
		/// </summary>
		public long ExchangeTimes;
		/// <summary>
		/// #自己眼中是否显示其赛门票状态(1是；0否)
		/// </summary>
		public int Show;
		/// <summary>
		/// #拥有的金票数量
		/// </summary>
		public long GoldenNum;

    public PlayerChampionInfo()
		{
		}

    public override void Deserialize(XDatagramReader r)
		{
			r.Read(out RemainTime);
			r.Read(out ExchangeTimes);
			r.Read(out Show);
			r.Read(out GoldenNum);
		}
      
    public override void Serialize(XDatagramWriter w)
		{
			w.Write(RemainTime);
			w.Write(ExchangeTimes);
			w.Write(Show);
			w.Write(GoldenNum);
		}
}

/// <summary>
/// VIP level paired with a long VipPoint total, written and read in that order.
/// </summary>
public class PlayerVipInfo : XDatagramBean
{
		public int VipLevel;
		public long VipPoint;

    public PlayerVipInfo()
		{
		}

    public override void Deserialize(XDatagramReader r)
		{
			r.Read(out VipLevel);
			r.Read(out VipPoint);
		}
      
    public override void Serialize(XDatagramWriter w)
		{
			w.Write(VipLevel);
			w.Write(VipPoint);
		}
}
