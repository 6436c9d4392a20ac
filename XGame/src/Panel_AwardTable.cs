/*
 * Fills each award label from D_Blaster_Award when the panel wakes, pairing list index i with
 * award id i + 2, and wires the close button.
 */
using System.Collections.Generic;
using UnityEngine.UI;

public class Panel_AwardTable : Panel_AwardTableVw
{
	public List<Text> AwardTextList;

	protected override void Awake()
	{
		base.Awake();
		CloseBtn.onClick.AddListener(Close);
		for (int i = 0; i < AwardTextList.Count; i++)
		{
			int awardId = i + 2;
			D_Blaster_Award award = D_Blaster_Award.Find(awardId);
			Text txt = AwardTextList[i];
			txt.text = award.Award.ToString("N0");
		}
	}
}
