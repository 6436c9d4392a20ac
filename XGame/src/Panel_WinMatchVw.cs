/*
 * Caches, in Awake, the parts of a win panel: a champion background, an OK button, and a ContentBG
 * block holding a head icon, a number text, a win text and a reward area. Each field is fetched
 * from a path under the panel root after the base Awake.
 */
using UnityEngine;
using UnityEngine.UI;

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
        HeadIcon = XTransform.FindInChild(transform, "ContentBG/HeadBG/HeadIcon").GetComponent<Image>();
        NoText = XTransform.FindInChild(transform, "ContentBG/No/NoText").GetComponent<Text>();
        RewardText = XTransform.FindInChild(transform, "ContentBG/Reward/RewardText").GetComponent<Text>();
        WinText = XTransform.FindInChild(transform, "ContentBG/WinText").GetComponent<Text>();
        OKButton = XTransform.FindInChild(transform, "OKButton").GetComponent<Button>();
        ChampionBG = XTransform.FindInChild(transform, "ChampionBG").GetComponent<RectTransform>();
        ContentBG = XTransform.FindInChild(transform, "ContentBG").GetComponent<RectTransform>();
        RewardGoodsIcon = XTransform.FindInChild(transform, "ContentBG/Reward/RewardGoodsIcon").GetComponent<Image>();
        // RewardGoodsNum is nested inside RewardGoodsIcon, so the count text follows the icon's
        // position and visibility.
        RewardGoodsNum = XTransform.FindInChild(transform, "ContentBG/Reward/RewardGoodsIcon/RewardGoodsNum").GetComponent<Text>();
    }
}
