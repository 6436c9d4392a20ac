/*
 * Finds the row's icon and three text fields by child path in Awake, before Widget_Dailytask fills
 * them, so each row prefab must contain these children.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_DailytaskVw : XUIWidget
{
    protected Image Icon;
    protected Text InfoTxt;
    protected Text RewardTxt;
    protected Text GetTxt;

    protected override void Awake()
    {
        base.Awake();
        Icon = XTransform.FindInChild(transform, "Bg/Icon").GetComponent<Image>();
        InfoTxt = XTransform.FindInChild(transform, "InfoTxt").GetComponent<Text>();
        RewardTxt = XTransform.FindInChild(transform, "RewardTxt").GetComponent<Text>();
        GetTxt = XTransform.FindInChild(transform, "GetTxt").GetComponent<Text>();
    }
}
