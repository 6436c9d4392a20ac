/*
 * Finds a chip icon image and the amount text nested under it by path in Awake, for subclasses to
 * use.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_TipsChipVw : XUIWidget
{

	protected Text ChipNum;
	protected Image ChipIcon;
	protected override void Awake()
	{
		base.Awake();
		ChipNum = XTransform.FindInChild(transform, "ChipIcon/ChipNum").GetComponent<Text>();
		ChipIcon = XTransform.FindInChild(transform, "ChipIcon").GetComponent<Image>();
	}
}
