/*
 * Displays one achievement. SetData binds an AchievementInfoData and sets its icon; UpdateData
 * redraws the text, reward amount and claim button from it; the button sends a claim request to
 * RewardsSystem.
 */
using UnityEngine;

public class Widget_AchievementCell : Widget_AchievementCellVw
{
    public AchievementInfoData Data { get; private set; }
    private string infoTextString;

    protected override void Awake()
    {
        base.Awake();
        GetBtn.onClick.AddListener(ClickGetBtn);
        // The prefab's InfoText text is the format template, read before any UpdateData overwrites
        // it.
        infoTextString = InfoText.text;
    }

    public void SetData(AchievementInfoData data)
    {
        Data = data;
        TitleImg.sprite = RewardsSystem.GetAchievementIcon(data.config.AchieveId);
        UpdateData();
    }

    public void UpdateData()
    {
        InfoText.text = string.Format(infoTextString, XLocale.Format(Data.config.Description, new object[] { Data.MaxProgress }), Data.Progress, Data.MaxProgress);
        RewardData rewardData = CommonFunctions.ParseReward(Data.config.Rewards);
		RewardNum.text = TexasUtility.ToChipString(rewardData.Num, false);

		// Hidden once claimed (state 2); otherwise shown, and enabled only when claimable (state
		// 1).
		XTransform.ActiveGameobject(GetBtn, !Data.HasGotReward);
        if (!Data.HasGotReward)
        {
            XTransform.IsEnable(GetBtn, Data.CanGetReward);
        }
    }

    private void ClickGetBtn()
    {
        GameApp.RewardsSystem.C2GReqReceiveAchievementRewards(Data.config.AchieveId);
    }
}
