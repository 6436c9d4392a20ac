/*
 * Datagram message with id 20482 that carries a single PlacementId int, written by Serialize and
 * read back by Deserialize.
 */
using System;
using System.Net.NetworkInformation;
using UnityEngine;
public class C2GReqDrawAdRewardsMessage : XDatagramMessage
{
    public int PlacementId;
	public C2GReqDrawAdRewardsMessage()
    {
    }
	public override Int16 MessageId
	{
		get { return 20482; }
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.PlacementId);
	}

    public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.PlacementId);
	}
}
