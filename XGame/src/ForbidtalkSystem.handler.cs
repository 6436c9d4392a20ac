/// <summary>
/// Routes a received forbid-talk result datagram to the interaction system after casting it to its
/// concrete message type.
/// </summary>
public class ForbidtalkSystemHandler
{
    public static void G2CSendFobidTalkResultHandler(XDatagramMessage param)
    {
        G2CSendFobidTalkResultMessage msg = param as G2CSendFobidTalkResultMessage;
        GameApp.TxinteractionSystem.G2CSendFobidTalkResult(msg);
    }
}
