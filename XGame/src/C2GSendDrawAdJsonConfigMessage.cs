/*
 * Datagram message with id 20480 that carries a PlacementId and a Data string; Serialize and
 * Deserialize must keep that same field order.
 */
using System;
using System.Net.NetworkInformation;
using UnityEngine;
public class C2GSendDrawAdJsonConfigMessage : XDatagramMessage
{
    public int PlacementId;
    public string Data;
	public C2GSendDrawAdJsonConfigMessage()
    {
    }
	public override Int16 MessageId
	{
		get { return 20480; }
	}
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.PlacementId);
		r.Read(out this.Data);
	}

    public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.PlacementId);
		w.Write(this.Data);
	}
}
