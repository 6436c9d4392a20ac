/// <summary>
/// Registers the activity detail with ActivitySystem.
/// </summary>
public class ActivitySystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CSendActivityDetailMessage>(G2CSendActivityDetailMessage.OP, m => GameApp.ActivitySystem.G2CSendActivityDetail((G2CSendActivityDetailMessage)m));
    }
}
