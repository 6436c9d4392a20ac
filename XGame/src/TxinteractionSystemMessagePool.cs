/// <summary>
/// Maps the incoming interaction reply ids 0x1401, 0x1403 and 0x1405 to their message types and
/// handlers; each id must match that message's own MessageId.
/// </summary>
public class TxinteractionSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        //交互
        pool.RegisterMessage<F2CResSendDefaultMessage>(0x1401, TxinteractionSystemHandler.F2CResSendDefaultHandler);
        pool.RegisterMessage<F2CResSendMySentenceMessage>(0x1403, TxinteractionSystemHandler.F2CResSendMySentenceHandler);
        pool.RegisterMessage<F2CResSendGiftMessage>(0x1405, TxinteractionSystemHandler.F2CResSendGiftHandler);
    }
}
