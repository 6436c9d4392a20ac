/*
 * Builds the VIP privilege table and shows the player's current VIP card and progress toward the
 * next level. Awake first lets Panel_VIPVw.Awake fill the UI fields, then wires the close button
 * and creates one Widget_Vip row per EPrivilegeType under Content. Each Open refreshes the display
 * through UpdateData, which VipSystem also calls when new VIP data arrives while the panel is
 * open.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_VIP : Panel_VIPVw
{
    protected override void Awake()
    {
        base.Awake();

        CloseBtn.onClick.AddListener(Close);

        //初始化
        init();
    }

    public GameObject WidgetVip;
    private void init()
    {
        int i = 0;

        // Enum.GetValues returns members in order of their underlying values, so rows appear as
        // Buy, Championship, Emoji, HeadFrame, SlotMachion.
        foreach (VipSystem.EPrivilegeType item in System.Enum.GetValues(typeof(VipSystem.EPrivilegeType)))
        {
            Widget_Vip vip = XTransform.AddChild<Widget_Vip>(Content.gameObject, WidgetVip);
            // The running index lets each row pick its alternating background.
            vip.SetData(item, i);
            i++;
        }

        //关闭水平滑动
        ScrollView.horizontal = false;
    }

    public override void Open()
    {
        base.Open();

        UpdateData();
    }

    /// <summary>
    /// 更新vip界面
    /// </summary>
    public void UpdateData()
    {
        //是否最大等级
        if (!GameApp.VipSystem.IsMaxVip)
        {
            XTransform.ActiveGameobject(ProgressBg, true);
            // The goal is the Point column of the D_Vip row for the current level; a level of 0 or
            // below has no row to read and gets goal 0.
            int goalPoint = GameApp.MainPlayer.Vip <= 0 ? 0 : D_Vip.Find(GameApp.MainPlayer.Vip).Point;
            //经验条
            XUIUtility.Format(ProgramText, GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.VIP_EXP), goalPoint);
            // A zero goal gives 0 instead of dividing by zero; e.g. VIP_EXP 500 against goal 1000
            // gives 0.5, shown as about 50% by the "p0" format and as a half-filled bar.
            float percent = goalPoint <= 0 ? 0 : (float)GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.VIP_EXP) / goalPoint;
            ProgramPercent.text = percent.ToString("p0");
            Progress.fillAmount = percent;
        }
        else
        {
            XTransform.ActiveGameobject(ProgressBg, false);
        }

        //进度条
        NextLevelBg.gameObject.SetActive(!GameApp.VipSystem.IsMaxVip);
        LevelMaxTxt.gameObject.SetActive(GameApp.VipSystem.IsMaxVip);

        //当前等级
        CurLevelBg.sprite = VipSystem.GetVipCardImg(GameApp.MainPlayer.Vip);
        //下一等级
        if (!GameApp.VipSystem.IsMaxVip)
        {
            // At max level there is no higher card and NextLevelBg is already hidden above.
            NextLevelBg.sprite = VipSystem.GetVipCardImg(GameApp.MainPlayer.Vip + 1);
        }
    }
}
