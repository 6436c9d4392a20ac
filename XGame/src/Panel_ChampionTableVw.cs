/*
 * Looks up a fixed set of buttons, texts, a slider, images and a rect transform under this object
 * when Awake runs, and stores them in protected fields. The class adds no behaviour of its own:
 * the fields stay null until Awake has run, and any code that wires clicks or fills texts must
 * read them afterwards.
 */
using UnityEngine.UI;
using UnityEngine;

public class Panel_ChampionTableVw : XUIController
{
    protected Button RankBtn;
    protected Button HelpBtn;
    protected Text BetText;
    protected Button AddButton;
    protected Button MinusButton;
    protected Slider SelectSlider;
    protected Button StartRound2Btn;
    protected Button StartRound1Btn;
    protected Text GoldBrick;
    protected Text Round1Rewards;
    protected Text StartRound2Text;
    protected Image Arrow;
    protected Text StartRound1Text;
    protected RectTransform VipPrivilegeNode;
    protected Image VipNeedLv;
    /// <summary>
    /// Each lookup path is relative to this object's transform and must match the prefab's child
    /// hierarchy. Renaming or moving a child in the prefab means changing its string here. The
    /// nested paths, such as the Round1BG and Round2BG ones, depend on their parent nodes keeping
    /// those names.
    /// </summary>
    protected override void Awake()
    {
        // The base Awake runs first, so base setup is done before any child lookup below.
        base.Awake();

        RankBtn = XTransform.FindInChild(transform, "RankBtn").GetComponent<Button>();
        HelpBtn = XTransform.FindInChild(transform, "HelpBtn").GetComponent<Button>();
        BetText = XTransform.FindInChild(transform, "BetBG/BetText").GetComponent<Text>();
        AddButton = XTransform.FindInChild(transform, "AddButton").GetComponent<Button>();
        MinusButton = XTransform.FindInChild(transform, "MinusButton").GetComponent<Button>();
        SelectSlider = XTransform.FindInChild(transform, "SelectSlider").GetComponent<Slider>();
        StartRound2Btn = XTransform.FindInChild(transform, "Round2BG/StartRound2Btn").GetComponent<Button>();
        StartRound1Btn = XTransform.FindInChild(transform, "Round1BG/StartRound1Btn").GetComponent<Button>();
        GoldBrick = XTransform.FindInChild(transform, "GoldBrick").GetComponent<Text>();
        Round1Rewards = XTransform.FindInChild(transform, "Round1BG/No1/Round1Rewards").GetComponent<Text>();
        StartRound2Text = XTransform.FindInChild(transform, "Round2BG/StartRound2Btn/StartRound2Text").GetComponent<Text>();
        Arrow = XTransform.FindInChild(transform, "Arrow").GetComponent<Image>();
        StartRound1Text = XTransform.FindInChild(transform, "Round1BG/StartRound1Btn/StartRound1Text").GetComponent<Text>();
        VipPrivilegeNode = XTransform.FindInChild(transform, "Round1BG/VipPrivilegeNode").GetComponent<RectTransform>();
        VipNeedLv = XTransform.FindInChild(transform, "Round1BG/VipPrivilegeNode/VipNeedLv").GetComponent<Image>();
    }
}
