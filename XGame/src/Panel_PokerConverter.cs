/*
 * Lets the user turn a row of up to eight card widgets into one number and back. Add and Minus
 * show or hide widgets in PokerLayout, reusing hidden ones before creating new ones. Poker2Long
 * packs the cards of the active widgets into PokerInput, and Long2Poker parses that text back into
 * cards and spreads them over the widgets. Every change to which widgets are shown ends by marking
 * the layout for rebuild so the row repositions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Panel_PokerConverter : Panel_PokerConverterVw
{
    public GameObject cWidget_SinglePokerConverter;
    /// <summary>
    /// Widgets in creation order, hidden ones included, so the list can hold more entries than are
    /// on screen.
    /// </summary>
    private List<Widget_SinglePokerConverter> converters = new List<Widget_SinglePokerConverter>();

    protected override void Awake()
    {
        base.Awake();
        Long2PokerBtn.onClick.AddListener(Long2Poker);
        Poker2LongBtn.onClick.AddListener(Poker2Long);
        AddButton.onClick.AddListener(AddConverter);
        MinusButton.onClick.AddListener(MinusConverter);
    }

    /// <summary>
    /// Hides the last active widget instead of destroying it, so AddConverter can reuse it later.
    /// </summary>
    private void MinusConverter()
    {
        if (converters.Count == 0)
            return;
        // Scans from the end so the most recently shown widget is the one hidden.
        for (int i = converters.Count - 1; i >= 0; i--)
        {
            if(converters[i].gameObject.activeInHierarchy)
            {
                XTransform.ActiveGameobject(converters[i],false);
                break;
            }
        }
        LayoutRebuilder.MarkLayoutForRebuild(PokerLayout);
    }

    private void AddConverter()
    {
        int i = 0;
        for (i = 0; i < converters.Count; i++)
        {
            if (!converters[i].gameObject.activeInHierarchy)
            {
                XTransform.ActiveGameobject(converters[i], true);
                break;
            }
        }
        // The loop ends with i equal to Count only when no hidden widget was found, and the cap of
        // eight matches the eight bytes a ulong holds in Poker2Long.
        if(i == converters.Count && converters.Count < 8)
        {
            var converter = XTransform.AddChild<Widget_SinglePokerConverter>(PokerLayout.gameObject,cWidget_SinglePokerConverter);
            converters.Add(converter);
        }
       
        LayoutRebuilder.MarkLayoutForRebuild(PokerLayout);
    }

    private void Poker2Long()
    {
        ulong code = 0;

        // Walks backwards and shifts left by 8 each time, so the first widget lands in the lowest
        // byte: codes 0x11 then 0x2D give 0x2D11, which is 11537. Hidden widgets add no byte, and
        // a shown widget with no card adds a zero byte.
        for (int i = converters.Count - 1; i >= 0; i--)
        {
            if(converters[i].gameObject.activeSelf)
            {
                if(converters[i].poker == null)
                { code = code << 8 | 0; }
                else
                { code = code << 8 | (byte)converters[i].poker.Code; }
            }
             
        }

        PokerInput.text = code.ToString();
    }

    private void Long2Poker()
    {
        long code;

        // If the text does not parse as a long, the widgets are left as they are.
        if (long.TryParse(PokerInput.text.Trim(), out code))
        {
            // Fills and shows the existing widgets first, then clears and hides any extras, then
            // creates widgets for any cards still left.
            var pokers = TexasPoker.ParsePoker(code);
            int i = 0;
            for (; i < converters.Count && i < pokers.Count; i++)
            {
                converters[i].poker = pokers[i];
                XTransform.ActiveGameobject(converters[i], true);
            }

            for (; i < converters.Count; i++)
            {
                converters[i].poker = null;
                XTransform.ActiveGameobject(converters[i], false);
            }

            // This runs only when the first loop ran out of widgets, so here i equals
            // converters.Count and the widgets are appended in order.
            for (; i < pokers.Count; i++)
            {
                var converter = XTransform.AddChild<Widget_SinglePokerConverter>(PokerLayout.gameObject, cWidget_SinglePokerConverter);
                converters.Add(converter);
                converter.poker = pokers[i];
            }

            LayoutRebuilder.MarkLayoutForRebuild(PokerLayout);
        }
    } 
}
