/*
 * Binds the reward notice's content root, amount text and icon from child paths in Awake; each
 * path must match the prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_ActivityAward_NoticeVw : XUIController
{
	protected RectTransform Content;
	protected Text NumText;
	protected Image Icon;

	protected override void Awake()
	{
		base.Awake();
		Content = XTransform.FindInChild(transform, "Content").GetComponent<RectTransform>();
		NumText = XTransform.FindInChild(transform, "Content/NumText").GetComponent<Text>();
		Icon = XTransform.FindInChild(transform, "Content/Icon").GetComponent<Image>();
	}
}
