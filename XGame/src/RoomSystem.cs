/*
 * Client side of joining and leaving tables. The lifecycle overrides do nothing. A find-table
 * result opens the room connection and sends the join only after it succeeds. A leave notice
 * closes the table panel, returns to the main menu, disconnects and resets the player's state.
 * Every other method builds one request and sends it over the room connection with Send2Room, or
 * to the game server with Send2Game. Invitations open an invite panel unless a table is already
 * showing.
 */
using UnityEngine;

public class RoomSystem : KernelSystem
{
	#region 继承函数

	public override void Clear()
	{
	}

	public override bool Init()
	{
		return true;
	}

	public override void OnQuit()
	{

	}

	public override void OnUpdate(float timespan)
	{
	}

	#endregion

	public void G2CFindUsableTableResult(G2CFindUsableTableResultMessage msg)
	{
		// Copied to a local so the callback captures only the token string.
		string token = msg.TableToken;
		// Set before Connect2Room so the join goes out only after the room connection succeeds;
		// assigning it replaces any earlier callback.
		GameApp.Client.mOnConnectRoomSuccess = () =>
		{
			C2FJoinTableToFight(GameApp.MainPlayer.ID, token);
		};
		GameApp.Client.Connect2Room(msg.FightServerToken);
	}

	public void G2CTellClientFightServerLeaveTable(G2CTellClientFightServerLeaveTableMessage msg)
	{			
		// Close the table, show the menu, then drop the room link and clear the player state.
		GameApp.Gui.CloseUI("Panel_TexasTable", false);
		GameApp.Gui.OpenUI<Panel_MainMenu>("Panel_MainMenu", null);
		GameApp.Client.Disconnect2Room();
		GameApp.MainPlayer.State = PlayerState.None;
	}

	public void C2FJoinTableToFight(long playerId, string tableToken)
	{
		C2FJoinTableToFightMessage msg = new C2FJoinTableToFightMessage();
		msg.PlayerId = playerId;
		msg.TableToken = tableToken;
		GameApp.Client.Send2Room(msg);
	}

	public void C2FSitTableToFight(int seatIndex)
	{
		C2FSitTableToFightMessage msg = new C2FSitTableToFightMessage();
		msg.SeatIndex = seatIndex;
		GameApp.Client.Send2Room(msg);
	}

	public void C2FStandUpTableToFight()
	{
		C2FStandUpTableToFightMessage msg = new C2FStandUpTableToFightMessage();
		GameApp.Client.Send2Room(msg);
	}

	public void C2FLeaveTableToFight(bool isContinue = false)
	{
		C2FLeaveTableToFightMessage msg = new C2FLeaveTableToFightMessage();
        // The message field is an int, so true is sent as 1 and false as 0.
        msg.IsContinue = isContinue ? 1 : 0;
		GameApp.Client.Send2Room(msg);
	}

	public void C2FAFKTableToFight()
	{
		C2FAFKTableToFightMessage msg = new C2FAFKTableToFightMessage();
		GameApp.Client.Send2Room(msg);
	}

	/// <summary>
	/// Goes to the game server, unlike the C2F requests, which travel over the room connection.
	/// </summary>
	public void C2GReqJoinTableDirectly(int fightServerId, string tableToken)
	{
		C2GReqJoinTableDirectlyMessage msg = new C2GReqJoinTableDirectlyMessage();
		msg.FightServerId = fightServerId;
		msg.TableToken = tableToken;
		GameApp.Client.Send2Game(msg);
	}

	public void C2FInviteFriendJoinTableClientToFight(long targetId)
	{
		C2FInviteFriendJoinTableClientToFightMessage msg = new C2FInviteFriendJoinTableClientToFightMessage();
		msg.TargetId = targetId;
		GameApp.Client.Send2Room(msg);
	}

	public void G2CInviteFriendJoinTableGameToClient(G2CInviteFriendJoinTableGameToClientMessage msg)
	{
        // Invitations are ignored while the table panel is open.
        if (GameApp.Gui.IsOpenUI("Panel_TexasTable"))
        {
            return;
        }
		Panel_InviteFromFriend panel = GameApp.Gui.OpenUI<Panel_InviteFromFriend>("Panel_InviteFromFriend", null);
		// If OpenUI returns no panel, the invitation data is dropped.
		if (panel)
		{
            panel.SetData(msg.InvitorInfo, msg.FightServerId, msg.TableToken, msg.BigBlind, msg.LowerTake, msg.UpperTake);
		}
	}

	/// <summary>
	/// agree is passed through as an int with no range check here.
	/// </summary>
	public void C2GAgreeInviteJoinTableClientToGame(int agree, long invitorId)
	{
		C2GAgreeInviteJoinTableClientToGameMessage msg = new C2GAgreeInviteJoinTableClientToGameMessage();
		msg.Agree = agree;
		msg.InvitorId = invitorId;
		GameApp.Client.Send2Game(msg);
	}

	public void C2FCancelAFKTableToFight()
	{
		C2FCancelAFKTableToFightMessage msg = new C2FCancelAFKTableToFightMessage();
		GameApp.Client.Send2Room(msg);
	}
}
