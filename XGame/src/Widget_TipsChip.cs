/*
 * Shows a chip gain as a plus-signed amount beside a matching icon, resizing itself on each set.
 */
using UnityEngine;

public class Widget_TipsChip : Widget_TipsChipVw
{
    private long chip;

    public Widget_TipsChip()
    {
    }

    public long Chip
    {
        get { return this.chip; }
        set
        {
            this.chip = value;
            this.ChipNum.text = "+" + TexasUtility.ToChipString(value,true);
            this.ChipIcon.sprite = TexasUtility.GetChipIconByNum(value,true);
            Vector2 sizeDelta = this.rectTransform.sizeDelta;
            // Width becomes text plus icon preferred widths, so it follows each new amount, while
            // height is kept.
            sizeDelta.x = ChipNum.preferredWidth + ChipIcon.preferredWidth;
            this.rectTransform.sizeDelta = sizeDelta;
        }
    }
}
