/*
 * Datagram message with id 20481 that carries PlacementId then Times; AdviseSystemMessagePool
 * routes it to AdviseSystemHandler.G2CSendDrawAdInfoHandler.
 */
using System;
using System.Net.NetworkInformation;
using UnityEngine;
public class G2CSendDrawAdInfoMessage : XDatagramMessage
{
    public int PlacementId;
    public int Times;
	public G2CSendDrawAdInfoMessage()
    {
    }
	public override Int16 MessageId
	{
		get { return 20481; }
	}
	public override void Deserialize(XDatagramReader r)
	{
		r.Read(out this.PlacementId);
        r.Read(out this.Times);
		
	}

    public override void Serialize(XDatagramWriter w)
	{
		w.Write(this.PlacementId);
        w.Write(this.Times);
	}
}
