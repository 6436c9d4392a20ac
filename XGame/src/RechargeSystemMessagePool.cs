/// <summary>
/// Registers the chip shop offers with RechargeSystem.
/// </summary>
public class RechargeSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CSendRechargeChipListMessage>(G2CSendRechargeChipListMessage.OP, RechargeSystemHandler.G2CSendRechargeChipListHandler);
    }
}
