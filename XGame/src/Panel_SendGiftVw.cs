/*
 * Finds the gift panel's send buttons, gift list and type tabs by child name once in Awake, before
 * Panel_SendGift attaches its listeners.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Panel_SendGiftVw: XUIController
{
	protected Button  Send ;
	protected Button  SendAll ;
	protected LoopVerticalScrollRect  GiftContent ;
	protected XToggleGroup ToggleGroup ;



	protected override void Awake()
	{
		base.Awake();
Send = XTransform.FindInChild(transform, "Send").GetComponent<Button>();
SendAll = XTransform.FindInChild(transform, "SendAll").GetComponent<Button>();
GiftContent = XTransform.FindInChild(transform, "GiftContent").GetComponent<LoopVerticalScrollRect>();
ToggleGroup = XTransform.FindInChild(transform, "ToggleGroup").GetComponent<XToggleGroup>();
	}
}
