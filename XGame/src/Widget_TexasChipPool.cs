/*
 * Keeps one chip widget per prize pot. The list grows on demand and never shrinks. ShowPrizePool
 * shows a chip for each positive amount and hides chips for zero or negative amounts and for
 * unused slots. When there are more pots than chips, it clones new chips from the template. Every
 * chip is hidden when TxOneRoundGameEnd fires, and the pool hears that event only while it is
 * enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Widget_TexasChipPool : XUIWidget
{
    public GameObject cWidget_TexasChip;

    private RectTransform chipRoot;

    private List<Widget_TexasChip> m_chipList = new List<Widget_TexasChip>();

    public Widget_TexasChip this[int index]
    {
        get
        {
            // An index past the end returns null, but a negative index is not checked and throws.
            if (index >= m_chipList.Count)
                return null;
            return m_chipList[index];
        }
    }

    protected override void Awake()
    {
        base.Awake();
        chipRoot = transform as RectTransform;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        EventCenterSystem.AddEventListener("TxOneRoundGameEnd", OneRoundGameEnd);
    }

    private void OneRoundGameEnd(object obj)
    {
        for (int i = 0; i < m_chipList.Count; i++)
        {
            XTransform.ActiveGameobject(m_chipList[i], false);
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        EventCenterSystem.RemoveEventListener("TxOneRoundGameEnd", OneRoundGameEnd);
    }

    public void ShowPrizePool(IList<long> prize)
    {
        int index = 0;
        // The three loops share index. With 2 chips and prizes [100, 0, 50], chip 0 shows 100 and
        // chip 1 is hidden, the second loop is skipped, and the third creates chip 2 with 50. With
        // 3 chips and one prize, the second loop hides chips 1 and 2.
        for (; index < prize.Count && index < m_chipList.Count; ++index)
        {
            if (prize[index] > 0)
            {
                XTransform.ActiveGameobject(m_chipList[index], true);
                m_chipList[index].Chip = prize[index];
            }
            else
            {
                XTransform.ActiveGameobject(m_chipList[index], false);
            }
        }
        for (; index < m_chipList.Count; ++index)
        {
            XTransform.ActiveGameobject(m_chipList[index], false);
        }

        for (; index < prize.Count; ++index)
        {
            m_chipList.Add(XTransform.AddChild(chipRoot.gameObject, cWidget_TexasChip).GetComponent<Widget_TexasChip>());
            // Unlike the first loop, a positive amount here does not call ActiveGameobject(true);
            // the new chip keeps the state it was cloned with.
            if (prize[index] > 0)
            {
                m_chipList[index].Chip = prize[index];
            }
            else
            {
                XTransform.ActiveGameobject(m_chipList[index], false);
            }
        }
        // Asks the layout to be rebuilt so the chips are repositioned after the count or
        // visibility changes.
        LayoutRebuilder.MarkLayoutForRebuild(chipRoot);
    }
}
