/*
 * Static wrapper around the platform SDK and an Android activity object. It routes login, role
 * data, payment and statistics events to the SDK and supplies fixed currency and channel values.
 */
using UnityEngine;
using XNetwork;

public class SDKHelper
{
    private static AndroidJavaObject sdkinstance;

	public static string CurrencySymbol
	{
		get
		{
			return "$";
		}
	}

    /// <summary>
    /// Maps an event type to the string the SDK expects; types without a mapping give an empty
    /// string.
    /// </summary>
    public static string GetEventStringWithType(SDKEventType eventType)
    {
        if(eventType == SDKEventType.CompletedExamination)
        {
            return "xk8sju";
        }

        return string.Empty;
    }

	/// <summary>
	/// Fetched lazily through the activity class's static "instance" call and cached. A null result
	/// is logged and not cached, so the next access tries again.
	/// </summary>
	private static AndroidJavaObject SDKInstance
	{
		get
		{
			if (sdkinstance == null)
			{
				AndroidJavaClass activityclass = new AndroidJavaClass("com.zenlator.xjpoker.MainActivity");
				sdkinstance = activityclass.CallStatic<AndroidJavaObject>("instance");
				
				if (sdkinstance == null)
				{
					Debug.LogError("activityInstance is null");
				}
			}
			return sdkinstance;
		}
	}
    public enum SDKEventType
    {
        CompletedExamination
    }

	/// <summary>
	/// Also fills the third placeholder of the gate URL in GameClient.Connect2Gate.
	/// </summary>
	public static string ChannelType
	{
		get
		{
            return "UltraHands";
        }
	}

    public static void Login()
    {
        ShowLogin();
    }

    public static void ShowLogin()
    {
        InnotechSDK.Login();
    }

    /// <summary>
    /// A null or empty url skips the download call and shows a different notice.
    /// </summary>
    public static void Downloadapk(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            SDKInstance.Call("DownLoadAPK", url);
            Panel_SystemNotice.ShowNotice(XLocale.Lan(15), null, null);
        }
        else
        {
            Panel_SystemNotice.ShowNotice(XLocale.Lan(16), null, null);
        }
    }

    public static void SetRoleData()
    {
        InnotechSDK.CreateRole(GameApp.MainPlayer.Name, GameApp.MainPlayer.ID, "Innotech", 1);
    }

    public static void UpdateRoleLevel()
    {
        InnotechSDK.UpdateLevel(GameApp.MainPlayer.Name, GameApp.MainPlayer.Level);
    }

    public static void ChangeRoleName()
    {
        var player = GameApp.MainPlayer;
        InnotechSDK.ChangeName(player.Name, player.ID, "Innotech", 1);
    }

    public static void Recharge()
    {
    }

    /// <summary>
    /// Price is divided by 100 before it reaches the SDK, so 499 becomes 4.99. The last argument is
    /// 2 for HalfMonthCard and 1 for any other type.
    /// </summary>
    public static void Pay(RechargeSystem.ERechargeType type, int id, string productid, float price) 
    {
        InnotechSDK.Pay(GameApp.MainPlayer.Name, productid, 1, 1, price /100, type == RechargeSystem.ERechargeType.HalfMonthCard ? 2 : 1);
    }

    /// <summary>
    /// Updates the text only while the version-check panel is open: result 0 shows one localized
    /// text, and any other code is appended to a different one.
    /// </summary>
    public static void LoginResult(int result)
    {
        Panel_CheckVersion cv;
        if (GameApp.Gui.IsOpenUI<Panel_CheckVersion>("Panel_CheckVersion", out cv))
        {
            cv.PrograssText.text = (result == 0 ? XLocale.Lan(8) : XLocale.Lan(10) + result);
        }
    }

    public static void SendStatisticsEvent(SDKEventType eventType)
    {
        InnotechSDK.SendEvent(GetEventStringWithType(eventType));
    }
}
