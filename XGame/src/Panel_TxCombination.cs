/*
 * Highlights the player's hand rank in a list of hand rankings and shows the hand's cards. Awake
 * collects the Image children of MyCombination as card slots and hides it. ShowCards moves it over
 * the matching row and fills the slots.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Panel_TxCombination : Panel_TxCombinationVw {
    protected List<Image> mPokerCards;

    protected override void Awake() {
        base.Awake();
        mPokerCards = new List<Image>();
        for (int i = 0; i < MyCombination.childCount; i++) {
            Image card = MyCombination.GetChild(i).GetComponent<Image>();
            if (card != null) {
                mPokerCards.Add(card);
            }
        }
        XTransform.ActiveGameobject(MyCombination, false);
    }

    public void ShowCards(TXCardsCalculator calc) {
        if (calc == null || calc.Cards == null) {
            return;
        }
        // Rows are ordered from royal flush down, so a rank of ROYAL_FLUSH maps to row 0. The
        // matched row is hidden while the overlay takes its place.
        int index = (int)TextasPokerCombination.ROYAL_FLUSH - (int)calc.Rank;
        MyCombination.position = Combinations.GetChild(index).position;
        XTransform.ActiveGameobject(MyCombination, true);
        for (int i = 0; i < Combinations.childCount; i++) {
            XTransform.ActiveGameobject(Combinations.GetChild(i), i != index);
        }
        MyCombinationText.text = TexasPoker.GetCombinationName(calc.Rank);
        int j = 0;
        for (j = 0; j < calc.Cards.Length && j < mPokerCards.Count; j++) {
            XTransform.ActiveGameobject(mPokerCards[j], true);
            mPokerCards[j].sprite = GameApp.Gui.PokerNChipAtlas.GetSprite(Poker.GetSpriteName(calc.Cards[j], true));
        }
        // Slots beyond the number of cards are hidden.
        for (; j < mPokerCards.Count; j++) {
            XTransform.ActiveGameobject(mPokerCards[j], false);
        }
    }
}
