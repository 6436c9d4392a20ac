using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds the tournament win panel with the player's head icon, placing, reward and champion
/// background.
/// </summary>
public class Panel_WinMatchVw : XUIController
{
    protected Image HeadIcon;

    protected Text NoText;

    protected Text RewardText;

    protected Text WinText;

    protected Button OKButton;

    protected RectTransform ChampionBG;

    protected RectTransform ContentBG;

    protected Image RewardGoodsIcon;

    protected Text RewardGoodsNum;

    protected override void Awake()
    {
        base.Awake();
        HeadIcon = ((Component)XTransform.FindInChild(((Component)this).transform, "ContentBG/HeadBG/HeadIcon")).GetComponent<Image>();
        NoText = ((Component)XTransform.FindInChild(((Component)this).transform, "ContentBG/No/NoText")).GetComponent<Text>();
        RewardText = ((Component)XTransform.FindInChild(((Component)this).transform, "ContentBG/Reward/RewardText")).GetComponent<Text>();
        WinText = ((Component)XTransform.FindInChild(((Component)this).transform, "ContentBG/WinText")).GetComponent<Text>();
        OKButton = ((Component)XTransform.FindInChild(((Component)this).transform, "OKButton")).GetComponent<Button>();
        ChampionBG = ((Component)XTransform.FindInChild(((Component)this).transform, "ChampionBG")).GetComponent<RectTransform>();
        ContentBG = ((Component)XTransform.FindInChild(((Component)this).transform, "ContentBG")).GetComponent<RectTransform>();
        RewardGoodsIcon = ((Component)XTransform.FindInChild(((Component)this).transform, "ContentBG/Reward/RewardGoodsIcon")).GetComponent<Image>();
        // RewardGoodsNum is nested inside RewardGoodsIcon, so hiding the icon hides the count too.
        RewardGoodsNum = ((Component)XTransform.FindInChild(((Component)this).transform, "ContentBG/Reward/RewardGoodsIcon/RewardGoodsNum")).GetComponent<Text>();
    }
}
