/*
 * Caches, in Awake, a Combinations container and a MyCombination container with its text, each
 * found by a path under the panel root.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_TxCombinationVw : XUIController
{
    protected RectTransform Combinations;

    protected Text MyCombinationText;

    protected RectTransform MyCombination;

    protected override void Awake()
    {
        base.Awake();
        Combinations = XTransform.FindInChild(transform, "Combinations").GetComponent<RectTransform>();
        // MyCombinationText sits inside MyCombination.
        MyCombinationText = XTransform.FindInChild(transform, "MyCombination/MyCombinationText").GetComponent<Text>();
        MyCombination = XTransform.FindInChild(transform, "MyCombination").GetComponent<RectTransform>();
    }
}
