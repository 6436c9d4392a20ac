/// <summary>
/// Casts each incoming datagram to its message type and forwards it to FriendSystem; a datagram of the
/// wrong type is ignored.
/// </summary>
public class FriendSystemHandler
{
    public static void G2CSendFriendListHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendFriendListMessage;
        if (obj != null) GameApp.FriendSystem.G2CSendFriendList(obj);
    }
}
