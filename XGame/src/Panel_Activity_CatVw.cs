/*
 * Holds the view references for an activity panel with a progress bar, several texts, a reward
 * amount and a timer, found by child path in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Activity_CatVw : XUIController
{
	protected Button CloseBtn;
	protected Image Program;
	protected Text ProgramText;
	protected Text Text1;
	protected Text Text2;
	protected Text Text3;
	protected Text RewardNum;
	protected Text LeftTimeText;
	protected Image StageBg;
	protected Text Text4;

	protected override void Awake()
	{
		base.Awake();
		CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
		Program = XTransform.FindInChild(transform, "Image/Background/Program").GetComponent<Image>();
		ProgramText = XTransform.FindInChild(transform, "Image/Background/ProgramText").GetComponent<Text>();
		Text1 = XTransform.FindInChild(transform, "Image/Image1/Text1").GetComponent<Text>();
		Text2 = XTransform.FindInChild(transform, "Image/Image2/Text2").GetComponent<Text>();
		// Text3 sits under Text2, so deactivating Text2 also hides Text3.
		Text3 = XTransform.FindInChild(transform, "Image/Image2/Text2/Text3").GetComponent<Text>();
		// Path segments such as "Image (2)" must match the prefab names exactly, spaces and
		// parentheses included.
		RewardNum = XTransform.FindInChild(transform, "StageBg/Image (2)/Text/RewardNum").GetComponent<Text>();
		LeftTimeText = XTransform.FindInChild(transform, "StageBg/Image/LeftTimeText").GetComponent<Text>();
		StageBg = XTransform.FindInChild(transform, "StageBg").GetComponent<Image>();
		Text4 = XTransform.FindInChild(transform, "Image/Image1/Text4").GetComponent<Text>();
	}
}
