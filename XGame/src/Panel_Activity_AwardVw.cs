/*
 * Holds the view references for an activity award panel, found by child path in Awake before a
 * subclass's own Awake code runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Activity_AwardVw : XUIController
{
	protected Button GetButton;
	protected RectTransform BG;
	protected Text ChipsNum;
	protected Text BuyChipsText;
	protected Text CompleteText;
	protected Text CatDesText;
	protected Text BuyChipsText1;
	protected Image CatDesImg;
	protected Image HeadBG;
	protected Image CompleteImg;

	protected override void Awake()
	{
		base.Awake();
		// Each path is relative to this panel, so renaming or moving a child in the prefab breaks
		// its lookup here.
		GetButton = XTransform.FindInChild(transform, "GetButton").GetComponent<Button>();
		BG = XTransform.FindInChild(transform, "BG").GetComponent<RectTransform>();
		ChipsNum = XTransform.FindInChild(transform, "BG/Guangtiao/ChipsNum").GetComponent<Text>();
		BuyChipsText = XTransform.FindInChild(transform, "BG/Guangtiao/BuyChipsText").GetComponent<Text>();
		// CompleteText is a child of CompleteImg, so hiding the image's object hides the text too.
		CompleteText = XTransform.FindInChild(transform, "BG/Guangtiao/CompleteImg/CompleteText").GetComponent<Text>();
		CatDesText = XTransform.FindInChild(transform, "BG/CatDesImg/CatDesText").GetComponent<Text>();
		BuyChipsText1 = XTransform.FindInChild(transform, "BG/Guangtiao/BuyChipsText1").GetComponent<Text>();
		CatDesImg = XTransform.FindInChild(transform, "BG/CatDesImg").GetComponent<Image>();
		HeadBG = XTransform.FindInChild(transform, "BG/HeadBG").GetComponent<Image>();
		CompleteImg = XTransform.FindInChild(transform, "BG/Guangtiao/CompleteImg").GetComponent<Image>();
	}
}
