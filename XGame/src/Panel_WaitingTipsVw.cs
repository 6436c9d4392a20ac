/*
 * Finds the tip text and the effect image by child name in Awake for Panel_WaitingTips to use.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using XNetwork;

public class Panel_WaitingTipsVw : XUIController
{
    protected override void Awake()
    {
        base.Awake();
        text = XTransform.FindInChild(transform,"text").GetComponent<Text>();
        effect = XTransform.FindInChild(transform, "effect").GetComponent<Image>();
    }
    
    protected Text text;
    protected Image effect;
}
