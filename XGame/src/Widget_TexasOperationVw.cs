/*
 * Looks up the betting control parts once in Awake and keeps them in protected fields for
 * subclasses. BtnsBG holds seven action buttons of type Widget_TexasOperateBtn. RiseBG holds the
 * raise amount text, the slider, the all-in text and four preset buttons under BtnsLayout. AFKBG
 * holds a return button and a remaining-time text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_TexasOperationVw : XUIWidget
{

	protected Widget_TexasOperateBtn FoldBtn;
	protected Widget_TexasOperateBtn FoldCheckBtn;
	protected Widget_TexasOperateBtn CheckBtn;
	protected Widget_TexasOperateBtn CallBtn;
	protected Widget_TexasOperateBtn CallAnyBtn;
	protected Widget_TexasOperateBtn RaiseBtn;
	protected Widget_TexasOperateBtn AllInBtn;

	protected Text RiseNum;
	protected Slider RiseSlider;
	protected Button SAllInBtn;
	protected Button SPotsBtn;
	protected Button SThreeQuartersBtn;
	protected Button SHalfBtn;
	protected Image RiseBG;
	protected Button ReturnBtn;
	protected Text RemainTimeText;
	protected RectTransform AFKBG;
	protected RectTransform BtnsBG;
    protected Text AllInText;

	/// <summary>
	/// Subclasses must call base.Awake before using any of these fields, since they are filled only
	/// here.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		// Every path is relative to this transform and must match the prefab's child names and
		// nesting exactly.
		FoldBtn = XTransform.FindInChild(transform, "BtnsBG/FoldBtn").GetComponent<Widget_TexasOperateBtn>();
		FoldCheckBtn = XTransform.FindInChild(transform, "BtnsBG/FoldCheckBtn").GetComponent<Widget_TexasOperateBtn>();
		CheckBtn = XTransform.FindInChild(transform, "BtnsBG/CheckBtn").GetComponent<Widget_TexasOperateBtn>();
		CallBtn = XTransform.FindInChild(transform, "BtnsBG/CallBtn").GetComponent<Widget_TexasOperateBtn>();
		CallAnyBtn = XTransform.FindInChild(transform, "BtnsBG/CallAnyBtn").GetComponent<Widget_TexasOperateBtn>();
		RaiseBtn = XTransform.FindInChild(transform, "BtnsBG/RaiseBtn").GetComponent<Widget_TexasOperateBtn>();
		AllInBtn = XTransform.FindInChild(transform,"BtnsBG/AllInBtn").GetComponent<Widget_TexasOperateBtn>();
		RiseNum = XTransform.FindInChild(transform, "RiseBG/RiseNum").GetComponent<Text>();
		RiseSlider = XTransform.FindInChild(transform, "RiseBG/RiseSlider").GetComponent<Slider>();
		// The four preset buttons are plain Buttons, not Widget_TexasOperateBtn, so they have no
		// pre-setting state.
		SAllInBtn = XTransform.FindInChild(transform, "RiseBG/BtnsLayout/SAllInBtn").GetComponent<Button>();
		SPotsBtn = XTransform.FindInChild(transform, "RiseBG/BtnsLayout/SPotsBtn").GetComponent<Button>();
		SThreeQuartersBtn = XTransform.FindInChild(transform, "RiseBG/BtnsLayout/SThreeQuartersBtn").GetComponent<Button>();
		SHalfBtn = XTransform.FindInChild(transform, "RiseBG/BtnsLayout/SHalfBtn").GetComponent<Button>();
		// RiseBG is taken as an Image, while AFKBG and BtnsBG are kept as RectTransforms.
		RiseBG = XTransform.FindInChild(transform, "RiseBG").GetComponent<Image>();
		ReturnBtn = XTransform.FindInChild(transform, "AFKBG/ReturnBtn").GetComponent<Button>();
		RemainTimeText = XTransform.FindInChild(transform, "AFKBG/RemainTimeText").GetComponent<Text>();
		AFKBG = XTransform.FindInChild(transform, "AFKBG").GetComponent<RectTransform>();
		BtnsBG = XTransform.FindInChild(transform, "BtnsBG").GetComponent<RectTransform>();
        AllInText = XTransform.FindInChild(transform, "RiseBG/AllInText").GetComponent<Text>();

	}
}
