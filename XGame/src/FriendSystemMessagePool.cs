/// <summary>
/// Registers the friend list reply with FriendSystem.
/// </summary>
public class FriendSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CSendFriendListMessage>(G2CSendFriendListMessage.OP, FriendSystemHandler.G2CSendFriendListHandler);
    }
}
