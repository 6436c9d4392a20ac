using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds the hand ranking panel: a container for the ranking list and a highlight of the player's
/// own hand.
/// </summary>
public class Panel_TxCombinationVw : XUIController
{
    protected RectTransform Combinations;

    protected Text MyCombinationText;

    protected RectTransform MyCombination;

    protected override void Awake()
    {
        base.Awake();
        Combinations = ((Component)XTransform.FindInChild(((Component)this).transform, "Combinations")).GetComponent<RectTransform>();
        // MyCombinationText is a child of MyCombination, which is bound just below.
        MyCombinationText = ((Component)XTransform.FindInChild(((Component)this).transform, "MyCombination/MyCombinationText")).GetComponent<Text>();
        MyCombination = ((Component)XTransform.FindInChild(((Component)this).transform, "MyCombination")).GetComponent<RectTransform>();
    }
}
