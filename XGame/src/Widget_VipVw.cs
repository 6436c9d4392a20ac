/*
 * View base for the VIP privilege row, adding nothing to XUIWidget's Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_VipVw : XUIWidget
{
    protected override void Awake()
    {
        base.Awake();
    }
}
