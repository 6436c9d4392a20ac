/*
 * Finds a seat position's anchor children by name in Awake and stores them in protected fields for
 * subclasses: the gift, card start, chip, operation and card show state nodes plus the banker
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_TexasSeatPosVw : XUIWidget
{

	protected RectTransform GiftNode;
	protected RectTransform PokerStart;
	protected RectTransform ChipNode;
	protected RectTransform OperateNode;
	protected Image Banker;
    protected RectTransform PokerShowStateNode;
    /// <summary>
    /// The names must match direct or nested children of this transform; the fields stay null until
    /// this Awake has run.
    /// </summary>
    protected override void Awake()
	{
		base.Awake();
		GiftNode = XTransform.FindInChild(transform, "GiftNode").GetComponent<RectTransform>();
		PokerStart = XTransform.FindInChild(transform, "PokerStart").GetComponent<RectTransform>();
		ChipNode = XTransform.FindInChild(transform, "ChipNode").GetComponent<RectTransform>();
		OperateNode = XTransform.FindInChild(transform, "OperateNode").GetComponent<RectTransform>();
		Banker = XTransform.FindInChild(transform, "Banker").GetComponent<Image>();
        PokerShowStateNode = XTransform.FindInChild(transform, "PokerShowStateNode").GetComponent<RectTransform>();
	}
}
