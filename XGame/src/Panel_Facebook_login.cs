/*
 * Checks only that both fields hold text, then closes and asks FaceBookSystem to open the invite
 * panel. The typed account and password are not used beyond that check.
 */
using UnityEngine.UI;

/// <summary>
/// Facebook account sign-in; with an account and password typed, it goes on to the invite panel.
/// </summary>
public class Panel_Facebook_login : XUIController
{
    protected Button CloseBtn;
    protected Button LoginBtn;
    protected InputField AccountInput;
    protected InputField PasswordInput;

    protected override void Awake()
    {
        base.Awake();
        CloseBtn = XTransform.FindInChild(this.transform, "CloseBtn").GetComponent<Button>();
        LoginBtn = XTransform.FindInChild(this.transform, "LoginBtn").GetComponent<Button>();
        AccountInput = XTransform.FindInChild(this.transform, "AccountInput").GetComponent<InputField>();
        PasswordInput = XTransform.FindInChild(this.transform, "PasswordInput").GetComponent<InputField>();
        CloseBtn.onClick.AddListener(Close);
        LoginBtn.onClick.AddListener(OnLogin);
    }

    private void OnLogin()
    {
        // An empty field leaves the panel open and shows no message.
        if (string.IsNullOrEmpty(AccountInput.text) || string.IsNullOrEmpty(PasswordInput.text))
        {
            return;
        }
        Close();
        GameApp.FaceBookSystem.OpenFacebookFriendInvitePanel();
    }
}
