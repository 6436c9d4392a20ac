using System.Collections;
using UnityEngine;

/// <summary>
/// The debug build's start screen: shown for a moment, then the version check opens.
/// </summary>
public class Panel_Splash : XUIController
{
    private const float SHOW_SECONDS = 1.5f;

    public override void Open()
    {
        base.Open();
        StartCoroutine(ShowThenCheckVersion());
    }

    private IEnumerator ShowThenCheckVersion()
    {
        yield return new WaitForSeconds(SHOW_SECONDS);
        GameApp.Gui.OpenUI<Panel_CheckVersion>("Panel_CheckVersion");
        GameApp.Gui.CloseUI(this);
    }
}
