/// <summary>
/// Registers the rank list with RankSystem.
/// </summary>
public class RankSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CSendRankListMessage>(G2CSendRankListMessage.OP, RankSystemHandler.G2CSendRankListHandler);
    }
}
