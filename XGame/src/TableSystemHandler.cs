/// <summary>
/// Static entry points for the three table messages from the game server. Each casts the datagram
/// to its concrete type, returns quietly on a null or mismatched message, and forwards it to the
/// matching GameApp.RoomSystem method. TableSystemMessagePool binds them to message ids.
/// </summary>
public class TableSystemHandler
{
	public static void G2CFindUsableTableResultHandler(XDatagramMessage param)
	{
		G2CFindUsableTableResultMessage msg = param as G2CFindUsableTableResultMessage;
		if (null == msg)
		{
			return;
		}
		GameApp.RoomSystem.G2CFindUsableTableResult(msg);
	}

	public static void G2CTellClientFightServerLeaveTableHandler(XDatagramMessage param)
	{
		G2CTellClientFightServerLeaveTableMessage msg = param as G2CTellClientFightServerLeaveTableMessage;
		if (null == msg)
		{
			return;
		}
		GameApp.RoomSystem.G2CTellClientFightServerLeaveTable(msg);
	}

	public static void G2CInviteFriendJoinTableGameToClientHandler(XDatagramMessage param)
	{
		G2CInviteFriendJoinTableGameToClientMessage msg = param as G2CInviteFriendJoinTableGameToClientMessage;
		if (null == msg)
		{
			return;
		}
		GameApp.RoomSystem.G2CInviteFriendJoinTableGameToClient(msg);
	}
}
