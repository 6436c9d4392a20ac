/// <summary>
/// Registers ids 1794 and 1795 with their handlers. Each id must equal the MessageId of the class
/// it is registered for.
/// </summary>
public class OnlinerewardSystemMessagePool : IMessagePool
{
    public OnlinerewardSystemMessagePool()
    {
    }

    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CSendOnlineRewardInfoMessage>(1794, OnlinerewardSystemHandler.G2CSendOnlineRewardInfoHandler);
        pool.RegisterMessage<G2CSendReceiveOnlineResultMessage>(1795, OnlinerewardSystemHandler.G2CSendReceiveOnlineResultHandler);
    }
}
