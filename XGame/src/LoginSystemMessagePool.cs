/// <summary>
/// 1 登录系统
/// </summary>
public class LoginSystemMessagePool : IMessagePool
{
	#region 自动生成
    /// <summary>
    /// Maps each op code to its handler, which casts the message and forwards it to
    /// GameApp.LoginSystem.
    /// </summary>
    public void Register(XMessagePool pool)
	{
        // Only server-to-client messages are registered here.
        pool.RegisterMessage<G2CLoginGameResultMessage>(G2CLoginGameResultMessage.OP, LoginSystemHandler.G2CLoginGameResultHandler);
        // Opens Panel_CreateName and stores the account id for the later name check.
        pool.RegisterMessage<G2CNotifyNewPlayerInputNameMessage>(G2CNotifyNewPlayerInputNameMessage.OP, LoginSystemHandler.G2CNotifyNewPlayerInputNameHandler);
        // A nonzero result shows a top tip, so another name can be tried.
        pool.RegisterMessage<G2CResCheckNameResultMessage>(G2CResCheckNameResultMessage.OP, LoginSystemHandler.G2CResCheckNameResultHandler);
    }
	#endregion
}
