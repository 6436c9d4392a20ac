/*
 * Opens the recharge system's buy-chip panel whenever the Button on this object is clicked.
 */
using UnityEngine;

public class Widget_RechargeBtn : XUIWidget
{

    UnityEngine.UI.Button button;
    protected override void Awake()
    {
        base.Awake();
        button = GetComponent<UnityEngine.UI.Button>();
        button.onClick.AddListener(() =>
        {
            GameApp.RechargeSystem.ShowBuyChipPanel();
        });
    }
}
