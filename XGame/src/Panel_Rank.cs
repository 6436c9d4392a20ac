/*
 * Shows one of RankSystem's lists at a time in reused rows, and the two toggles choose which. Show
 * records the type, sets both toggles without firing their listeners, draws what RankSystem holds
 * for that type (an empty list if nothing has arrived), then requests that list. rankType survives
 * closing, so Open shows the last list chosen. The value column depends on the type: chips go
 * through TexasUtility.ToChipString and wins show as a grouped number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The rank lists: a toggle per list (chips, wins) and one row per player (copies of the Content's
/// RankItem child) with place, head icon, name and value.
/// </summary>
public class Panel_Rank : XUIController
{
    protected Button CloseBtn;
    protected Toggle ChipToggle;
    protected Toggle WinToggle;
    protected Transform Content;
    private Transform template;
    private readonly List<Transform> rows = new List<Transform>();
    /// <summary>
    /// Starts at Chips. It is not reset on close.
    /// </summary>
    private RankSystem.ERankType rankType = RankSystem.ERankType.Chips;

    protected override void Awake()
    {
        base.Awake();
        CloseBtn = XTransform.FindInChild(this.transform, "CloseBtn").GetComponent<Button>();
        ChipToggle = XTransform.FindInChild(this.transform, "Group/ChipToggle").GetComponent<Toggle>();
        WinToggle = XTransform.FindInChild(this.transform, "Group/WinToggle").GetComponent<Toggle>();
        Content = XTransform.FindInChild(this.transform, "Bg/ScrollView/Viewport/Content");
        template = XTransform.FindInChild(Content, "RankItem");
        XTransform.ActiveGameobject(template, false);
        CloseBtn.onClick.AddListener(Close);
        // Acts only when a toggle turns on, so the toggle that turns off at the same moment does
        // not call Show a second time.
        ChipToggle.onValueChanged.AddListener(isOn => { if (isOn) Show(RankSystem.ERankType.Chips); });
        WinToggle.onValueChanged.AddListener(isOn => { if (isOn) Show(RankSystem.ERankType.Win); });
    }

    public override void Open()
    {
        base.Open();
        Show(rankType);
    }

    private void Show(RankSystem.ERankType type)
    {
        rankType = type;
        // WithoutNotify, so setting the toggles here does not call Show again through their
        // listeners.
        ChipToggle.SetIsOnWithoutNotify(type == RankSystem.ERankType.Chips);
        WinToggle.SetIsOnWithoutNotify(type == RankSystem.ERankType.Win);
        UpdateList();
        GameApp.RankSystem.C2GReqRankList(type);
    }

    public void UpdateList()
    {
        List<RankInfo> ranks = GameApp.RankSystem.GetRanks(rankType);
        for (int i = 0; i < ranks.Count; i++)
        {
            if (i >= rows.Count)
            {
                rows.Add(XTransform.AddChild(Content.gameObject, template.gameObject).transform);
            }
            XTransform.ActiveGameobject(rows[i], true);
            // The place is the row position plus one, so the order of the list is taken as the
            // ranking.
            XTransform.FindInChild(rows[i], "RankText").GetComponent<Text>().text = (i + 1).ToString();
            XTransform.FindInChild(rows[i], "HeadIcon").GetComponent<Image>().sprite = PlayerSystem.GetPlayerHeadIcon(ranks[i].HeadIcon);
            XTransform.FindInChild(rows[i], "NameText").GetComponent<Text>().text = ranks[i].Name;
            // N0 uses the current culture. For example, 12345 wins shows as "12,345" where commas
            // group digits.
            XTransform.FindInChild(rows[i], "ValueText").GetComponent<Text>().text = rankType == RankSystem.ERankType.Chips ? TexasUtility.ToChipString(ranks[i].Value) : ranks[i].Value.ToString("N0");
        }
        for (int i = ranks.Count; i < rows.Count; i++)
        {
            XTransform.ActiveGameobject(rows[i], false);
        }
    }
}
