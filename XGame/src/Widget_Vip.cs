/*
 * Fills one row of the VIP privilege table. LevelInfoList holds the row's cells: cell 0 shows the
 * privilege name, and cell i shows that privilege's value at VIP level i. The value text is chosen
 * per privilege type, with "-" for none. Each cell's two background images alternate by the row's
 * index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Widget_Vip : Widget_VipVw
{
    public List<GameObject> LevelInfoList;

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="type"></param>
    /// <param name="index"></param>
    public void SetData(VipSystem.EPrivilegeType type, int index)
    {
        // The number of cells decides how many levels are shown; cell i is VIP level i.
        for (int i = 0; i < LevelInfoList.Count; i++)
        {
            GameObject cell = LevelInfoList[i];
            Text text = cell.GetComponentInChildren<Text>();

            if (i > 0)
            {
                text.text = GetVipPrivilegeValueStr(type, i);
            }
            else
            {
                text.text = GetVipPrivilegeName(type);
            }

            Image image = cell.GetComponent<Image>();
            // The first Image below the root: the root's own Image comes first in the list.
            Image childImage = cell.GetComponentsInChildren<Image>()[1];

            // Rows alternate backgrounds by their row index, not their column.
            image.enabled = index % 2 == 0;
            // e.g. row 2 shows the root Image and hides the child, while row 3 does the reverse.
            childImage.enabled = !(index % 2 == 0);
        }
    }

    /// <summary>
    /// 获取特权名称
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetVipPrivilegeName(VipSystem.EPrivilegeType type)
    {
        string name = string.Empty;

        switch (type)
        {
            case VipSystem.EPrivilegeType.Buy:
                name = XLocale.Lan(1059);
                break;
            case VipSystem.EPrivilegeType.Championship:
                name = XLocale.Lan(1062);
                break;
            case VipSystem.EPrivilegeType.Emoji:
                name = XLocale.Lan(1063);
                break;
            case VipSystem.EPrivilegeType.HeadFrame:
                name = XLocale.Lan(1064); ;
                break;
            case VipSystem.EPrivilegeType.SlotMachion:
                name = XLocale.Lan(1065); ;
                break;
        }

        return name;
    }

    /// <summary>
    /// 获取Vip特权值字符
    /// </summary>
    /// <param name="type"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    private string GetVipPrivilegeValueStr(VipSystem.EPrivilegeType type, int level)
    {
        int value = VipSystem.GetVipPrivilegeValue(type, level);

        // A zero value means no privilege or no D_Vip row for that level, shown as a dash.
        if (value == 0) { return "-"; }

        string valueStr = string.Empty;
        switch (type)
        {
            //购买筹码加成
            case VipSystem.EPrivilegeType.Buy:
                // e.g. 20 shows as "20%".
                valueStr = string.Format("{0}%", value);
                break;
            //免费锦标赛
            case VipSystem.EPrivilegeType.Championship:
                // The value is an id in the champion table, and the cell shows that entry's Bet
                // with group separators.
                valueStr = D_Champion_Table.Find(value).Bet.ToString("N0");
                break;
            //表情解锁
            case VipSystem.EPrivilegeType.Emoji:
                // Only emoji ids 1 and 2 have names; others give an empty string.
                valueStr = GetEmojiName(value);
                break;
            //头像框
            case VipSystem.EPrivilegeType.HeadFrame:
                // The head frame cell shows the level's VIP name rather than the numeric value.
                valueStr = VipSystem.GetVipName(level);
                break;
            //水果机加成
            case VipSystem.EPrivilegeType.SlotMachion:
                // The value is stored in tenths: 15 shows as "x1.5", 20 as "x2".
                valueStr = string.Format("x{0}", value / 10f);
                break;
        }

        return valueStr;
    }

    /// <summary>
    /// 获取表情名字
    /// </summary>
    /// <returns></returns>
    private string GetEmojiName(int id)
    {
        string name = string.Empty;

        switch (id)
        {
            case 1:
                name = XLocale.Lan(1066);
                break;
            case 2:
                name = XLocale.Lan(1067);
                break;
        }

        return name;
    }
}
