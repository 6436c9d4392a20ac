/*
 * Holds the Sailing panel's view references, found by child path in Awake for
 * Panel_Activity_Sailing to fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Activity_SailingVw : XUIController
{
	protected Button CloseBtn;
	protected Text LeftTimeText;
	protected Text Text1;
	protected Text Text2;
	protected Text Text3;
	protected RectTransform BoxContent;
	protected RectTransform ArrowsContent;
	protected RectTransform TaskContent;
	protected Text TaskNumText;

	protected override void Awake()
	{
		base.Awake();
		CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
		// The path spells LetTimeText and must match the child's name in the prefab as written.
		LeftTimeText = XTransform.FindInChild(transform, "Bg/Image/LetTimeText").GetComponent<Text>();
		Text1 = XTransform.FindInChild(transform, "Image/Image/Text1").GetComponent<Text>();
		// Text2 and Text3 are children of Text1, so hiding Text1 hides both.
		Text2 = XTransform.FindInChild(transform, "Image/Image/Text1/Text2").GetComponent<Text>();
		Text3 = XTransform.FindInChild(transform, "Image/Image/Text1/Text3").GetComponent<Text>();
		BoxContent = XTransform.FindInChild(transform, "Bg/BoxContent").GetComponent<RectTransform>();
		ArrowsContent = XTransform.FindInChild(transform, "Bg/ArrowsContent").GetComponent<RectTransform>();
		TaskContent = XTransform.FindInChild(transform, "Image/TaskContent").GetComponent<RectTransform>();
		TaskNumText = XTransform.FindInChild(transform, "Image/Image (1)/TaskNumText").GetComponent<Text>();
	}
}
