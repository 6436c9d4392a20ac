/*
 * Lets the user build a card from two dropdowns. Awake fills the suit dropdown with four suit
 * symbols, the second and third wrapped in red rich-text tags. It fills the number dropdown with
 * thirteen labels, 2 through 10 followed by J, Q, K and A. A change in either dropdown rebuilds
 * the card from both current values and redraws it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Widget_SinglePokerConverter : Widget_SinglePokerConverterVw {
    protected override void Awake() {
        base.Awake();
        SuitDropdown.onValueChanged.AddListener(onChangeSuit);
        List<Dropdown.OptionData> datas = new List<Dropdown.OptionData>();
        datas.Add(new Dropdown.OptionData(Poker.PokerSuitUnicodes[0]));
        datas.Add(new Dropdown.OptionData("<color=red>"+Poker.PokerSuitUnicodes[1]+"</color>"));
        datas.Add(new Dropdown.OptionData("<color=red>" + Poker.PokerSuitUnicodes[2] + "</color>"));
        datas.Add(new Dropdown.OptionData(Poker.PokerSuitUnicodes[3]));
        SuitDropdown.options = datas;

        NumberDropdown.onValueChanged.AddListener(onChangeNum);
        List<Dropdown.OptionData> numDatas = new List<Dropdown.OptionData>();
        for (int i = 2; i < 11; i++) {
            numDatas.Add(new Dropdown.OptionData(""+i));
        }
        numDatas.Add(new Dropdown.OptionData("J"));
        numDatas.Add(new Dropdown.OptionData("Q"));
        numDatas.Add(new Dropdown.OptionData("K"));
        numDatas.Add(new Dropdown.OptionData("A"));
        NumberDropdown.options = numDatas;
    }

    private void onChangeNum(int index) {
        // Dropdown indices become enum values by offset: suit index plus 1, number index plus 2.
        // Index 0 of the number dropdown, labelled 2, gives (PokerNum)2, and index 12, labelled A,
        // gives (PokerNum)14.
        Widget_PokerCard.Poker = TexasPoker.Parse((PokerSuit)SuitDropdown.value + 1, (PokerNum)NumberDropdown.value + 2);
        Widget_PokerCard.ShowPoker();
    }

    private void onChangeSuit(int index) {
        // Reads both dropdowns, not just the changed one, so the card always matches both
        // selections.
        Widget_PokerCard.Poker = TexasPoker.Parse((PokerSuit)SuitDropdown.value + 1, (PokerNum)NumberDropdown.value + 2);
        Widget_PokerCard.ShowPoker();
    }

    public Poker poker {
        get { return Widget_PokerCard.Poker; }
        set {
            Widget_PokerCard.Poker = value;
            Widget_PokerCard.ShowPoker();
        }
    }
}
