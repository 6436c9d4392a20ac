/// <summary>
///     协议处理中心
/// </summary>
public class LoginSystemHandler
{
    /// <summary>
    /// 登录完服务器返回
    /// </summary>
    /// <param name="param"></param>
    public static void G2CLoginGameResultHandler(XDatagramMessage param)
    {
        // The as cast yields null for any other message type, which is then ignored instead of
        // throwing.
        G2CLoginGameResultMessage msg = param as G2CLoginGameResultMessage;
        if (msg != null)
        {
            GameApp.LoginSystem.G2CLoginGameResult(msg);
        }
    }

    /// <summary>
    /// 通知客户端输入名字（服务器如果不开启权限会自动产生名字）
    /// </summary>
    /// <param name="param"></param>
    public static void G2CNotifyNewPlayerInputNameHandler(XDatagramMessage param)
    {
        G2CNotifyNewPlayerInputNameMessage msg = param as G2CNotifyNewPlayerInputNameMessage;
        if (msg != null)
        {
            // LoginSystem opens Panel_CreateName and gives it the account id carried by this
            // message.
            GameApp.LoginSystem.G2CNotifyNewPlayerInputName(msg);
        }
    }

    public static void G2CResCheckNameResultHandler(XDatagramMessage param)
    {
        G2CResCheckNameResultMessage msg = param as G2CResCheckNameResultMessage;
        if (msg != null)
        {
            // LoginSystem shows a localized tip for any non-zero result and does nothing for zero.
            GameApp.LoginSystem.G2CResCheckNameResult(msg);
        }
    }
}
