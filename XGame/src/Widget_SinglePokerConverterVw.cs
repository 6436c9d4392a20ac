/*
 * Base view for the card picker. Awake finds the SuitDropdown, NumberDropdown and Widget_PokerCard
 * children by name, and subclass code uses them only after base.Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_SinglePokerConverterVw : XUIWidget {
    protected Dropdown SuitDropdown;
    protected Dropdown NumberDropdown;
    protected Widget_PokerCard Widget_PokerCard;

    protected override void Awake() {
        base.Awake();
        SuitDropdown = XTransform.FindInChild(transform, "SuitDropdown").GetComponent<Dropdown>();
        NumberDropdown = XTransform.FindInChild(transform, "NumberDropdown").GetComponent<Dropdown>();
        Widget_PokerCard = XTransform.FindInChild(transform, "Widget_PokerCard").GetComponent<Widget_PokerCard>();
    }
}
