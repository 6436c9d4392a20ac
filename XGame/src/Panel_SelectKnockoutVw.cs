using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds the knockout selection panel: a slider with add and minus buttons, a bet label and a start
/// button.
/// </summary>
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
        AddButton = ((Component)XTransform.FindInChild(((Component)this).transform, "AddButton")).GetComponent<Button>();
        MinusButton = ((Component)XTransform.FindInChild(((Component)this).transform, "MinusButton")).GetComponent<Button>();
        SelectSlider = ((Component)XTransform.FindInChild(((Component)this).transform, "SelectSlider")).GetComponent<Slider>();
        // BetText lives under RewardBG, not at the panel root.
        BetText = ((Component)XTransform.FindInChild(((Component)this).transform, "RewardBG/BetText")).GetComponent<Text>();
        StartBtn = ((Component)XTransform.FindInChild(((Component)this).transform, "StartBtn")).GetComponent<Button>();
        StartText = ((Component)XTransform.FindInChild(((Component)this).transform, "StartBtn/StartText")).GetComponent<Text>();
    }
}
