/// <summary>
/// Three static receive handlers for interaction messages. Each casts the datagram to its concrete
/// type with as and forwards it to the matching GameApp.TxinteractionSystem method; when the cast
/// yields null, the message is ignored.
/// </summary>
public class TxinteractionSystemHandler
{
    public static void F2CResSendDefaultHandler(XDatagramMessage param)
    {
        F2CResSendDefaultMessage msg = param as F2CResSendDefaultMessage;
        if (msg != null)
        {
            GameApp.TxinteractionSystem.F2CResSendDefault(msg);
        }
    }
    public static void F2CResSendMySentenceHandler(XDatagramMessage param)
    {
        F2CResSendMySentenceMessage msg = param as F2CResSendMySentenceMessage;
        if (msg != null)
        {
            GameApp.TxinteractionSystem.F2CResSendMySentence(msg);
        }
    }
    public static void F2CResSendGiftHandler(XDatagramMessage param)
    {
        F2CResSendGiftMessage msg = param as F2CResSendGiftMessage;
        if (msg != null)
        {
            GameApp.TxinteractionSystem.F2CResSendGift(msg);
        }
    }
}
