/*
 * Message and data classes for the blaster feature. Each message fixes a short MessageId, and each
 * Serialize writes its fields in declaration order while Deserialize reads them back in that same
 * order, so the two methods of a class must always change together. The C2G classes go out from
 * the client; the two G2C classes are registered in BlasterSystemMessagePool with the handlers in
 * BlasterSystemHandler. BlasterResult, BlasterTop and BlasterTicket are nested beans with no id of
 * their own, carried inside the G2C messages.
 */
using System.Collections.Generic;
using UnityEngine;

public class C2GBlasterToGameMessage : XDatagramMessage
{

	/// <summary>
	/// Both bodies are empty, so this request has no fields beyond its id.
	/// </summary>
	public override short MessageId { get { return 3584; } }

	public override void Deserialize(XDatagramReader r)
	{
	}

	public override void Serialize(XDatagramWriter w)
	{
	}
}

public class G2CBlasterResultToClientMessage : XDatagramMessage
{
	public BlasterResult BlasterResult;

	public override short MessageId { get { return 3587; } }

	public override void Deserialize(XDatagramReader r)
	{
        // The whole result is a nested bean, read and written as a single unit.
        r.Read<BlasterResult>(out BlasterResult);
	}

	public override void Serialize(XDatagramWriter w)
	{
        w.Write<BlasterResult>(BlasterResult);
	}
}

public class C2GReqBlasterPanelToGameMessage : XDatagramMessage
{

	public override short MessageId { get { return 3588; } }

	public override void Deserialize(XDatagramReader r)
	{
	}

	public override void Serialize(XDatagramWriter w)
	{
	}
}

public class G2CResBlasterPanelResultToClientMessage : XDatagramMessage
{
	public BlasterTop BlasterTop;
	/// <summary>
	/// Starts as an empty list so a newly built message is never null here; Deserialize replaces it
	/// through the out parameter.
	/// </summary>
	public List<BlasterTicket> BlasterTicket = new List<BlasterTicket>();

	public override short MessageId { get { return 3591; } }

	public override void Deserialize(XDatagramReader r)
	{
        r.Read<BlasterTop>(out BlasterTop);
        // Read after BlasterTop to mirror the write order in Serialize; swapping the two lines
        // would misread the stream.
        r.Read<BlasterTicket>(out BlasterTicket);
	}

	public override void Serialize(XDatagramWriter w)
	{
        w.Write<BlasterTop>(BlasterTop);
        w.Write<BlasterTicket>(BlasterTicket);
	}
}

public class C2GReqBuyBlasterTicketMessage : XDatagramMessage
{
	/// <summary>
	/// Only field of the purchase request, written as a single int.
	/// </summary>
	public int Count;

	public override short MessageId { get { return 3592; } }

	public override void Deserialize(XDatagramReader r)
	{
			r.Read(out Count);
	}

	public override void Serialize(XDatagramWriter w)
	{
			w.Write(Count);
	}
}
/// <summary>
/// Three ints followed by a long; reordering the reads without the writes would shift every later
/// value.
/// </summary>
public class BlasterResult : XDatagramBean
{
    public int First;
    public int Second;
    public int Third;
    public long Award;

	public override void Deserialize(XDatagramReader r)
	{
        r.Read(out First);
        r.Read(out Second);
        r.Read(out Third);
        r.Read(out Award);
	}

	public override void Serialize(XDatagramWriter w)
	{
        w.Write(First);
        w.Write(Second);
        w.Write(Third);
        w.Write(Award);
	}
}
/// <summary>
/// Two longs surround two strings; the order CurPot, LastWinnerName, LastWinnerIcon, LastPot is the
/// wire layout.
/// </summary>
public class BlasterTop : XDatagramBean
{
    public long CurPot;
    public string LastWinnerName;
    public string LastWinnerIcon;
    public long LastPot;

	public override void Deserialize(XDatagramReader r)
	{
        r.Read(out CurPot);
        r.Read(out LastWinnerName);
        r.Read(out LastWinnerIcon);
        r.Read(out LastPot);
	}

	public override void Serialize(XDatagramWriter w)
	{
        w.Write(CurPot);
        w.Write(LastWinnerName);
        w.Write(LastWinnerIcon);
        w.Write(LastPot);
	}
}
/// <summary>
/// Field order ItemId, TicketsNum, Cash, ProductId is shared by both methods and sets the layout of
/// each list entry.
/// </summary>
public class BlasterTicket : XDatagramBean
{
    public int ItemId;
    public long TicketsNum;
    public int Cash;
    public string ProductId;

	public override void Deserialize(XDatagramReader r)
	{
        r.Read(out ItemId);
        r.Read(out TicketsNum);
        r.Read(out Cash);
        r.Read(out ProductId);
	}

	public override void Serialize(XDatagramWriter w)
	{
        w.Write(ItemId);
        w.Write(TicketsNum);
        w.Write(Cash);
        w.Write(ProductId);
	}
}
public class BlasterSystemMessagePool : IMessagePool
{
	/// <summary>
	/// Registers the two inbound messages with their handlers; the ids passed here repeat each
	/// class's MessageId, so the two must change together.
	/// </summary>
	public void Register(XMessagePool pool)
	{
		pool.RegisterMessage<G2CBlasterResultToClientMessage>(3587, BlasterSystemHandler.G2CBlasterResultToClientHandler);
		pool.RegisterMessage<G2CResBlasterPanelResultToClientMessage>(3591, BlasterSystemHandler.G2CResBlasterPanelResultToClientHandler);
	}
}
