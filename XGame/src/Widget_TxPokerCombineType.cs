/*
 * Labels a poker hand combination by name, then picks its background sprite and text color by
 * whether the type orders after FLUSH. Awake caches the child text and this object's image, so it
 * must run before ShowCombineType.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_TxPokerCombineType : XUIWidget
{
    protected Text CombineText;

    protected Image CombineBG;

    protected override void Awake()
    {
        base.Awake();

        this.CombineText = XTransform.FindInChild(this.transform, "CombineText").GetComponent<Text>();

        this.CombineBG = this.transform.GetComponent<Image>();
    }

    public void ShowCombineType(TextasPokerCombination type)
    {
        this.CombineText.text = TexasPoker.GetCombinationName(type);
        // FLUSH itself takes the lower branch.
        this.CombineBG.sprite = type > TextasPokerCombination.FLUSH
            ? GameApp.Gui.CommonAtlas.GetSprite("bottom_17_2")
            : GameApp.Gui.CommonAtlas.GetSprite("bottom_17_1");
        this.CombineText.color = (type > TextasPokerCombination.FLUSH
            ? Color.yellow
            : Color.black);
    }
}
