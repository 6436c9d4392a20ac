/*
 * Looks up the rewards window's content area, close button, tab toggle group, achievement hint
 * image and both tab badge widgets by fixed paths in Awake. The paths must match the prefab
 * hierarchy, and Panel_Rewards relies on them being set once base.Awake returns.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_RewardsVw : XUIController {

	protected RectTransform Content;
	protected Button CloseBtn;
	protected Image Hint;
	protected ToggleGroup ToggleGroup;
	protected Widget_Point_Red Widget_Point_Red;
	protected Widget_Point_Red Widget_Point_Red_SignIn;

	protected override void Awake()
	{
		base.Awake();

		Content = XTransform.FindInChild(transform, "Content").GetComponent<RectTransform>();
		CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
		Hint = XTransform.FindInChild(transform, "ToggleGroup/AchievementBtn/Hint").GetComponent<Image>();
		ToggleGroup = XTransform.FindInChild(transform, "ToggleGroup").GetComponent<ToggleGroup>();
		// The achievement tab badge shows AchievementTotalNum, and the sign-in tab badge shows
		// DailySignTotalNum.
		Widget_Point_Red = XTransform.FindInChild(transform, "ToggleGroup/AchievementBtn/Widget_Point_Red").GetComponent<Widget_Point_Red>();
		Widget_Point_Red_SignIn = XTransform.FindInChild(transform, "ToggleGroup/SignInBtn/Widget_Point_Red_SignIn").GetComponent<Widget_Point_Red>();
	}
}
