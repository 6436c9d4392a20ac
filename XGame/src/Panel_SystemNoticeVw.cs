/*
 * Finds the notice panel's child controls by path once in Awake and stores them in protected
 * fields that Panel_SystemNotice drives. That subclass calls this Awake before anything else, so
 * the dialog, button, float, banner and scroll fields are all set before it hides them and wires
 * the buttons.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Panel_SystemNoticeVw : XUIController
{
	protected Text PanelNoticeText;

	protected RectTransform Panel;

	protected Button OkButton;

	protected Text OkText;

	protected Button CancelButton;

	protected Text CancelText;

	// 飘字信息。
	protected Text FloatNoticeText;

	protected RectTransform TopTipsBG;

	protected Text TopTips;

	// 横向滚动信息。
	protected Text ScrollNoticeText;

	// 初始化控件。
	protected override void Awake()
	{
		base.Awake();

		// Paths are relative to this panel's transform and name the hierarchy as written,
		// including the space after CancelButton.
		PanelNoticeText = XTransform.FindInChild(transform, "Panel/BG/PanelNoticeText").GetComponent<Text>();
		Panel = XTransform.FindInChild(transform, "Panel").GetComponent<RectTransform>();
		OkButton = XTransform.FindInChild(transform, "Panel/OkButton").GetComponent<Button>();
		OkText = XTransform.FindInChild(transform, "Panel/OkButton/OkText").GetComponent<Text>();
		CancelButton = XTransform.FindInChild(transform, "Panel/CancelButton ").GetComponent<Button>();
		CancelText = XTransform.FindInChild(transform, "Panel/CancelButton /CancelText").GetComponent<Text>();
		FloatNoticeText = XTransform.FindInChild(transform, "FloatNoticeText").GetComponent<Text>();
		TopTipsBG = XTransform.FindInChild(transform, "TopTipsBG").GetComponent<RectTransform>();
		TopTips = XTransform.FindInChild(transform, "TopTipsBG/TopTips").GetComponent<Text>();
		ScrollNoticeText = XTransform.FindInChild(transform, "ScrollNoticeText").GetComponent<Text>();
	}


}
