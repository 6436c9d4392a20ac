/*
 * Keeps the activities the game reports, keyed by id, and opens or refreshes each activity's
 * panel. C2GReqActivityDetail sends a detail request through GameApp.Client. G2CSendActivityDetail
 * either copies the reply into the cached object or stores the received object, and a new id also
 * makes an open main menu and Texas table redraw their activity entries. In both cases an open
 * panel for that activity's type is told to reload if it implements IActivityUpdate. PanelName
 * builds the name from the panel type, so opening and refreshing look for the same panel.
 */
using System.Collections.Generic;

/// <summary>
/// Activities announced by the server (each by its detail message), their lobby and table icons and
/// their panels. A panel is Panel_Activity_&lt;EActivityPanelType&gt; and implements IActivityUpdate.
/// </summary>
public class ActivitySystem : KernelSystem
{
    /// <summary>
    /// Keyed by ActivityId. An id already present keeps its object and gets the new data through
    /// CopyFrom instead of being replaced.
    /// </summary>
    public Dictionary<int, ActivityVo> ActivityDic = new Dictionary<int, ActivityVo>();

    public override bool Init() { return true; }
    public override void OnQuit() { }
    public override void OnUpdate(float timespan) { }

    public override void Clear()
    {
        ActivityDic.Clear();
    }

    /// <summary>
    /// Linear scan that returns the first activity whose panel type matches, or null when none
    /// does. If two activities share a type, this method does not decide which one comes first.
    /// </summary>
    public ActivityVo GetActivityVo(ActivityVo.EActivityPanelType type)
    {
        foreach (ActivityVo vo in ActivityDic.Values)
        {
            if (vo.ActivityPanelType == type) return vo;
        }
        return null;
    }

    public void C2GReqActivityDetail(int activityId)
    {
        GameApp.Client.Send2Game(new C2GReqActivityDetailMessage { ActivityId = activityId });
    }

    public void G2CSendActivityDetail(G2CSendActivityDetailMessage msg)
    {
        ActivityVo vo;
        if (ActivityDic.TryGetValue(msg.Activity.ActivityId, out vo))
        {
            vo.CopyFrom(msg.Activity);
        }
        else
        {
            vo = msg.Activity;
            ActivityDic.Add(vo.ActivityId, vo);
            // Only a new id refreshes the menu and table icons. A repeat reply for a known id only
            // reaches that activity's panel below.
            Panel_MainMenu menu;
            if (GameApp.Gui.IsOpenUI<Panel_MainMenu>("Panel_MainMenu", out menu))
            {
                menu.UpdateActivity();
            }
            Panel_TexasTable table;
            if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out table))
            {
                table.UpdateActivityIcon();
            }
        }
        XUIController panel;
        // The lookup is typed as XUIController so any panel under that name is found. A panel that
        // does not implement IActivityUpdate is left as it is.
        if (GameApp.Gui.IsOpenUI<XUIController>(PanelName(vo.ActivityPanelType), out panel) && panel is IActivityUpdate)
        {
            ((IActivityUpdate)panel).UpdateData();
        }
    }

    public void OpenOrUpdateActivityPanel(int activityId)
    {
        ActivityVo vo;
        if (ActivityDic.TryGetValue(activityId, out vo))
        {
            OpenOrUpdateActivityPanel(vo.ActivityPanelType);
        }
    }

    /// <summary>
    /// If the panel is open, it is refreshed; if not, Sailing and BigCard are opened and any other
    /// type only logs an error. For example, BigCard opens "Panel_Activity_BigCard".
    /// </summary>
    public void OpenOrUpdateActivityPanel(ActivityVo.EActivityPanelType type)
    {
        XUIController panel;
        if (GameApp.Gui.IsOpenUI<XUIController>(PanelName(type), out panel))
        {
            IActivityUpdate update = panel as IActivityUpdate;
            if (update != null) update.UpdateData();
        }
        else if (type == ActivityVo.EActivityPanelType.Sailing)
        {
            GameApp.Gui.OpenUI<Panel_Activity_Sailing>(PanelName(type));
        }
        else if (type == ActivityVo.EActivityPanelType.BigCard)
        {
            GameApp.Gui.OpenUI<Panel_Activity_BigCard>(PanelName(type));
        }
        else
        {
            XDebug.LogError("No panel for activity type " + type);
        }
    }

    /// <summary>
    /// The enum's ToString gives the member name, so renaming an EActivityPanelType member changes
    /// the panel name that is looked for.
    /// </summary>
    private static string PanelName(ActivityVo.EActivityPanelType type)
    {
        return "Panel_Activity_" + type;
    }
}
