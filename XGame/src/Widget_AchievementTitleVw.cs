/*
 * Looks up the title widget's child components by relative path in Awake, after base.Awake, and
 * stores them in protected fields. The num Text is looked up under Widget_Point_Red, so the
 * hierarchy must keep it nested there.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Widget_AchievementTitleVw : XUIWidget
{
    protected Text TitleName;
    protected Image Hint;
    protected Text num;
    protected Widget_Point_Red Widget_Point_Red;
    
    protected override void Awake()
    {
        base.Awake();
        TitleName = XTransform.FindInChild(transform, "TitleName").GetComponent<Text>();
        Hint = XTransform.FindInChild(transform, "Hint").GetComponent<Image>();
        num = XTransform.FindInChild(transform, "Widget_Point_Red/num").GetComponent<Text>();
        Widget_Point_Red = XTransform.FindInChild(transform, "Widget_Point_Red").GetComponent<Widget_Point_Red>();
    }
    
}
