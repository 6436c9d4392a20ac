/*
 * Shows one city's state on an activity panel. SetData writes the percent, shows the fight marker
 * only while Underway, and shows the coloured city when Finished or the gray city when NotStart or
 * Underway; any other state shows neither.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_Activity_Atfd_City : MonoBehaviour
{
	private Text percentText;
	private Image fightImg;
	private Image city;
	private Image grayCity;

	private void Awake()
	{
		percentText = XTransform.FindInChild(this, "Image/PercentText").GetComponent<Text>();
		fightImg = XTransform.FindInChild(this, "FightImg").GetComponent<Image>();
		city = GetComponent<Image>();
		grayCity = XTransform.FindInChild(this, "GrayCity").GetComponent<Image>();
	}

	public void SetData(ActivityVo.EStageState state, float percent)
	{
		XUIUtility.Format(percentText, percent);
		XTransform.ActiveGameobject(fightImg, state == ActivityVo.EStageState.Underway);
		city.enabled = state == ActivityVo.EStageState.Finished;
		grayCity.enabled = state == ActivityVo.EStageState.NotStart || state == ActivityVo.EStageState.Underway;
	}
}
