using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds the chip selection panel: a min/max range, a slider with step buttons and an auto-add
/// toggle.
/// </summary>
public class Panel_SelectChipVw : XUIController
{
    protected Text MinChipsText;

    protected Text MaxChipsText;

    protected Text CurrentChipsText;

    protected Button MinusButton;

    protected Button AddButton;

    protected Slider SelectSlider;

    protected Text TotalChipText;

    protected Toggle AutoAddToggle;

    protected Button OkBtn;

    protected Text ConfirmText;

    protected Button CloseBtn;

    protected override void Awake()
    {
        base.Awake();
        MinChipsText = ((Component)XTransform.FindInChild(((Component)this).transform, "Diban/Zuixiaoxieda/MinChipsText")).GetComponent<Text>();
        // "Zuidaxieda " includes a trailing space in the path, while the sibling "Zuixiaoxieda"
        // does not; each must match the hierarchy as written.
        MaxChipsText = ((Component)XTransform.FindInChild(((Component)this).transform, "Diban/Zuidaxieda /MaxChipsText")).GetComponent<Text>();
        CurrentChipsText = ((Component)XTransform.FindInChild(((Component)this).transform, "Diban/Xuanzeshuliang/CurrentChipsText")).GetComponent<Text>();
        MinusButton = ((Component)XTransform.FindInChild(((Component)this).transform, "MinusButton")).GetComponent<Button>();
        AddButton = ((Component)XTransform.FindInChild(((Component)this).transform, "AddButton")).GetComponent<Button>();
        SelectSlider = ((Component)XTransform.FindInChild(((Component)this).transform, "SelectSlider")).GetComponent<Slider>();
        TotalChipText = ((Component)XTransform.FindInChild(((Component)this).transform, "TotalChipBG/TotalChipText")).GetComponent<Text>();
        // "AutoAddToggle " ends in a space; without it the lookup finds no child.
        AutoAddToggle = ((Component)XTransform.FindInChild(((Component)this).transform, "AutoAddToggle ")).GetComponent<Toggle>();
        OkBtn = ((Component)XTransform.FindInChild(((Component)this).transform, "OkBtn")).GetComponent<Button>();
        // ConfirmText is looked up under OkBtn, so it moves together with the button.
        ConfirmText = ((Component)XTransform.FindInChild(((Component)this).transform, "OkBtn/ConfrimText")).GetComponent<Text>();
        CloseBtn = ((Component)XTransform.FindInChild(((Component)this).transform, "CloseBtn")).GetComponent<Button>();
    }
}
