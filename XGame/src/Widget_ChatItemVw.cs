/*
 * Finds the chat item's text, emoji image and divider line by child name once in Awake, before
 * Widget_ChatItem uses them.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Widget_ChatItemVw: XUIWidget
{
	protected Text  ChatText ;
	protected Image	Emoji;
	protected Image	Line;



	protected override void Awake()
	{
		base.Awake();
ChatText = XTransform.FindInChild(transform, "ChatText").GetComponent<Text>();
Emoji = XTransform.FindInChild(transform, "Emoji").GetComponent<Image>();
Line = XTransform.FindInChild(transform, "Line").GetComponent<Image>();
	}
}
