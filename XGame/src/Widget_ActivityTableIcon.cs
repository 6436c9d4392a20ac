/*
 * Shows one activity as a clickable icon whose mask image fills with stage progress. SetData picks
 * both sprites from the activity's icon name, subscribes UpdateData to the activity's update event
 * and requests its details, so the fill changes only once an update arrives. A click opens the
 * activity's panel type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Widget_ActivityTableIcon : Widget_ActivityTableIconVw
{
    public ActivityVo vo { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        this.Widget_ActivityTableIcon.onClick.AddListener(OpenActivityPanel);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Reads vo, so this expects SetData to have run before the widget is disabled.
        vo.UpdateActivity -= UpdateData;
    }

    public void SetData(ActivityVo vo)
    {
        this.vo = vo;
        BgImg.sprite = GameApp.Gui.CommonAtlas.GetSprite(vo.ActivityTableIcon + "_1");
        MaskImg.sprite = GameApp.Gui.CommonAtlas.GetSprite(vo.ActivityTableIcon + "_2");
        vo.UpdateActivity += UpdateData;
        GameApp.ActivitySystem.C2GReqActivityDetail(vo.ActivityId);
    }

    void UpdateData()
    {
        // With TotalStage 4 and CurStage 3 the fill is (3 - 1) / 4 = 0.5, so the current stage is
        // not yet counted; once all stages are finished the fill is 4 / 4 = 1.
        MaskImg.fillAmount = (float)(vo.IsAllFinished ? vo.TotalStage : vo.CurStage - 1)/ vo.TotalStage;
    }

    void OpenActivityPanel()
    {
        GameApp.ActivitySystem.OpenOrUpdateActivityPanel(vo.ActivityPanelType);
    }

}
