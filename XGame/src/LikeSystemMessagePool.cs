/// <summary>
/// Registers only the result opcode, routing incoming like results to LikeSystemHandler.
/// </summary>
public class LikeSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CSendLikeResultMessage>(G2CSendLikeResultMessage.OP, LikeSystemHandler.G2CSendLikeResultHandler);
    }
}
