/*
 * Builds the statistics list: one row per statistic under Content, with alternating shading, in a
 * scroll view limited to vertical scrolling.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_PlayerInfo_Info : Panel_PlayerInfo_InfoVw
{
    public Widget_PlayerInfo_Info CellObj;

    public bool IsInstantiated { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        IsInstantiated = true;
        ScrollView.horizontal = false;
    }

    public void SetData(PlayerStatisticsData data)
    {
        var isDark = false;
        foreach (var value in data.PlayerStatisticsVoDic.Values)
        {
            var cell = XTransform.AddChild<Widget_PlayerInfo_Info>(Content.gameObject, CellObj.gameObject);
            cell.SetData(value, isDark);
            // Rows alternate light, dark, light and so on, starting with light; each call appends
            // rows without clearing earlier ones.
            isDark = !isDark;
        }
    }
}
