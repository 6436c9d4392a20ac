using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds the main table view; it holds two parallel backgrounds, Dush and Normal, each with its own
/// 5- and 9-seat chair nodes.
/// </summary>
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
        MiddleCenterLayout = ((Component)XTransform.FindInChild(((Component)this).transform, "MiddelCenterLayout")).GetComponent<RectTransform>();
        LowerCenterLayout = ((Component)XTransform.FindInChild(((Component)this).transform, "LowerCenterLayout")).GetComponent<RectTransform>();
        UpperLeftLayout = ((Component)XTransform.FindInChild(((Component)this).transform, "UpperLeftLayout")).GetComponent<RectTransform>();
        // The Dush table image is a child of DushBG, so hiding DushBG also hides it and its chair
        // nodes.
        DushTableBG = ((Component)XTransform.FindInChild(((Component)this).transform, "DushBG/DushTableBG")).GetComponent<RawImage>();
        DushBG = ((Component)XTransform.FindInChild(((Component)this).transform, "DushBG")).GetComponent<RawImage>();
        NormalTableBG = ((Component)XTransform.FindInChild(((Component)this).transform, "NormalBG/NormalTableBG")).GetComponent<RawImage>();
        NormalBG = ((Component)XTransform.FindInChild(((Component)this).transform, "NormalBG")).GetComponent<RawImage>();
        UpperRightLayout = ((Component)XTransform.FindInChild(((Component)this).transform, "UpperRightLayout")).GetComponent<RectTransform>();
        LowerLeftLayout = ((Component)XTransform.FindInChild(((Component)this).transform, "LowerLeftLayout")).GetComponent<RectTransform>();
        // SetPosNode and BoardLayout are children of MiddelCenterLayout; the spelling "Middel"
        // must stay as in the hierarchy.
        SetPosNode = ((Component)XTransform.FindInChild(((Component)this).transform, "MiddelCenterLayout/SetPosNode")).GetComponent<RectTransform>();
        BoardLayout = ((Component)XTransform.FindInChild(((Component)this).transform, "MiddelCenterLayout/BoardLayout")).GetComponent<RectTransform>();
        LowerRightLayout = ((Component)XTransform.FindInChild(((Component)this).transform, "LowerRightLayout")).GetComponent<RectTransform>();
        // Chair nodes come in pairs per background, one for 5 seats and one for 9, to match the
        // player-count toggles offered on the table selection panel.
        DushChair5Node = ((Component)XTransform.FindInChild(((Component)this).transform, "DushBG/DushChair5Node")).GetComponent<RectTransform>();
        DushChair9Node = ((Component)XTransform.FindInChild(((Component)this).transform, "DushBG/DushChair9Node")).GetComponent<RectTransform>();
        NormalChair9Node = ((Component)XTransform.FindInChild(((Component)this).transform, "NormalBG/NormalChair9Node")).GetComponent<RectTransform>();
        NormalChair5Node = ((Component)XTransform.FindInChild(((Component)this).transform, "NormalBG/NormalChair5Node")).GetComponent<RectTransform>();
        // GetComponent<Transform> on a found transform returns that same transform.
        Effect_Win = ((Component)XTransform.FindInChild(((Component)this).transform, "Effect_Win")).GetComponent<Transform>();
        // The talk text and tips button exist only under the Normal background, so they are not
        // reachable through the Dush layout.
        ShowGirlTalk = ((Component)XTransform.FindInChild(((Component)this).transform, "NormalBG/NormalTableBG/ShowGrid/ShowGirdTalkBG/ShowGirdTalk")).GetComponent<Text>();
        TipsButton = ((Component)XTransform.FindInChild(((Component)this).transform, "NormalBG/NormalTableBG/ShowGrid/TipsButton")).GetComponent<Button>();
        ShowGirlTalkBG = ((Component)XTransform.FindInChild(((Component)this).transform, "NormalBG/NormalTableBG/ShowGrid/ShowGirdTalkBG")).GetComponent<Image>();
    }
}
