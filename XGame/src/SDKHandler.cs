/*
 * Receives SDK callbacks as single-string method calls and turns them into game login, restart
 * notices and on-screen tips. Start also listens for the Escape key and asks for confirmation
 * before quitting.
 */
using System.Security.Cryptography.X509Certificates;
using UniRx;
using UnityEngine;
using XNetwork;

public class SDKHandler : MonoBehaviour
{
	public static string AccountID = string.Empty;
	bool m_mark = false;

	/// <summary>
	/// param must have exactly two parts separated by '|': "a|b" stores a as AccountID and logs in
	/// with both parts; "a" or "a|b|c" is rejected.
	/// </summary>
	public void OnLoginSuccess(string param)
	{
        if (string.IsNullOrEmpty(param))
        {
			XDebug.LogError("ULTRA_HANDS OnLoginSuccess param error!:" + param);
            return;
        }

        var parts = param.Split('|');
        if (parts.Length != 2)
        {
            XDebug.LogError("ULTRA_HANDS OnLoginSuccess param error!:" + param);
            return;
        }

        AccountID = parts[0];

        GameApp.LoginSystem.C2GLoginGame(parts[0], parts[1], "UltraHands", null);
    }

    public void OnLoginFail(string param)
    {
        XDebug.LogError("sdk OnLoginFail param :" + param);
        Panel_SystemNotice.ShowTopTips(XLocale.Lan(10) + param);
    }

    public void BackToLogin(string param) 
    {
		int index = 0;
        // A numeric param is read as a locale key; any other text is shown as given. Both buttons
        // restart the game.
        if (int.TryParse(param, out index))
        {
            Panel_SystemNotice.ShowNotice(XLocale.Lan(index), GameApp.Instance.Restart, GameApp.Instance.Restart);
        }
        else
        {
            Panel_SystemNotice.ShowNotice(param, GameApp.Instance.Restart, GameApp.Instance.Restart);
        }
    }

	public void PaySuccess(string param)
    {
		Panel_SystemNotice.ShowTopTips(XLocale.Lan(1394));
	}

    public void ShowTips(string param)
	{
		Panel_SystemNotice.ShowTopTips(param);
	}

	public void GetUserInfoCallBack(string param)
	{
		XDebug.Log("userinfo:" + param);
	}

	public void OnApplicationFocus(bool focus)
	{
	}

    public void Start()
    {
        // Checks for Escape every frame, tied to this component's lifetime by AddTo. No new notice
        // opens while one is already showing, so repeated presses do not stack dialogs.
        Observable.EveryUpdate()
        .Where(_ => Input.GetKeyDown(KeyCode.Escape))
        .Subscribe(_ =>
        {
            if (!Panel_SystemNotice.IsShowingNotice)
                Panel_SystemNotice.ShowNotice(XLocale.Lan(17), () =>
                {
                    Application.Quit();
                }, null);
        })
        .AddTo(this);

    }
}
