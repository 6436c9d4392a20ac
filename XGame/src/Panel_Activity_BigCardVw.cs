/*
 * Holds the view references for the big-card activity panel: title timer, description, chip area
 * and rank list, all found by path in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Activity_BigCardVw : XUIController
{
	protected Button CloseBtn;
	protected RectTransform ChipContent;
	protected RectTransform Drag;
	protected Text LeftTimeText;
	protected RectTransform Content;
	protected Text DesText;
	protected LoopVerticalScrollRect ScrollView;

	protected override void Awake()
	{
		base.Awake();
		CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
		ChipContent = XTransform.FindInChild(transform, "Mask/Drag/Content/ChipContent").GetComponent<RectTransform>();
		Drag = XTransform.FindInChild(transform, "Mask/Drag").GetComponent<RectTransform>();
		LeftTimeText = XTransform.FindInChild(transform, "Title/LeftTimeText").GetComponent<Text>();
		Content = XTransform.FindInChild(transform, "Mask/Drag/Content").GetComponent<RectTransform>();
		DesText = XTransform.FindInChild(transform, "Mask/Drag/Content/DesText").GetComponent<Text>();
		// The child must carry a LoopVerticalScrollRect; if it has none, GetComponent returns
		// null.
		ScrollView = XTransform.FindInChild(transform, "Mask/Drag/Content/RankContent/ScrollView").GetComponent<LoopVerticalScrollRect>();
	}
}
