using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds one result panel that holds both LoseContent and WinContent; which part shows is left to
/// the game logic.
/// </summary>
public class Panel_LoseMatchVw : XUIController
{
    protected Image MedalImage;

    protected GridLayoutGroup GoldBrickGrid;

    protected Button OKBtn;

    protected Text TitleText;

    protected Text GoldBrickText;

    protected Text OKBtnText;

    protected RectTransform LoseContent;

    protected RectTransform WinContent;

    protected Text WinText;

    protected Text TimeText;

    protected Button CloseBtn;

    protected Text EndText;

    /// <summary>
    /// Each lookup chains GetComponent onto the found transform, so a missing or renamed child
    /// fails here at startup rather than later when the field is used.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        MedalImage = ((Component)XTransform.FindInChild(((Component)this).transform, "MedalImage")).GetComponent<Image>();
        // Looked up under LoseContent, so this grid belongs to the lose layout and is bound
        // separately from the content root below.
        GoldBrickGrid = ((Component)XTransform.FindInChild(((Component)this).transform, "LoseContent/GoldBrickGrid")).GetComponent<GridLayoutGroup>();
        OKBtn = ((Component)XTransform.FindInChild(((Component)this).transform, "OKBtn")).GetComponent<Button>();
        TitleText = ((Component)XTransform.FindInChild(((Component)this).transform, "TitleBG/TitleText")).GetComponent<Text>();
        GoldBrickText = ((Component)XTransform.FindInChild(((Component)this).transform, "LoseContent/GoldBrickText")).GetComponent<Text>();
        OKBtnText = ((Component)XTransform.FindInChild(((Component)this).transform, "OKBtn/OKBtnText")).GetComponent<Text>();
        LoseContent = ((Component)XTransform.FindInChild(((Component)this).transform, "LoseContent")).GetComponent<RectTransform>();
        WinContent = ((Component)XTransform.FindInChild(((Component)this).transform, "WinContent")).GetComponent<RectTransform>();
        // WinText and TimeText sit under WinContent; moving them out of it requires updating these
        // paths.
        WinText = ((Component)XTransform.FindInChild(((Component)this).transform, "WinContent/WinText")).GetComponent<Text>();
        TimeText = ((Component)XTransform.FindInChild(((Component)this).transform, "WinContent/TimeText")).GetComponent<Text>();
        CloseBtn = ((Component)XTransform.FindInChild(((Component)this).transform, "CloseBtn")).GetComponent<Button>();
        EndText = ((Component)XTransform.FindInChild(((Component)this).transform, "EndText")).GetComponent<Text>();
    }
}
