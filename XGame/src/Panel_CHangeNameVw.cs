/*
 * Looks up the name-entry widgets by child path when the view wakes and stores them in protected
 * fields for a subclass to fill and wire.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_CHangeNameVw : XUIController
{
    protected InputField TextInput;
    protected Button SendBtn;
    protected Button CloseBtn;
    protected Text RemainLength;
    protected Text BtnText;

    protected override void Awake()
    {
        base.Awake();
        TextInput = XTransform.FindInChild(transform, "TextInput").GetComponent<InputField>();
        SendBtn = XTransform.FindInChild(transform, "SendBtn").GetComponent<Button>();
        CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
        RemainLength = XTransform.FindInChild(transform, "RemainLength").GetComponent<Text>();
        // BtnText is found under SendBtn, so it is the send button's own label.
        BtnText = XTransform.FindInChild(transform, "SendBtn/BtnText").GetComponent<Text>();
    }
}
