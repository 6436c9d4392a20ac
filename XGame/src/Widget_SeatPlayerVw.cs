/*
 * Caches, in Awake, every component a seat widget uses, each by a path under the widget root. Most
 * player details sit under PlayerNode: head icon, name, chips, level, mask, operation label, gift
 * button, timer bar and state label. Cards have three separate anchors, MyCardsNode,
 * OtherCardsNode and ShowdownCardsNode, each with two slot positions. Chat has its own ChatNode,
 * and a watch image, an effect and an added-chip text hang off the root.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_SeatPlayerVw : XUIWidget
{
    protected Image PlayerNode;

    protected Image HeadIcon;

    protected Text PlayerName;

    protected Text Chips;

    protected Text DebugText;

    protected Text LvText;

    protected Image Mask;

    protected Text OperateText;

    protected RectTransform MyCardsNode;

    protected Button GiftBtn;

    protected RectTransform ShowdownCardPos1;

    protected RectTransform ShowdownCardPos2;

    protected RectTransform ShowdownCardsNode;

    protected RectTransform MyCardPos1;

    protected RectTransform MyCardPos2;

    protected RectTransform OtherCardPos1;

    protected RectTransform OtherCardPos2;

    protected RectTransform OtherCardsNode;

    protected XTimerBar TimerBar;

    protected Image OperateBG;

    protected Text ChatText;

    protected Image Emoji;

    protected RectTransform ChatNode;

    protected Image ChatBg;

    protected Image GoldenWatch;

    protected Text PlayerStateText;

    protected RectTransform PlayerStateBg;

    protected Transform Effect_quanxia;

    protected Text AddChipText;

    protected override void Awake()
    {
        base.Awake();
        PlayerNode = XTransform.FindInChild(transform, "PlayerNode").GetComponent<Image>();
        HeadIcon = XTransform.FindInChild(transform, "PlayerNode/HeadIcon").GetComponent<Image>();
        PlayerName = XTransform.FindInChild(transform, "PlayerNode/PlayerName").GetComponent<Text>();
        Chips = XTransform.FindInChild(transform, "PlayerNode/Chips").GetComponent<Text>();
        DebugText = XTransform.FindInChild(transform, "PlayerNode/DebugText").GetComponent<Text>();
        // LvText is nested in LvBG, so the level label shares its background's visibility.
        LvText = XTransform.FindInChild(transform, "PlayerNode/LvBG/LvText").GetComponent<Text>();
        Mask = XTransform.FindInChild(transform, "PlayerNode/Mask").GetComponent<Image>();
        // OperateText lives inside OperateBG, which is also fetched on its own as a separate
        // field.
        OperateText = XTransform.FindInChild(transform, "PlayerNode/OperateBG/OperateText").GetComponent<Text>();
        MyCardsNode = XTransform.FindInChild(transform, "MyCardsNode").GetComponent<RectTransform>();
        GiftBtn = XTransform.FindInChild(transform, "PlayerNode/GiftBtn").GetComponent<Button>();
        // Each card group exposes two slot RectTransforms, Pos1 and Pos2, under its own parent,
        // and the parent is cached too so the whole group can be moved or hidden at once.
        ShowdownCardPos1 = XTransform.FindInChild(transform, "ShowdownCardsNode/ShowdownCardPos1").GetComponent<RectTransform>();
        ShowdownCardPos2 = XTransform.FindInChild(transform, "ShowdownCardsNode/ShowdownCardPos2").GetComponent<RectTransform>();
        ShowdownCardsNode = XTransform.FindInChild(transform, "ShowdownCardsNode").GetComponent<RectTransform>();
        MyCardPos1 = XTransform.FindInChild(transform, "MyCardsNode/MyCardPos1").GetComponent<RectTransform>();
        MyCardPos2 = XTransform.FindInChild(transform, "MyCardsNode/MyCardPos2").GetComponent<RectTransform>();
        OtherCardPos1 = XTransform.FindInChild(transform, "OtherCardsNode/OtherCardPos1").GetComponent<RectTransform>();
        OtherCardPos2 = XTransform.FindInChild(transform, "OtherCardsNode/OtherCardPos2").GetComponent<RectTransform>();
        OtherCardsNode = XTransform.FindInChild(transform, "OtherCardsNode").GetComponent<RectTransform>();
        // TimerBar is an XTimerBar component, not a built-in UI type, so the child at this path
        // must carry that component.
        TimerBar = XTransform.FindInChild(transform, "PlayerNode/TimerBar").GetComponent<XTimerBar>();
        OperateBG = XTransform.FindInChild(transform, "PlayerNode/OperateBG").GetComponent<Image>();
        // ChatText sits two levels down, inside ChatBg inside ChatNode, while Emoji is a direct
        // child of ChatNode beside ChatBg.
        ChatText = XTransform.FindInChild(transform, "ChatNode/ChatBg/ChatText").GetComponent<Text>();
        Emoji = XTransform.FindInChild(transform, "ChatNode/Emoji").GetComponent<Image>();
        ChatNode = XTransform.FindInChild(transform, "ChatNode").GetComponent<RectTransform>();
        ChatBg = XTransform.FindInChild(transform, "ChatNode/ChatBg").GetComponent<Image>();
        GoldenWatch = XTransform.FindInChild(transform, "GoldenWatch").GetComponent<Image>();
        // The state text and its background RectTransform are cached separately; the text is
        // inside the background.
        PlayerStateText = XTransform.FindInChild(transform, "PlayerNode/PlayerStateBg/PlayerStateText").GetComponent<Text>();
        PlayerStateBg = XTransform.FindInChild(transform, "PlayerNode/PlayerStateBg").GetComponent<RectTransform>();
        // Effect_quanxia is read as a plain Transform, so only its object is kept, not any
        // particular component on it.
        Effect_quanxia = XTransform.FindInChild(transform, "Effect_quanxia").GetComponent<Transform>();
        AddChipText = XTransform.FindInChild(transform, "AddChipText").GetComponent<Text>();
    }
}
