/*
 * Looks up the tab's help button by path in Awake for the subclass to wire.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_PlayerInfo_AnalyzeVw : XUIController
{
    protected Button HelpBtn;

    protected override void Awake()
    {
        base.Awake();
        HelpBtn = XTransform.FindInChild(transform, "HelpBtn").GetComponent<Button>();
    }
}
