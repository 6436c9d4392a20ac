/*
 * Caches, in Awake, the layout roots and backgrounds of the table panel. Layout anchors are
 * grouped by screen region, and the table art comes in two parallel sets, DushBG and NormalBG.
 * Each set holds its own table image and a pair of chair nodes for five and nine seats. A speech
 * bubble, its text and a tips button live only under the NormalBG set. Each lookup starts at the
 * panel root, so children can be resolved before their parents.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_TexasTableVw : XUIController
{
    protected RectTransform MiddleCenterLayout;

    protected RectTransform LowerCenterLayout;

    protected RectTransform UpperLeftLayout;

    protected RawImage DushTableBG;

    protected RawImage DushBG;

    protected RawImage NormalTableBG;

    protected RawImage NormalBG;

    protected RectTransform UpperRightLayout;

    protected RectTransform LowerLeftLayout;

    protected RectTransform SetPosNode;

    protected RectTransform BoardLayout;

    protected RectTransform LowerRightLayout;

    protected RectTransform DushChair5Node;

    protected RectTransform DushChair9Node;

    protected RectTransform NormalChair9Node;

    protected RectTransform NormalChair5Node;

    protected Transform Effect_Win;

    protected Text ShowGirlTalk;

    protected Button TipsButton;

    protected Image ShowGirlTalkBG;

    protected override void Awake()
    {
        base.Awake();
        // The hierarchy name is "MiddelCenterLayout"; the field spells it differently, and the
        // SetPosNode and BoardLayout paths use the hierarchy spelling.
        MiddleCenterLayout = XTransform.FindInChild(transform, "MiddelCenterLayout").GetComponent<RectTransform>();
        LowerCenterLayout = XTransform.FindInChild(transform, "LowerCenterLayout").GetComponent<RectTransform>();
        UpperLeftLayout = XTransform.FindInChild(transform, "UpperLeftLayout").GetComponent<RectTransform>();
        DushTableBG = XTransform.FindInChild(transform, "DushBG/DushTableBG").GetComponent<RawImage>();
        DushBG = XTransform.FindInChild(transform, "DushBG").GetComponent<RawImage>();
        NormalTableBG = XTransform.FindInChild(transform, "NormalBG/NormalTableBG").GetComponent<RawImage>();
        NormalBG = XTransform.FindInChild(transform, "NormalBG").GetComponent<RawImage>();
        UpperRightLayout = XTransform.FindInChild(transform, "UpperRightLayout").GetComponent<RectTransform>();
        LowerLeftLayout = XTransform.FindInChild(transform, "LowerLeftLayout").GetComponent<RectTransform>();
        SetPosNode = XTransform.FindInChild(transform, "MiddelCenterLayout/SetPosNode").GetComponent<RectTransform>();
        BoardLayout = XTransform.FindInChild(transform, "MiddelCenterLayout/BoardLayout").GetComponent<RectTransform>();
        LowerRightLayout = XTransform.FindInChild(transform, "LowerRightLayout").GetComponent<RectTransform>();
        // Chair anchors are kept as separate nodes for each background set and seat count, so the
        // Dush and Normal variants each have their own seat positions.
        DushChair5Node = XTransform.FindInChild(transform, "DushBG/DushChair5Node").GetComponent<RectTransform>();
        DushChair9Node = XTransform.FindInChild(transform, "DushBG/DushChair9Node").GetComponent<RectTransform>();
        NormalChair9Node = XTransform.FindInChild(transform, "NormalBG/NormalChair9Node").GetComponent<RectTransform>();
        NormalChair5Node = XTransform.FindInChild(transform, "NormalBG/NormalChair5Node").GetComponent<RectTransform>();
        Effect_Win = XTransform.FindInChild(transform, "Effect_Win").GetComponent<Transform>();
        // These three share the ShowGrid subtree under NormalTableBG, whose hierarchy names read
        // "ShowGirdTalk"; the bubble text is nested inside its background image.
        ShowGirlTalk = XTransform.FindInChild(transform, "NormalBG/NormalTableBG/ShowGrid/ShowGirdTalkBG/ShowGirdTalk").GetComponent<Text>();
        TipsButton = XTransform.FindInChild(transform, "NormalBG/NormalTableBG/ShowGrid/TipsButton").GetComponent<Button>();
        ShowGirlTalkBG = XTransform.FindInChild(transform, "NormalBG/NormalTableBG/ShowGrid/ShowGirdTalkBG").GetComponent<Image>();
    }
}
