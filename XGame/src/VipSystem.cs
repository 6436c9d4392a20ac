/*
 * Keeps the player's VIP state in step with the server and exposes VIP lookups. VipSystemHandler's
 * static callbacks cast each incoming message and pass it to GameApp.VipSystem, which writes level
 * and experience into MainPlayer and refreshes Panel_VIP if it is open. A daily reward message is
 * stored and CheckShowVipReward is queued with InitiativePanelSystem, which opens Panel_VipAward
 * unless the reward is claimed or the popup is already open. Static helpers turn a level into
 * table privilege values, localized names and sprite names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XNetwork;

/// <summary>
/// 文件名称：VipSystemHandler.cs
/// 功能描述：网络事件回调
/// 创建时间：2018/4/25
/// </summary>
public class VipSystemHandler
{
    /// <summary>
    /// 网络事件发送Vip信息
    /// </summary>
    /// <param name="param"></param>
    public static void G2CSendPlayerVipInfoPanelHandler(XDatagramMessage param)
    {
        // A message of any other type fails the cast and is ignored.
        G2CSendPlayerVipInfoPanelMessage tmessage = param as G2CSendPlayerVipInfoPanelMessage;
        if (tmessage != null)
        {
            GameApp.VipSystem.G2CSendPlayerVipInfoPanel(tmessage);
        }
    }

    /// <summary>
    /// 网络事件发送VipReward
    /// </summary>
    /// <param name="param"></param>
    public static void G2CSendVipCardRewardHandler(XDatagramMessage param)
    {
        G2CSendVipCardRewardMessage tmessage = param as G2CSendVipCardRewardMessage;
        if (tmessage != null)
        {
            GameApp.VipSystem.G2CSendVipCardReward(tmessage);
        }
    }

    /// <summary>
    /// 网络事件接收VipReward
    /// </summary>
    /// <param name="param"></param>
    public static void G2CSendReceiveVipResultHandler(XDatagramMessage param)
    {
        G2CSendReceiveVipResultMessage tmessage = param as G2CSendReceiveVipResultMessage;
        if (tmessage != null)
        {
            GameApp.VipSystem.G2CSendReceiveVipResult(tmessage);
        }
    }
}

/// <summary>
/// vip系统
/// </summary>
public class VipSystem : KernelSystem
{
    /// <summary>
    /// 每日Vip返奖
    /// </summary>
    VipReward VipRewardData;

    /// <summary>
    /// 是否最大vip
    /// </summary>
    public bool IsMaxVip
    {
        get
        {
            // Only equality counts as max: with 5 rows, level 5 is max and any other level is not.
            return MaxVip == GameApp.MainPlayer.Vip;
        }
    }

    /// <summary>
    /// 最大vip等级
    /// </summary>
    public int MaxVip
    {
        get
        {
            // The top level is taken to be the number of rows in the D_Vip table.
            return D_Vip.List.Count;
        }
    }

    /// <summary>
    /// vip特权类型
    /// </summary>
    public enum EPrivilegeType
    {
        /// <summary>
        /// 购买筹码加赠
        /// </summary>
        Buy,
        /// <summary>
        /// 锦标赛
        /// </summary>
        Championship,
        /// <summary>
        /// 表情背包
        /// </summary>
        Emoji,
        /// <summary>
        /// 头像框
        /// </summary>
        HeadFrame,
        /// <summary>
        /// 水果机加赠
        /// </summary>
        SlotMachion
    }

    /// <summary>
    /// 每日返奖
    /// </summary>
    internal struct VipReward
    {
        /// <summary>
        /// 奖励数量
        /// </summary>
        internal long Count;

        /// <summary>
        /// 剩余天数
        /// </summary>
        internal int RemainDays;

        /// <summary>
        /// 是否已经领取
        /// </summary>
        internal bool IsGet;
    }
    
    #region 系统方法
    /// <summary>
    /// 系统初始化
    /// </summary>
    /// <returns></returns>
    public override bool Init()
    {
        return true;
    }


    /// <summary>
    /// 系统清理
    /// </summary>
    public override void Clear()
    {
    }

    /// <summary>
    /// 退出系统
    /// </summary>
    public override void OnQuit()
    {
    }


    /// <summary>
    /// 系统逻辑更新
    /// </summary>
    /// <param name="timespan"></param>
    public override void OnUpdate(float timespan)
    {
    }
    #endregion

    #region 协议请求
    /// <summary>
    /// 请求Vip界面信息
    /// </summary>
    public void C2GReqPlayerVipInfoPanel()
    {
        C2GReqPlayerVipInfoPanelMessage message = new C2GReqPlayerVipInfoPanelMessage();
        GameApp.Client.Send2Game(message);
    }

    /// <summary>
    /// 请求领取奖励
    /// </summary>
    public void C2GReqReceiveVipCardReward()
    {
        C2GReqReceiveVipCardRewardMessage message = new C2GReqReceiveVipCardRewardMessage();
        GameApp.Client.Send2Game(message);
    }
    #endregion

    #region 服务器返回
    /// <summary>
    /// 服务器数据返回
    /// </summary>
    /// <param name="msg"></param>
    public void G2CSendPlayerVipInfoPanel(G2CSendPlayerVipInfoPanelMessage msg)
    {
        // Without a player there is nowhere to store the level, so the message is logged and
        // dropped.
        if (GameApp.MainPlayer == null)
        {
            XDebug.LogError("MainPlayer is Null!");
            return;
        }

        // Level and experience are written before the refresh so UpdateData reads the new values.
        GameApp.MainPlayer.Vip = msg.CurrLevel;
        GameApp.MainPlayer.SetPlayerAttribute(PlayerAttributeType.VIP_EXP, msg.Point);

        Panel_VIP Panel;
        if (GameApp.Gui.IsOpenUI<Panel_VIP>("Panel_VIP", out Panel))
        {
            Panel.UpdateData();
        }
    }

    /// <summary>
    /// 服务器数据返回
    /// </summary>
    /// <param name="msg"></param>
    public void G2CSendVipCardReward(G2CSendVipCardRewardMessage msg)
    {
        // Each reward message replaces the stored reward and marks it as not yet claimed.
        VipRewardData = new VipReward() { Count = msg.ReturnCount, RemainDays = msg.RemainDays, IsGet = false };

        //添加进面板管理器
        InitiativePanelSystem.Add(CheckShowVipReward);
    }

    /// <summary>
    /// 服务器数据返回
    /// </summary>
    /// <param name="msg"></param>
    public void G2CSendReceiveVipResult(G2CSendReceiveVipResultMessage msg)
    {
        // VipReward is a struct held in a field, so this assignment changes the stored value in
        // place.
        VipRewardData.IsGet = true;
    }
    #endregion

    #region 数据操作
    /// <summary>
    /// 判断玩家当前是否有未领取的返奖信息,有则打开领奖界面
    /// </summary>
    public void CheckShowVipReward()
    {
        if (VipRewardData.IsGet) { return; }
        // Prevents opening a second popup when the check runs again.
        if (GameApp.Gui.IsOpenUI("Panel_VipAward")) { return; }

        // SetData runs on the opened panel so its texts show the stored amount and days.
        GameApp.Gui.OpenUI<Panel_VipAward>("Panel_VipAward").SetData(VipRewardData.Count, VipRewardData.RemainDays);
    }
    #endregion

    /// <summary>
    /// 获取Vip特权值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int GetVipPrivilegeValue(EPrivilegeType type, int level)
    {
        int value = 0;
        // A level without a row has no privileges.
        D_Vip vip = D_Vip.Find(level);
        if (vip == null) return value;
        // Each privilege type reads one column of the level's row; unmatched types leave 0.
        switch (type)
        {
            //购买筹码加成
            case EPrivilegeType.Buy:
                value = vip.BonusOfBuy;
                break;
            //免费锦标赛
            case EPrivilegeType.Championship:
                value = vip.FreeStage;
                break;
            //表情解锁
            case EPrivilegeType.Emoji:
                value = vip.EmojiBackpack;
                break;
            //头像框
            case EPrivilegeType.HeadFrame:
                value = vip.HeadIcon;
                break;
            //水果机加成
            case EPrivilegeType.SlotMachion:
                value = vip.BonusOfBlaster;
                break;
            default:
                break;
        }

        return value;
    }

    public static string GetVipName(int level)
    {
        string name = string.Empty;
        // Only levels 1 to 5 have names; any other level returns an empty string.
        switch (level)
        {
            case 1:
                name = XLocale.Lan(1068);
                break;
            case 2:
                name = XLocale.Lan(1069);
                break;
            case 3:
                name = XLocale.Lan(1070);
                break;
            case 4:
                name = XLocale.Lan(1071);
                break;
            case 5:
                name = XLocale.Lan(1072);
                break;
        }

        return name;
    }

    /// <summary>
    /// 获取VIP图集
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static Sprite GetVipIcon(int lv)
    {
        // The level is appended to the sprite name, e.g. level 3 gives "uicon_vip_m_3".
        return GameApp.Gui.MainMenuAtlas.GetSprite("uicon_vip_m_" + lv);
    }

    /// <summary>
    /// 获取VIP卡片
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static Sprite GetVipCardImg(int lv)
    {
        // e.g. level 2 loads "VIP/uicon_vip_l_2"; Panel_VIP passes Vip+1 for the next card.
        return GameApp.Gui.LoadSprite("VIP/uicon_vip_l_" + lv);
    }
}
