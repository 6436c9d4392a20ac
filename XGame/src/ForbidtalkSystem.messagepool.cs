/// <summary>
/// 屏蔽消息池
/// </summary>
public class ForbidtalkSystemMessagePool : IMessagePool
{

    public void Register(XMessagePool pool)
    {

        // Only the result message, id 6402, gets a receive handler here; the id must stay equal to
        // G2CSendFobidTalkResultMessage.MessageId.
        pool.RegisterMessage<G2CSendFobidTalkResultMessage>(6402, ForbidtalkSystemHandler.G2CSendFobidTalkResultHandler);
    }
}
