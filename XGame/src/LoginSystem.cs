using UnityEngine;

/// <summary>
/// 登录系统
/// </summary>

public class LoginSystem : KernelSystem
{
    /// <summary>
    /// 请求登录游戏服务器
    /// </summary>
    /// <param name="account">账号</param>
    /// <param name="password">密码</param>
    /// <param name="channelType">渠道</param>
    /// <param name="param">验签的需要的参数</param>
    public void C2GLoginGame(string account, string password, string channelType = "ZENLATOR", string param = null)
    {
        // Lang and platform are sent as enum ints, so both ends must agree on the numbering.
        C2GLoginGameMessage msg = new C2GLoginGameMessage
        {
            Account = account,
            Password = password,
            Param = param,
            ChanelType = channelType,
            DriPlatform = (int)Application.platform,
            Lang = (int)XLocale.Language
        };
        GameApp.Client.Send2Game(msg);
    }

    /// <summary>
    /// 登录游戏服务器返回
    /// </summary>
    public void G2CLoginGameResult(G2CLoginGameResultMessage msg)
    {
        // Only ErrorId reaches SDKHelper; everything after that is handled there.
        SDKHelper.LoginResult(msg.ErrorId);
    }

    /// <summary>
    /// 通知客户端输入名字（服务器如果不开启权限会自动产生名字）
    /// </summary>
    /// <param name="msg"></param>
    public void G2CNotifyNewPlayerInputName(G2CNotifyNewPlayerInputNameMessage msg)
    {      
        Panel_CreateName panelCreateName = GameApp.Gui.OpenUI<Panel_CreateName>("Panel_CreateName");
        // The panel keeps the account id so the name check can be sent for it.
        panelCreateName.AccountId = msg.AccountId;
    }

    /// <summary>
    /// 创建角色
    /// </summary>
    /// <param name="accountId"></param>
    /// <param name="nickName"></param>
    public void C2GReqCheckName(long accountId, string nickName)
    {
        // Result arrives as G2CResCheckNameResultMessage (G2CResCheckNameResult below).
        C2GReqCheckNameMessage msg = new C2GReqCheckNameMessage();
        msg.AccountId = accountId;
        msg.NickName = nickName;
        GameApp.Client.Send2Game(msg);
    }

    /// <summary>
    /// 检查名字结果: 0 accepts the name (the player info follows and closes the panel); another result keeps the panel open for a new name.
    /// </summary>
    public void G2CResCheckNameResult(G2CResCheckNameResultMessage msg)
    {
        if (msg.Result != 0)
            Panel_SystemNotice.ShowTopTips(XLocale.Format(LocaleStr.name_not_available__ID, msg.Result));
    }

	public override void Clear()
	{
		
	}

	public override bool Init()
	{
		
        return true;
	}

	public override void OnQuit()
	{
		
	}

	public override void OnUpdate(float timespan)
	{
        
	}
}
