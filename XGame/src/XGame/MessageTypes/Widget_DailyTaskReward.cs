/*
 * One reward-stage button. Awake finds its images and text. SetData binds a DailyTaskRewardVo and
 * draws the icon, the amount and chip or non-chip backgrounds from the stage's award config.
 * UpdateData shows the taken or claimable marker. A click sends the claim for its Stage to
 * DailytaskSystem only while the stage is claimable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_DailyTaskReward : MonoBehaviour
{
    private Image Bg;
    private Image Icon;
    private Image BottomBg;
    private GameObject GettedImg;
    private GameObject CheckImg;
    private Text RewardTxt;

    private DailyTaskRewardVo vo;
    public int Stage { get; private set; }

    void Awake()
    {
        Bg = XTransform.FindInChild(this, "Bg").GetComponent<Image>();
        Icon = XTransform.FindInChild(this, "Icon").GetComponent<Image>();
        BottomBg = XTransform.FindInChild(this, "BottomBg").GetComponent<Image>();
        // GettedImg is the child named PreSettingBG.
        GettedImg= XTransform.FindInChild(this, "PreSettingBG").gameObject;
        CheckImg = XTransform.FindInChild(this, "CheckImg").gameObject;
        RewardTxt = XTransform.FindInChild(this, "NumText").GetComponent<Text>();

    }

    public void SetData(DailyTaskRewardVo vo)
    {
        this.vo = vo;
        Stage = vo.config.PointStage;
        Icon.sprite = DailytaskSystem.GetTaskRewardIcon(Stage);
        // The award string parses to a reward with a Type and a Num, and Num is shown through
        // ToChipString.
        var reward = CommonFunctions.ParseReward(vo.config.Award);
        RewardTxt.text = TexasUtility.ToChipString(reward.Num, false);

        // Chip rewards get the rank_1 and 11_1 sprites, and any other type gets the rank_3 and
        // 11_2 ones.
        var bgSpriteName = reward.Type == PlayerAttributeType.CHIP ? "bottom_rank_1" : "bottom_rank_3";
        var bottomSpriteName = reward.Type == PlayerAttributeType.CHIP ? "bottom_11_1" : "bottom_11_2";
        Bg.sprite = GameApp.Gui.CommonAtlas.GetSprite(bgSpriteName);
        BottomBg.sprite = GameApp.Gui.CommonAtlas.GetSprite(bottomSpriteName);

        UpdateData();
    }

    public void UpdateData()
    {

        // In the CannotGet state both markers are hidden.
        GettedImg.SetActive(vo.RewardState== DailyTaskRewardVo.ERewardState.Getted);
        CheckImg.SetActive(vo.RewardState == DailyTaskRewardVo.ERewardState.CanGet);

        // UpdateData runs on every refresh: the handler is taken off first so it is on at most once.
        XEventTrigger.GetListener(gameObject).onClick -= ClickReward;
        if (vo.RewardState == DailyTaskRewardVo.ERewardState.CanGet)
        {
            XEventTrigger.GetListener(gameObject).onClick += ClickReward;
        }else
        {
            XEventTrigger.GetListener(gameObject).onClick -= ClickReward;
        }
    }

    /// <summary>
    /// The click only sends the request; the markers change when the server's result arrives and
    /// DailytaskSystem refreshes the open panel.
    /// </summary>
    void ClickReward(GameObject obj)
    {
        GameApp.DailytaskSystem.C2GGetDailyTaskAward(Stage);
    }
}


#region mono
namespace XGame.MessageTypes {
	/// <summary>
	/// Carries one command string under its own message id, written and read as its only field.
	/// </summary>
	public class C2GExecuteGMCommandMessage : XDatagramMessage
	{
		public C2GExecuteGMCommandMessage()
		{
		}

		public override short MessageId
		{
			get
			{
				return 1280;
			}
		}

		public override void Deserialize(XDatagramReader r)
		{
			r.Read(out this.Command);
		}

		public override void Serialize(XDatagramWriter w)
		{
			w.Write(this.Command);
		}

		public string Command;
	}

}
#endregion
