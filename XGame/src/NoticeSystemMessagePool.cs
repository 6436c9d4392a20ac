/// <summary>
/// Registers the two notice messages (game and room server) with NoticeSystem's handlers.
/// </summary>
public class NoticeSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CsendNoticeMessage>(G2CsendNoticeMessage.OP, NoticeSystemHandler.G2CsendNoticeHandler);
        pool.RegisterMessage<F2CsendNoticeMessage>(F2CsendNoticeMessage.OP, NoticeSystemHandler.F2CsendNoticeHandler);
    }
}
