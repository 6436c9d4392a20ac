using UnityEngine.UI;

/// <summary>
/// A new player's name: OK sends the typed name to be checked (C2GReqCheckName) for AccountId.
/// </summary>
public class Panel_CreateName : XUIController
{
    public long AccountId;
    protected InputField NameInput;
    protected Button OkBtn;

    protected override void Awake()
    {
        base.Awake();
        NameInput = XTransform.FindInChild(this.transform, "NameInput").GetComponent<InputField>();
        OkBtn = XTransform.FindInChild(this.transform, "OkBtn").GetComponent<Button>();
        OkBtn.onClick.AddListener(OnOk);
    }

    private void OnOk()
    {
        string name = NameInput.text.Trim();
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        GameApp.LoginSystem.C2GReqCheckName(AccountId, name);
    }
}
