/*
 * Caches the examination panel's widgets in Awake by child path under BG: the OK button and its
 * label, a toggle group and the question text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_TxExaminationsVw : XUIController
{
	protected Button OkBtn;
	protected Text BtnText;
	protected XToggleGroup ToggleGroup;
	protected Text QuestionText;
	protected override void Awake()
	{
		base.Awake();
		OkBtn = transform.FindInChild("BG/OkBtn").GetComponent<Button>();
		BtnText = transform.FindInChild("BG/OkBtn/BtnText").GetComponent<Text>();
		ToggleGroup = transform.FindInChild("BG/ToggleGroup").GetComponent<XToggleGroup>();
		QuestionText = transform.FindInChild("BG/QuestionText").GetComponent<Text>();
	}
}
