/*
 * Looks up the cell's info text, icon, reward amount text, claim button and title image by fixed
 * paths under this transform in Awake; the paths must match the cell prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_AchievementCellVw : XUIWidget {

	protected Text InfoText;
	protected Image Icon;
	protected Text RewardNum;
	protected Button GetBtn;
	protected Image TitleImg;

	protected override void Awake()
	{
		base.Awake();

		InfoText = XTransform.FindInChild(transform, "InfoText").GetComponent<Text>();
		Icon = XTransform.FindInChild(transform, "InfoText/Icon").GetComponent<Image>();
		RewardNum = XTransform.FindInChild(transform, "InfoText/Icon/RewardNum").GetComponent<Text>();
		GetBtn = XTransform.FindInChild(transform, "GetBtn").GetComponent<Button>();
		TitleImg = XTransform.FindInChild(transform, "Background/TitleImg").GetComponent<Image>();
	}
}
