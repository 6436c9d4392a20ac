/*
 * Caches the UI components of a panel when Unity calls Awake. It runs the base Awake, then
 * resolves each child by a slash-separated path relative to the panel's own transform. The
 * matching Text, Button or Slider component is stored in a protected field for derived code, and
 * these fields stay unset until Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_DushPokerVw : XUIController
{
    protected Text BringText;

    protected Text BlindText;

    protected Button StartButton;

    protected Slider SelectSlider;

    protected Button MinusButton;

    protected Button AddButton;

    protected Text TotalChipText;

    protected Text StartText;

    protected override void Awake()
    {
        base.Awake();
        // Path strings must match the hierarchy names exactly, including the space after
        // "Zuidaxieda" here and after "StartButton" in the start button and label paths.
        BringText = XTransform.FindInChild(transform, "ContentBg/Zuidaxieda /BringText").GetComponent<Text>();
        BlindText = XTransform.FindInChild(transform, "ContentBg/Zuixiaoxieda/BlindText").GetComponent<Text>();
        StartButton = XTransform.FindInChild(transform, "StartButton ").GetComponent<Button>();
        SelectSlider = XTransform.FindInChild(transform, "SelectSlider").GetComponent<Slider>();
        MinusButton = XTransform.FindInChild(transform, "MinusButton").GetComponent<Button>();
        AddButton = XTransform.FindInChild(transform, "AddButton").GetComponent<Button>();
        TotalChipText = XTransform.FindInChild(transform, "TotalChipBG/TotalChipText").GetComponent<Text>();
        StartText = XTransform.FindInChild(transform, "StartButton /StartText").GetComponent<Text>();
    }
}
