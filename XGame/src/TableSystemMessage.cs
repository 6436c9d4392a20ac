/// <summary>
/// Message classes for the table flow. Each fixes a short MessageId and writes its fields in
/// declaration order, and Deserialize reads them back in the same order. G2C messages come from the
/// game server and are bound to handlers in TableSystemMessagePool. RoomSystem sends C2F messages
/// over the room connection and C2G messages to the game server. Classes with empty bodies carry no
/// fields beyond their id. TableInfo is a bean with no id, meant to be nested inside other
/// messages.
/// </summary>
public class G2CFindUsableTableResultMessage : XDatagramMessage
{
	/// <summary>
	/// RoomSystem passes FightServerToken to Connect2Room and later sends TableToken back in the
	/// join request.
	/// </summary>
	public string FightServerToken;
	public string TableToken;

	public override short MessageId { get { return 773; } }

	public override void Deserialize(XDatagramReader r)
	{
			r.Read(out FightServerToken);
			r.Read(out TableToken);
	}

	public override void Serialize(XDatagramWriter w)
	{
			w.Write(FightServerToken);
			w.Write(TableToken);
	}
};

public class C2FJoinTableToFightMessage : XDatagramMessage
{
	/// <summary>
	/// RoomSystem fills this with the main player's ID.
	/// </summary>
	public long PlayerId;
	public string TableToken;

	public override short MessageId { get { return 774; } }

	public override void Deserialize(XDatagramReader r)
	{
			r.Read(out PlayerId);
			r.Read(out TableToken);
	}

	public override void Serialize(XDatagramWriter w)
	{
			w.Write(PlayerId);
			w.Write(TableToken);
	}
};

public class C2FSitTableToFightMessage : XDatagramMessage
{
	/// <summary>
	/// Sent as given by the caller; no range check on the seat happens here.
	/// </summary>
	public int SeatIndex;

	public override short MessageId { get { return 775; } }

	public override void Deserialize(XDatagramReader r)
	{
			r.Read(out SeatIndex);
	}

	public override void Serialize(XDatagramWriter w)
	{
			w.Write(SeatIndex);
	}
};

public class C2FStandUpTableToFightMessage : XDatagramMessage
{

	public override short MessageId { get { return 779; } }

	public override void Deserialize(XDatagramReader r)
	{
	}

	public override void Serialize(XDatagramWriter w)
	{
	}
};

public class C2FLeaveTableToFightMessage : XDatagramMessage
{
	/// <summary>
	/// RoomSystem writes 1 or 0 here from its bool argument.
	/// </summary>
	public int IsContinue;

	public override short MessageId { get { return 780; } }

	public override void Deserialize(XDatagramReader r)
	{
			r.Read(out IsContinue);
	}

	public override void Serialize(XDatagramWriter w)
	{
			w.Write(IsContinue);
	}
};

/// <summary>
/// Carries no fields; only the id marks the request.
/// </summary>
public class C2FAFKTableToFightMessage : XDatagramMessage
{

	public override short MessageId { get { return 781; } }

	public override void Deserialize(XDatagramReader r)
	{
	}

	public override void Serialize(XDatagramWriter w)
	{
	}
};

public class G2CTellClientFightServerLeaveTableMessage : XDatagramMessage
{

	public override short MessageId { get { return 785; } }

	public override void Deserialize(XDatagramReader r)
	{
	}

	public override void Serialize(XDatagramWriter w)
	{
	}
};

public class C2GReqJoinTableDirectlyMessage : XDatagramMessage
{
	/// <summary>
	/// Sent to the game server, not over the room connection.
	/// </summary>
	public int FightServerId;
	public string TableToken;

	public override short MessageId { get { return 785; } }

	public override void Deserialize(XDatagramReader r)
	{
			r.Read(out FightServerId);
			r.Read(out TableToken);
	}

	public override void Serialize(XDatagramWriter w)
	{
			w.Write(FightServerId);
			w.Write(TableToken);
	}
};

public class C2FInviteFriendJoinTableClientToFightMessage : XDatagramMessage
{
	public long TargetId;

	public override short MessageId { get { return 786; } }

	public override void Deserialize(XDatagramReader r)
	{
			r.Read(out TargetId);
	}

	public override void Serialize(XDatagramWriter w)
	{
			w.Write(TargetId);
	}
};

public class G2CInviteFriendJoinTableGameToClientMessage : XDatagramMessage
{
	public FriendBrief InvitorInfo;
	public int FightServerId;
	public string TableToken;
    /// <summary>
    /// BigBlind, LowerTake and UpperTake go directly into Panel_InviteFromFriend.SetData.
    /// </summary>
    public long BigBlind;
    public long LowerTake;
    public long UpperTake;

	public override short MessageId { get { return 789; } }

	public override void Deserialize(XDatagramReader r)
	{
            // The nested FriendBrief is read first; the fields after it must stay in the same
            // order as in Serialize.
            r.Read<FriendBrief>(out InvitorInfo);
			r.Read(out FightServerId);
			r.Read(out TableToken);
            r.Read(out BigBlind);
            r.Read(out LowerTake);
            r.Read(out UpperTake);
	}

	public override void Serialize(XDatagramWriter w)
	{
            w.Write<FriendBrief>(InvitorInfo);
			w.Write(FightServerId);
			w.Write(TableToken);
            w.Write(BigBlind);
            w.Write(LowerTake);
            w.Write(UpperTake);
	}
};

public class C2GAgreeInviteJoinTableClientToGameMessage : XDatagramMessage
{
	/// <summary>
	/// Passed through from the caller as an int.
	/// </summary>
	public int Agree;
	public long InvitorId;

	public override short MessageId { get { return 790; } }

	public override void Deserialize(XDatagramReader r)
	{
			r.Read(out Agree);
			r.Read(out InvitorId);
	}

	public override void Serialize(XDatagramWriter w)
	{
			w.Write(Agree);
			w.Write(InvitorId);
	}
};

public class C2FCancelAFKTableToFightMessage : XDatagramMessage
{

	/// <summary>
	/// Empty body, like the AFK request it reverses.
	/// </summary>
	public override short MessageId { get { return 793; } }

	public override void Deserialize(XDatagramReader r)
	{
	}

	public override void Serialize(XDatagramWriter w)
	{
	}
};
/// <summary>
/// Seven fields, written and read in the same order.
/// </summary>
public class TableInfo : XDatagramBean
{
	public long TableId;
	public int TableSuperType;
	public int TableSubType;
	public int SeatLimit;
	public int SeatRemain;
	public int RoleCount;
	/// <summary>
	/// Kept as a raw string; nothing here parses it.
	/// </summary>
	public string Params;

	public override void Deserialize(XDatagramReader r)
	{
			r.Read(out TableId);
			r.Read(out TableSuperType);
			r.Read(out TableSubType);
			r.Read(out SeatLimit);
			r.Read(out SeatRemain);
			r.Read(out RoleCount);
			r.Read(out Params);
	}

	public override void Serialize(XDatagramWriter w)
	{
			w.Write(TableId);
			w.Write(TableSuperType);
			w.Write(TableSubType);
			w.Write(SeatLimit);
			w.Write(SeatRemain);
			w.Write(RoleCount);
			w.Write(Params);
	}
};
public class TableSystemMessagePool : IMessagePool
{
	public void Register(XMessagePool pool)
	{
		// Binds the three inbound messages to their handlers; each id here repeats the class's
		// MessageId.
		pool.RegisterMessage<G2CFindUsableTableResultMessage>(773, TableSystemHandler.G2CFindUsableTableResultHandler);
		pool.RegisterMessage<G2CTellClientFightServerLeaveTableMessage>(785, TableSystemHandler.G2CTellClientFightServerLeaveTableHandler);
		pool.RegisterMessage<G2CInviteFriendJoinTableGameToClientMessage>(789, TableSystemHandler.G2CInviteFriendJoinTableGameToClientHandler);
	}
};
