/// <summary>
/// Registers the mail list and the new-mail message with MailSystem.
/// </summary>
public class MailSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CSendMailListMessage>(G2CSendMailListMessage.OP, MailSystemHandler.G2CSendMailListHandler);
        pool.RegisterMessage<G2CSendNewMailMessage>(G2CSendNewMailMessage.OP, MailSystemHandler.G2CSendNewMailHandler);
    }
}
