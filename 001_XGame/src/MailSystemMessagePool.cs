/// <summary>
/// Registers the mail list and the new-mail message with MailSystem.
/// </summary>
public class MailSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CSendMailListMessage>(G2CSendMailListMessage.OP, m => GameApp.MailSystem.G2CSendMailList((G2CSendMailListMessage)m));
        pool.RegisterMessage<G2CSendNewMailMessage>(G2CSendNewMailMessage.OP, m => GameApp.MailSystem.G2CSendNewMail((G2CSendNewMailMessage)m));
    }
}
