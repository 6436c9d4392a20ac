/*
 * Static dispatch functions for the two blaster server-to-client messages: each casts the incoming
 * datagram to its concrete type, drops it if the cast fails, and forwards it to
 * GameApp.SlotMachineSystem.
 */
using UnityEngine;

public class BlasterSystemHandler
{
	public static void G2CBlasterResultToClientHandler(XDatagramMessage param)
	{
		G2CBlasterResultToClientMessage msg = param as G2CBlasterResultToClientMessage;
		if (null == msg)
		{
			return;
		}
		GameApp.SlotMachineSystem.G2CBlasterResultToClient(msg);
	}

	public static void G2CResBlasterPanelResultToClientHandler(XDatagramMessage param)
	{
		G2CResBlasterPanelResultToClientMessage msg = param as G2CResBlasterPanelResultToClientMessage;
		if (null == msg)
		{
			return;
		}
		GameApp.SlotMachineSystem.G2CResBlasterPanelResultToClient(msg);
	}
}
