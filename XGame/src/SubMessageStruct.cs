/*
 * Defines the XDatagramBean records carried inside the table messages: seats, chips, cards, pots,
 * per-rank results and ticket entries. Each bean's Deserialize reads its fields in the same order
 * and types as its Serialize writes them. When a field is added or moved, both methods must change
 * together, or every later field shifts. List fields go through the reader's and writer's list
 * overloads, which lets beans nest: CardTypeRank holds RoleDistribution entries, and each
 * RoleDistribution holds PotDistribution entries. Several of these beans feed SeatPlayerModel's
 * Update overloads.
 */
using System.Collections.Generic;

/// <summary>
/// A full seat snapshot that SeatPlayerModel.Update(SeatInfo) applies. PlayerState, Operate and
/// HasWatch travel as ints and are converted on the model side, where HasWatch counts as true only
/// for 1.
/// </summary>
public class SeatInfo : XDatagramBean
{
	public long PlayerId;
	public string PlayerName;
	public string PlayerIcon;
	public int PlayerLevel;
	public int PlayerState;
	/// <summary>
	/// Read and written here, but SeatPlayerModel.Update(SeatInfo) does not copy it.
	/// </summary>
	public int AfkRemainTime;
	public int SeatNo;
	public int GiftId;
	public long ChipSum;
	/// <summary>
	/// Copied into the model's ChipBet, while ChipSum goes to the model's ChipSum.
	/// </summary>
	public long ChipLast;
	public int Operate;
	public int HasWatch;
	public int VipLevel;
	
	public SeatInfo()
	{
	}

	/// <summary>
	/// Thirteen reads that match the thirteen writes in Serialize one for one.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.PlayerId);
		r.Read(out this.PlayerName);
		r.Read(out this.PlayerIcon);
		r.Read(out this.PlayerLevel);
		r.Read(out this.PlayerState);
		r.Read(out this.AfkRemainTime);
		r.Read(out this.SeatNo);
		r.Read(out this.GiftId);
		r.Read(out this.ChipSum);
		r.Read(out this.ChipLast);
		r.Read(out this.Operate);
		r.Read(out this.HasWatch);
		r.Read(out this.VipLevel);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.PlayerId);
		w.Write(this.PlayerName);
		w.Write(this.PlayerIcon);
		w.Write(this.PlayerLevel);
		w.Write(this.PlayerState);
		w.Write(this.AfkRemainTime);
		w.Write(this.SeatNo);
		w.Write(this.GiftId);
		w.Write(this.ChipSum);
		w.Write(this.ChipLast);
		w.Write(this.Operate);
		w.Write(this.HasWatch);
		w.Write(this.VipLevel);
	}
}

/// <summary>
/// The identity subset of SeatInfo in its own order, with VipLevel before HasWatch and no seat,
/// chip or state fields. Message 2604 carries it, and SeatPlayerModel.Update(BriefSeatInfo) applies
/// it.
/// </summary>
public class BriefSeatInfo : XDatagramBean
{
	public long PlayerId;
	public string PlayerName;
	public string PlayerIcon;
	public int PlayerLevel;
	public int VipLevel;
	public int HasWatch;
	
	public BriefSeatInfo()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.PlayerId);
		r.Read(out this.PlayerName);
		r.Read(out this.PlayerIcon);
		r.Read(out this.PlayerLevel);
		r.Read(out this.VipLevel);
		r.Read(out this.HasWatch);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.PlayerId);
		w.Write(this.PlayerName);
		w.Write(this.PlayerIcon);
		w.Write(this.PlayerLevel);
		w.Write(this.VipLevel);
		w.Write(this.HasWatch);
	}
}

/// <summary>
/// Chip totals for one seat, with ChipTotal ahead of ChipBet on both sides.
/// SeatPlayerModel.Update(TxPlayerChipInfo) ignores SeatNo, so whoever calls it must pick the seat.
/// </summary>
public class TxPlayerChipInfo : XDatagramBean
{
	public int SeatNo;
	public long ChipTotal;
	public long ChipBet;
	
	public TxPlayerChipInfo()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.SeatNo);
		r.Read(out this.ChipTotal);
		r.Read(out this.ChipBet);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.SeatNo);
		w.Write(this.ChipTotal);
		w.Write(this.ChipBet);
	}
}

/// <summary>
/// One seat's cards, held in a single long, together with a PokerState int. SendPokerEvent wraps
/// one of these with a delay.
/// </summary>
public class TxPokerInfo : XDatagramBean
{
	public int SeatNo;
	public int PokerState;
	public long Cards;
	
	public TxPokerInfo()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.SeatNo);
		r.Read(out this.PokerState);
		r.Read(out this.Cards);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.SeatNo);
		w.Write(this.PokerState);
		w.Write(this.Cards);
	}
}

/// <summary>
/// A pot id with its chip total.
/// </summary>
public class TxPotInfo : XDatagramBean
{
	public int PotId;
	public long ChipSum;
	
	public TxPotInfo()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.PotId);
		r.Read(out this.ChipSum);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.PotId);
		w.Write(this.ChipSum);
	}
}

/// <summary>
/// One player's share of a pot, identified by both seat number and player id.
/// </summary>
public class PlayerDistributionInfo : XDatagramBean
{
	public int SeatNo;
	public long PlayerId;
	public long ChipNum;
	
	public PlayerDistributionInfo()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.SeatNo);
		r.Read(out this.PlayerId);
		r.Read(out this.ChipNum);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.SeatNo);
		w.Write(this.PlayerId);
		w.Write(this.ChipNum);
	}
}

/// <summary>
/// The shares of one pot number. The list starts empty rather than null.
/// </summary>
public class PotDistributionResult : XDatagramBean
{
	public int PotNo;
	public List<PlayerDistributionInfo> PlayerDistributionInfos = new List<PlayerDistributionInfo>();
	
	public PotDistributionResult()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.PotNo);
		r.Read(out this.PlayerDistributionInfos);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.PotNo);
		w.Write(this.PlayerDistributionInfos);
	}
}

/// <summary>
/// The per-player entry in F2CSendGameResultByRankMessage.Participators. MaxCards and CardEvaluator
/// are both longs.
/// </summary>
public class ParticipatorInfo : XDatagramBean
{
	public int SeatNo;
	public long PlayerId;
	public long MaxCards;
	public long CardEvaluator;
	
	public ParticipatorInfo()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.SeatNo);
		r.Read(out this.PlayerId);
		r.Read(out this.MaxCards);
		r.Read(out this.CardEvaluator);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.SeatNo);
		w.Write(this.PlayerId);
		w.Write(this.MaxCards);
		w.Write(this.CardEvaluator);
	}
}

/// <summary>
/// Thirteen fields. Serialize writes them in two groups separated by a blank line, while
/// Deserialize reads the same thirteen straight through, so the grouping does not change the byte
/// order.
/// </summary>
public class RoleBaseResult : XDatagramBean
{
	public long RoleId;
	public long Chip;
	public long Exp;
	public int CardRank;
	public long MaxComboCard;
	public long HandCard;
	
	public long Limit;
	public int TableType;
	public int IsAuto;
	public int Stage;
	public long TotalBet;
	public int IsShowHand;
	public int PoolingNum;
	
	public RoleBaseResult()
	{
	}

	/// <summary>
	/// Order must stay RoleId, Chip, Exp, CardRank, MaxComboCard, HandCard, then Limit through
	/// PoolingNum, matching Serialize.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.RoleId);
		r.Read(out this.Chip);
		r.Read(out this.Exp);
		r.Read(out this.CardRank);
		r.Read(out this.MaxComboCard);
		r.Read(out this.HandCard);
		r.Read(out this.Limit);
		r.Read(out this.TableType);
		r.Read(out this.IsAuto);
		r.Read(out this.Stage);
		r.Read(out this.TotalBet);
		r.Read(out this.IsShowHand);
		r.Read(out this.PoolingNum);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.RoleId);
		w.Write(this.Chip);
		w.Write(this.Exp);
		w.Write(this.CardRank);
		w.Write(this.MaxComboCard);
		w.Write(this.HandCard);
		
		w.Write(this.Limit);
		w.Write(this.TableType);
		w.Write(this.IsAuto);
		w.Write(this.Stage);
		w.Write(this.TotalBet);
		w.Write(this.IsShowHand);
		w.Write(this.PoolingNum);
	}
}

/// <summary>
/// A player's id and name followed by that player's list of RoleEvent entries.
/// </summary>
public class RoleRoundInfo : XDatagramBean
{
	public long PlayerId;
	public string PlayerName;
	public List<RoleEvent> Events = new List<RoleEvent>();
	
	public RoleRoundInfo()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.PlayerId);
		r.Read(out this.PlayerName);
		r.Read(out this.Events);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.PlayerId);
		w.Write(this.PlayerName);
		w.Write(this.Events);
	}
}

/// <summary>
/// A flat record of five fields, all ints except the long Value.
/// </summary>
public class RoleEvent : XDatagramBean
{
	public int TxPokerRound;
    public int TxRoleOpreration;
    public int IsOutPut;
    public int ItemType;
    public long Value;
	
	public RoleEvent()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.TxPokerRound);
		r.Read(out this.TxRoleOpreration);
		r.Read(out this.IsOutPut);
		r.Read(out this.ItemType);
		r.Read(out this.Value);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.TxPokerRound);
		w.Write(this.TxRoleOpreration);
		w.Write(this.IsOutPut);
		w.Write(this.ItemType);
		w.Write(this.Value);
	}
}

/// <summary>
/// An entry of F2CSendGameResultByRankMessage.Ranks: a rank number and the RoleDistribution entries
/// grouped under it.
/// </summary>
public class CardTypeRank : XDatagramBean
{
	public int RankNo;
	public List<RoleDistribution> RoleDistributions = new List<RoleDistribution>();
	
	public CardTypeRank()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.RankNo);
		r.Read(out this.RoleDistributions);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.RankNo);
		w.Write(this.RoleDistributions);
	}
}

/// <summary>
/// A per-role result within a rank: TotalBet, ChipAfterTax and per-pot shares.
/// </summary>
public class RoleDistribution : XDatagramBean
{
	public int SeatNo;
	public long RoleId;
	public long TotalBet;
    public long ChipAfterTax;
	public List<PotDistribution> PotDistributions = new List<PotDistribution>();
	
	public RoleDistribution()
	{
	}

	/// <summary>
	/// ChipAfterTax sits between TotalBet and the pot list in both methods, and moving it on only
	/// one side misreads the list that follows.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.SeatNo);
		r.Read(out this.RoleId);
		r.Read(out this.TotalBet);
        r.Read(out this.ChipAfterTax);
		r.Read(out this.PotDistributions);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.SeatNo);
		w.Write(this.RoleId);
		w.Write(this.TotalBet);
        w.Write(this.ChipAfterTax);
		w.Write(this.PotDistributions);
	}
}

/// <summary>
/// A share of chips from a single pot, keyed by pot id.
/// </summary>
public class PotDistribution : XDatagramBean
{
	public int PotId;
	public long ChipNum;
	
	public PotDistribution()
	{
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.PotId);
		r.Read(out this.ChipNum);
	}
	
	public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.PotId);
		w.Write(this.ChipNum);
	}
}

/// <summary>
/// An entry of G2CResChampionTicketInfoMessage: three ints followed by the string ProductId.
/// </summary>
public class ChampionTicketInfo : XDatagramBean
{
    public int ItemId;
    public int Stage;
    public int Cash;
    public string ProductId;

    public ChampionTicketInfo()
    {
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out this.ItemId);
        r.Read(out this.Stage);
        r.Read(out this.Cash);
        r.Read(out this.ProductId);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(this.ItemId);
        w.Write(this.Stage);
        w.Write(this.Cash);
        w.Write(this.ProductId);
    }
}
