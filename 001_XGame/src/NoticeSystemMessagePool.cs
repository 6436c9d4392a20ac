/// <summary>
/// Registers the two notice messages (game and room server) with NoticeSystem's handlers.
/// </summary>
public class NoticeSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CsendNoticeMessage>(G2CsendNoticeMessage.OP, m => GameApp.NoticeSystem.G2CsendNotice((G2CsendNoticeMessage)m));
        pool.RegisterMessage<F2CsendNoticeMessage>(F2CsendNoticeMessage.OP, m => GameApp.NoticeSystem.F2CsendNotice((F2CsendNoticeMessage)m));
    }
}
