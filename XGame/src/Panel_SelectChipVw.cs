/*
 * Caches, in Awake, the controls of a chip-selection panel: texts for the minimum, maximum and
 * current chip counts, minus and add buttons, a slider, a total-chips text, an auto-add toggle,
 * and confirm and close buttons. Each component is fetched by a path relative to the panel root
 * and kept in a protected field for derived code.
 */
using UnityEngine;
using UnityEngine.UI;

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
        MinChipsText = XTransform.FindInChild(transform, "Diban/Zuixiaoxieda/MinChipsText").GetComponent<Text>();
        // The segment "Zuidaxieda " ends in a space, as does "AutoAddToggle " further down; the
        // strings have to match the hierarchy names character for character.
        MaxChipsText = XTransform.FindInChild(transform, "Diban/Zuidaxieda /MaxChipsText").GetComponent<Text>();
        CurrentChipsText = XTransform.FindInChild(transform, "Diban/Xuanzeshuliang/CurrentChipsText").GetComponent<Text>();
        MinusButton = XTransform.FindInChild(transform, "MinusButton").GetComponent<Button>();
        AddButton = XTransform.FindInChild(transform, "AddButton").GetComponent<Button>();
        SelectSlider = XTransform.FindInChild(transform, "SelectSlider").GetComponent<Slider>();
        TotalChipText = XTransform.FindInChild(transform, "TotalChipBG/TotalChipText").GetComponent<Text>();
        AutoAddToggle = XTransform.FindInChild(transform, "AutoAddToggle ").GetComponent<Toggle>();
        OkBtn = XTransform.FindInChild(transform, "OkBtn").GetComponent<Button>();
        // ConfirmText is looked up under OkBtn, so it moves together with the button.
        ConfirmText = XTransform.FindInChild(transform, "OkBtn/ConfrimText").GetComponent<Text>();
        CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
    }
}
