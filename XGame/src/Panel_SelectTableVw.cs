/*
 * Caches, in Awake, the controls of a table-selection panel: blind and carried-chip texts, a
 * slider with minus and add buttons, and two player-count toggles under a shared Toggles
 * container. It also caches an XP slider, a power image, a stage text, and OK and ad buttons.
 * Every field is filled from a path relative to the panel root, after the base Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_SelectTableVw : XUIController
{
    protected Text BlindText;

    protected Text BringChipText;

    protected Button OkButton;

    protected Slider SelectSlider;

    protected Button MinusButton;

    protected Button AddButton;

    protected Toggle Player5Toggle;

    protected Toggle Player9Toggle;

    protected Slider XPBar;

    protected Text SelectStageText;

    protected Image PowerBar;

    protected Text StartText;

    protected RectTransform Toggles;

    protected Button AdButton;

    protected override void Awake()
    {
        base.Awake();
        BlindText = XTransform.FindInChild(transform, "Diban/Mangzhu/BlindText").GetComponent<Text>();
        BringChipText = XTransform.FindInChild(transform, "Diban/Xiedaichouma/BringChipText").GetComponent<Text>();
        // The name "OkButton " ends in a space here and in the StartText path; the same holds for
        // both toggle names.
        OkButton = XTransform.FindInChild(transform, "OkButton ").GetComponent<Button>();
        SelectSlider = XTransform.FindInChild(transform, "SelectSlider").GetComponent<Slider>();
        MinusButton = XTransform.FindInChild(transform, "MinusButton").GetComponent<Button>();
        AddButton = XTransform.FindInChild(transform, "AddButton").GetComponent<Button>();
        Player5Toggle = XTransform.FindInChild(transform, "Toggles/Player5Toggle ").GetComponent<Toggle>();
        Player9Toggle = XTransform.FindInChild(transform, "Toggles/Player9Toggle ").GetComponent<Toggle>();
        XPBar = XTransform.FindInChild(transform, "BG/XPBar").GetComponent<Slider>();
        SelectStageText = XTransform.FindInChild(transform, "BG/SelectStageBg/SelectStageText").GetComponent<Text>();
        PowerBar = XTransform.FindInChild(transform, "BG/PowerBar").GetComponent<Image>();
        StartText = XTransform.FindInChild(transform, "OkButton /StartText").GetComponent<Text>();
        // Toggles is the parent of Player5Toggle and Player9Toggle, so hiding or moving this
        // RectTransform affects both toggles together.
        Toggles = XTransform.FindInChild(transform, "Toggles").GetComponent<RectTransform>();
        AdButton = XTransform.FindInChild(transform, "AdButton").GetComponent<Button>();
    }
}
