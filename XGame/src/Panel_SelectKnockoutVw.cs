/*
 * Caches, in Awake, the add and minus buttons, the slider, the bet text, and the start button with
 * its label of a selection panel, each found by a path under the panel root and stored for derived
 * code.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_SelectKnockoutVw : XUIController
{
    protected Button AddButton;

    protected Button MinusButton;

    protected Slider SelectSlider;

    protected Text BetText;

    protected Button StartBtn;

    protected Text StartText;

    protected override void Awake()
    {
        base.Awake();
        AddButton = XTransform.FindInChild(transform, "AddButton").GetComponent<Button>();
        MinusButton = XTransform.FindInChild(transform, "MinusButton").GetComponent<Button>();
        SelectSlider = XTransform.FindInChild(transform, "SelectSlider").GetComponent<Slider>();
        // BetText is found inside RewardBG, not at the root.
        BetText = XTransform.FindInChild(transform, "RewardBG/BetText").GetComponent<Text>();
        StartBtn = XTransform.FindInChild(transform, "StartBtn").GetComponent<Button>();
        StartText = XTransform.FindInChild(transform, "StartBtn/StartText").GetComponent<Text>();
    }
}
