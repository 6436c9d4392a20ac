// Stand-in for InnotechSDK (the publisher's sign-in/payment kit): no service; it answers through SendMessage to the SDKHandler object on a later frame.
using System;
using UnityEngine;

public static class InnotechSDK
{
    // The scene object that holds SDKHandler and receives the kit's messages.
    public const string HandlerObjectName = "SDKHandler";

    // Stub-only: a test sets this to make Pay answer paid; otherwise every payment answers unpaid.
    public static bool PayAnswersPaid;

    static void Answer(string method, string param)
    {
        UniRx.FrameLoop.NextFrame(() =>
        {
            var handler = GameObject.Find(HandlerObjectName);
            if (handler == null) Debug.LogWarning("InnotechSDK: no " + HandlerObjectName + " object for " + method);
            else handler.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
        });
    }

    // Signs in the account from XGAME_ACCOUNT (default player1) with a token made up here; with XGAME_LOGIN_FAILURE set,
    // answers OnLoginFail with that reason, as a cancelled sign-in does.
    public static void Login()
    {
        string failure = Environment.GetEnvironmentVariable("XGAME_LOGIN_FAILURE");
        if (!string.IsNullOrEmpty(failure)) { Answer("OnLoginFail", failure); return; }
        string account = Environment.GetEnvironmentVariable("XGAME_ACCOUNT");
        if (string.IsNullOrEmpty(account)) account = "player1";
        string token = Guid.NewGuid().ToString("N");
        Answer("OnLoginSuccess", account + "|" + token);
    }

    public static void CreateRole(string roleName, long roleId, string serverName, int serverId) { Debug.Log("InnotechSDK.CreateRole " + roleName + " " + roleId); }
    public static void UpdateLevel(string roleName, int level) { Debug.Log("InnotechSDK.UpdateLevel " + roleName + " " + level); }
    public static void ChangeName(string roleName, long roleId, string serverName, int serverId) { Debug.Log("InnotechSDK.ChangeName " + roleName + " " + roleId); }
    public static void SendEvent(string eventToken) { Debug.Log("InnotechSDK.SendEvent " + eventToken); }

    // No billing here: unpaid is reported as a tip (SDKHandler has no pay-failure message), paid as PaySuccess.
    public static void Pay(string roleName, string productId, int count, int serverId, float price, int payType)
    {
        Debug.Log("InnotechSDK.Pay " + productId + " " + price + (PayAnswersPaid ? " (paid)" : " (unpaid)"));
        if (PayAnswersPaid) Answer("PaySuccess", productId);
        else Answer("ShowTips", "Payment not completed: " + productId);
    }
}
