/*
 * Looks up the achievement panel's two scroll views and their content layouts by path under this
 * transform in Awake. Panel_Achievement calls base.Awake first, so these are set before it uses
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_AchievementVw : XUIController {

	protected ScrollRect LeftScrollView;
	protected VerticalLayoutGroup LeftContent;
	protected ScrollRect RightScrollView;
	protected VerticalLayoutGroup RightContent;

	protected override void Awake()
	{
		base.Awake();

		LeftScrollView = XTransform.FindInChild(transform, "Left/LeftScrollView").GetComponent<ScrollRect>();
		LeftContent = XTransform.FindInChild(transform, "Left/LeftScrollView/Viewport/LeftContent").GetComponent<VerticalLayoutGroup>();
		RightScrollView = XTransform.FindInChild(transform, "Right/RightScrollView").GetComponent<ScrollRect>();
		RightContent = XTransform.FindInChild(transform, "Right/RightScrollView/Viewport/RightContent").GetComponent<VerticalLayoutGroup>();
	}
}
