/*
 * Finds the gift cell's icon image and price text by child name once in Awake.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Widget_SingleGiftVw: XUIWidget
{
	protected Image  GiftIcon ;
	protected Text  GiftPrice ;



	protected override void Awake()
	{
		base.Awake();
GiftIcon = XTransform.FindInChild(transform, "GiftIcon").GetComponent<Image>();
GiftPrice = XTransform.FindInChild(transform, "GiftPrice").GetComponent<Text>();
	}
}
