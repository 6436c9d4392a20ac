/*
 * Binds the championship tab's watch images, countdown text, bracelet count and toggle, gold text,
 * tip and join button by child path in Awake, for the subclass to fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_PlayerInfo_ChampionshipsVw : XUIController
{
    protected Image GrayWatch;
    protected Image GoldWatch;
    protected Text LeftTimeText;
    protected Text BraceletTimes;
    protected Toggle ShowBraceletToggle;
    protected Text GoldText;
    protected RectTransform TipsText;
    protected Button JoinButton;

    protected override void Awake()
    {
        base.Awake();
        GrayWatch = XTransform.FindInChild(transform, "Image/GrayWatch").GetComponent<Image>();
        GoldWatch = XTransform.FindInChild(transform, "Image/GoldWatch").GetComponent<Image>();
        LeftTimeText = XTransform.FindInChild(transform, "Image/LeftTimeText").GetComponent<Text>();
        BraceletTimes = XTransform.FindInChild(transform, "BraceletTimes").GetComponent<Text>();
        ShowBraceletToggle = XTransform.FindInChild(transform, "BraceletTimes/ShowBraceletToggle").GetComponent<Toggle>();
        GoldText = XTransform.FindInChild(transform, "GoldText").GetComponent<Text>();
        TipsText = XTransform.FindInChild(transform, "TipsText").GetComponent<RectTransform>();
        // The path has a trailing space, so the child must be named with it for the lookup to
        // match.
        JoinButton = XTransform.FindInChild(transform, "JoinButton ").GetComponent<Button>();
    }
}
