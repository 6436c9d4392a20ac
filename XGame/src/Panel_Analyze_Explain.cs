/*
 * Explanation panel whose close button only calls Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Analyze_Explain : Panel_Analyze_ExplainVw
{
    protected override void Awake()
    {
        base.Awake();

        CloseBtn.onClick.AddListener(Close);
    }
}
