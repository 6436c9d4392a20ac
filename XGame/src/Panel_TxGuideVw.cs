/*
 * Caches the guide panel's widgets in Awake by child path: a content root, a back-operate widget,
 * and a chat background that holds a chat text and a tip text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_TxGuideVw : XUIController
{
	protected RectTransform ContentRoot;
	protected Widget_BackOperate Widget_BackOperate;
	protected Text ShowGirlChatText;
	protected Text ShowGirlTipText;
	protected RectTransform ShowGirlChatBG;
	protected override void Awake()
	{
		base.Awake();
		ContentRoot = transform.FindInChild("ContentRoot").GetComponent<RectTransform>();
		Widget_BackOperate = transform.FindInChild("Widget_BackOperate").GetComponent<Widget_BackOperate>();
		// Both texts are found under ShowGirlChatBG, so moving that node breaks three lookups.
		ShowGirlChatText = transform.FindInChild("ShowGirlChatBG/ShowGirlChatText").GetComponent<Text>();
		ShowGirlTipText = transform.FindInChild("ShowGirlChatBG/ShowGirlTipText").GetComponent<Text>();
		ShowGirlChatBG = transform.FindInChild("ShowGirlChatBG").GetComponent<RectTransform>();
	}
}
