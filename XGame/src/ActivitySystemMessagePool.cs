/// <summary>
/// Registers the activity detail with ActivitySystem.
/// </summary>
public class ActivitySystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CSendActivityDetailMessage>(G2CSendActivityDetailMessage.OP, ActivitySystemHandler.G2CSendActivityDetailHandler);
    }
}
