/*
 * Holds the view references for an activity panel, looked up by path under the panel in Awake so a
 * subclass can use them after base.Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Activity_AtfdVw : XUIController
{
	protected Button CloseBtn;
	protected Text Text1;
	protected Text Text2;
	protected Text LeftText;
	protected RectTransform TaskContent;
	protected RectTransform CityContent;
	protected Text TaskNumText;

	protected override void Awake()
	{
		base.Awake();
		CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
		Text1 = XTransform.FindInChild(transform, "Image/Image/Text1").GetComponent<Text>();
		// Text2 sits under Text1, so deactivating Text1's object also hides Text2.
		Text2 = XTransform.FindInChild(transform, "Image/Image/Text1/Text2").GetComponent<Text>();
		LeftText = XTransform.FindInChild(transform, "Bg/Image/LeftText").GetComponent<Text>();
		// TaskContent and CityContent are containers, kept as RectTransforms so a subclass can
		// walk their children.
		TaskContent = XTransform.FindInChild(transform, "Image/TaskContent").GetComponent<RectTransform>();
		CityContent = XTransform.FindInChild(transform, "Bg/CityContent").GetComponent<RectTransform>();
		TaskNumText = XTransform.FindInChild(transform, "Image/Image (1)/TaskNumText").GetComponent<Text>();
	}
}
