/*
 * Caches, in Awake, a background image, a foreground image nested inside it, and a text, each
 * found by a path under the widget root.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_TexasOperateBtnVw : XUIWidget
{
    protected Image PreSettingBG;

    protected Image PreSettingFG;

    protected Text ShowText;

    protected override void Awake()
    {
        base.Awake();
        PreSettingBG = XTransform.FindInChild(transform, "PreSettingBG").GetComponent<Image>();
        PreSettingFG = XTransform.FindInChild(transform, "PreSettingBG/PreSettingFG").GetComponent<Image>();
        ShowText = XTransform.FindInChild(transform, "ShowText").GetComponent<Text>();
    }
}
