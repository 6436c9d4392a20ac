/*
 * Finds the CloseBtn child in Awake and keeps its Button for a subclass to wire.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Analyze_ExplainVw : XUIController
{
    protected Button CloseBtn;

    protected override void Awake()
    {
        base.Awake();
        CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
    }
}
