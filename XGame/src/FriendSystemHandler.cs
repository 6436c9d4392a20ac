/// <summary>
/// Casts each incoming datagram to its message type and forwards it to FriendSystem; a datagram of the
/// wrong type is ignored.
/// </summary>
public class FriendSystemHandler
{
    public static void G2CSendFriendListHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendFriendListMessage;
        if (msg != null) GameApp.FriendSystem.G2CSendFriendList(msg);
    }
}
