using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds the table selection panel, including the 5- and 9-player toggles and the experience and
/// power bars.
/// </summary>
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
        BlindText = ((Component)XTransform.FindInChild(((Component)this).transform, "Diban/Mangzhu/BlindText")).GetComponent<Text>();
        BringChipText = ((Component)XTransform.FindInChild(((Component)this).transform, "Diban/Xiedaichouma/BringChipText")).GetComponent<Text>();
        // "OkButton " ends in a space; StartText below reuses that same spaced segment.
        OkButton = ((Component)XTransform.FindInChild(((Component)this).transform, "OkButton ")).GetComponent<Button>();
        SelectSlider = ((Component)XTransform.FindInChild(((Component)this).transform, "SelectSlider")).GetComponent<Slider>();
        MinusButton = ((Component)XTransform.FindInChild(((Component)this).transform, "MinusButton")).GetComponent<Button>();
        AddButton = ((Component)XTransform.FindInChild(((Component)this).transform, "AddButton")).GetComponent<Button>();
        // Both player toggles sit under "Toggles" with a trailing space in their own names; the
        // Toggles container itself is bound separately further down.
        Player5Toggle = ((Component)XTransform.FindInChild(((Component)this).transform, "Toggles/Player5Toggle ")).GetComponent<Toggle>();
        Player9Toggle = ((Component)XTransform.FindInChild(((Component)this).transform, "Toggles/Player9Toggle ")).GetComponent<Toggle>();
        // XPBar is a Slider while PowerBar is an Image, so the two bars are driven differently.
        XPBar = ((Component)XTransform.FindInChild(((Component)this).transform, "BG/XPBar")).GetComponent<Slider>();
        SelectStageText = ((Component)XTransform.FindInChild(((Component)this).transform, "BG/SelectStageBg/SelectStageText")).GetComponent<Text>();
        PowerBar = ((Component)XTransform.FindInChild(((Component)this).transform, "BG/PowerBar")).GetComponent<Image>();
        StartText = ((Component)XTransform.FindInChild(((Component)this).transform, "OkButton /StartText")).GetComponent<Text>();
        Toggles = ((Component)XTransform.FindInChild(((Component)this).transform, "Toggles")).GetComponent<RectTransform>();
        AdButton = ((Component)XTransform.FindInChild(((Component)this).transform, "AdButton")).GetComponent<Button>();
    }
}
