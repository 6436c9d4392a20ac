/*
 * Sign-in widget view that, in Awake after base.Awake, finds seven child components by relative
 * path and stores them in protected fields for subclasses.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Widget_SignInVw : XUIWidget
{
    protected Text DayText;
    protected Image PreSettingBG;
    protected Text NumText;
    protected Image CheckImg;
    protected Image Bg;
    protected Image Icon;
    protected Image BottomBg;
    
    protected override void Awake()
    {
        base.Awake();
        // Paths containing a slash reach nested children, so DayText must sit under DayBg, and
        // Icon and BottomBg under Bg.
        DayText = XTransform.FindInChild(transform, "DayBg/DayText").GetComponent<Text>();
        PreSettingBG = XTransform.FindInChild(transform, "PreSettingBG").GetComponent<Image>();
        NumText = XTransform.FindInChild(transform, "NumText").GetComponent<Text>();
        CheckImg = XTransform.FindInChild(transform, "CheckImg").GetComponent<Image>();
        Bg = XTransform.FindInChild(transform, "Bg").GetComponent<Image>();
        Icon = XTransform.FindInChild(transform, "Bg/Icon").GetComponent<Image>();
        BottomBg = XTransform.FindInChild(transform, "Bg/BottomBg").GetComponent<Image>();
    }
    
}
