/*
 * Looks up the sign-in panel's grid, the sign button with its label, and the ad button by fixed
 * paths under this transform in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_SignInVw : XUIController {

	protected GridLayoutGroup Grid;
	protected Button SignBtn;
	protected Text SignBtnText;
	protected Button AdBtn;

	protected override void Awake()
	{
		base.Awake();

		Grid = XTransform.FindInChild(transform, "Grid").GetComponent<GridLayoutGroup>();
		SignBtn = XTransform.FindInChild(transform, "SignBtn").GetComponent<Button>();
		SignBtnText = XTransform.FindInChild(transform, "SignBtn/SignBtnText").GetComponent<Text>();
		AdBtn = XTransform.FindInChild(transform, "AdBtn").GetComponent<Button>();
	}
}
