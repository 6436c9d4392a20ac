/*
 * Acts as a stage tab: SetData stores the stage and name, UpdateData styles it against the
 * server's current stage, and CurStageRedNum drives its badge.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class Widget_AchievementTitle : Widget_AchievementTitleVw
{
    public ReactiveProperty<int> CurStageRedNum = new ReactiveProperty<int>();
    public int Stage { get; private set; }
    protected override void Start()
    {
        base.Start();
        // ReactiveProperty emits its current value on subscribe, so a count set before Start still
        // reaches the badge.
        CurStageRedNum.Subscribe(value =>
        {
            Widget_Point_Red.SetNum(value);
        }).AddTo(this);
    }

    public void SetData(int stage, string name)
    {
        Stage = stage;
        TitleName.text = name;
        UpdateData();
    }

	public void UpdateData()
    {
        // With CurAchievementStage 2, stage 3 gets the first sprite and gray text, while stages 1
        // and 2 get the second sprite and white text.
        string spriteName = Stage > GameApp.RewardsSystem.CurAchievementStage ? "button_label_3_1" : "button_label_3_2";
        (GetComponent<Toggle>().targetGraphic as Image).sprite = GameApp.Gui.CommonAtlas.GetSprite(spriteName);
        TitleName.color = Stage > GameApp.RewardsSystem.CurAchievementStage ? Color.gray : Color.white;
    }

    public void UpdateHint()
    {

    }
}
