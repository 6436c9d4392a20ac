/*
 * A button widget that binds its own Button in Awake and opens the chat panel when clicked.
 */
using UnityEngine.UI;
using UnityEngine;

public class Widget_Chat : XUIWidget
{
    private Button Btn;

    protected override void Awake()
    {
        base.Awake();
        Btn = GetComponent<Button>();
        Btn.onClick.AddListener(OnClickBtn);
    }

    private void OnClickBtn()
    {
        GameApp.Gui.OpenUI<Panel_Chat>("Panel_Chat", null);
    }
}
