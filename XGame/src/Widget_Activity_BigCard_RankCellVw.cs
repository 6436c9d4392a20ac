/*
 * Holds one rank row's view references, found by child path in Awake before the row's own handlers
 * are attached.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_Activity_BigCard_RankCellVw : XUIWidget
{
	protected Image HeadIcon;
	protected Text PlayerNameText;
	protected Text TimeText;
	protected Text PokerTypeText;
	protected Text ChipsNumText;
	protected Text LevelText;
	protected Button PraiseBtn;

	protected override void Awake()
	{
		base.Awake();
		// HeadIcon, the name, the time and the level sit under HeadBg, so hiding HeadBg hides them
		// all.
		HeadIcon = XTransform.FindInChild(transform, "HeadBg/HeadIcon").GetComponent<Image>();
		PlayerNameText = XTransform.FindInChild(transform, "HeadBg/PlayerNameText").GetComponent<Text>();
		TimeText = XTransform.FindInChild(transform, "HeadBg/TimeText").GetComponent<Text>();
		PokerTypeText = XTransform.FindInChild(transform, "PokerTypeText").GetComponent<Text>();
		ChipsNumText = XTransform.FindInChild(transform, "ChipsIcon/ChipsNumText").GetComponent<Text>();
		LevelText = XTransform.FindInChild(transform, "HeadBg/LevelText").GetComponent<Text>();
		PraiseBtn = XTransform.FindInChild(transform, "PraiseBtn").GetComponent<Button>();
	}
}
