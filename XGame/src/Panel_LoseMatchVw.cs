/*
 * Caches, in Awake, the widgets of a match-result panel: a medal image, a title, an OK and a close
 * button, a closing text, and two content areas, LoseContent and WinContent, each with its own
 * texts. Every lookup starts from the panel root, so the order of the assignments has no effect on
 * the results.
 */
using UnityEngine;
using UnityEngine.UI;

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

    protected override void Awake()
    {
        base.Awake();
        MedalImage = XTransform.FindInChild(transform, "MedalImage").GetComponent<Image>();
        // GoldBrickGrid and GoldBrickText sit under LoseContent, while WinText and TimeText sit
        // under WinContent, so activating or deactivating either container carries its children
        // with it.
        GoldBrickGrid = XTransform.FindInChild(transform, "LoseContent/GoldBrickGrid").GetComponent<GridLayoutGroup>();
        OKBtn = XTransform.FindInChild(transform, "OKBtn").GetComponent<Button>();
        TitleText = XTransform.FindInChild(transform, "TitleBG/TitleText").GetComponent<Text>();
        GoldBrickText = XTransform.FindInChild(transform, "LoseContent/GoldBrickText").GetComponent<Text>();
        OKBtnText = XTransform.FindInChild(transform, "OKBtn/OKBtnText").GetComponent<Text>();
        LoseContent = XTransform.FindInChild(transform, "LoseContent").GetComponent<RectTransform>();
        WinContent = XTransform.FindInChild(transform, "WinContent").GetComponent<RectTransform>();
        WinText = XTransform.FindInChild(transform, "WinContent/WinText").GetComponent<Text>();
        TimeText = XTransform.FindInChild(transform, "WinContent/TimeText").GetComponent<Text>();
        CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
        EndText = XTransform.FindInChild(transform, "EndText").GetComponent<Text>();
    }
}
