/*
 * Keeps the client state for daily sign-in and achievements, updated by server messages in the G2C
 * methods and requested through the C2G methods. Achievement data is built lazily from the config
 * tables into two dictionaries that share the same AchievementInfoData objects, one keyed by stage
 * and one by achievement id. stageNum counts claimable achievements per stage. Each handler
 * updates state, refreshes Panel_Rewards if it is open, then calls SystemCheckRedPoint to push
 * badge totals to RedSystem.
 */
using System.Collections.Generic;
using UnityEngine;

public class RewardsSystem : KernelSystem
{
	/// <summary>
	/// Claimable achievement count per stage, where index is stage minus 1; null until the first
	/// achievement panel message.
	/// </summary>
	public int[] stageNum;

	/// <summary>
	/// Stage whose tab is selected, 1-based.
	/// </summary>
	public int CurSelectStage = 1;

	/// <summary>
	/// Starts true, so SystemCheckRedPoint shows no sign-in badge before the server's sign panel
	/// message arrives.
	/// </summary>
	public bool TodayIsSignIn = true;

	public int CurSignInDays { get; private set; }

	public int CurAchievementStage { get; private set; }

	private Dictionary<int, AchievementInfoData> achievementInfoDataDic;
	/// <summary>
	/// Built on first access by flattening AchievementDataDic, so it holds the same objects the
	/// panel cells display; Add throws if two stages list the same achievement id.
	/// </summary>
	public Dictionary<int, AchievementInfoData> AchievementInfoDataDic
	{
		get
		{
			if (achievementInfoDataDic == null)
			{
				achievementInfoDataDic = new Dictionary<int, AchievementInfoData>();
				foreach (var data in AchievementDataDic.Values)
				{
					foreach (var config in data.Infos)
					{
						achievementInfoDataDic.Add(config.config.AchieveId, config);
					}
				}
			}

			return achievementInfoDataDic;
		}
	}

	private Dictionary<int, AchievementData> achievementDataDic;
	public Dictionary<int, AchievementData> AchievementDataDic
	{
		get
		{
			if (achievementDataDic == null)
			{
				achievementDataDic = new Dictionary<int, AchievementData>();
				foreach (var config in D_AchievementStage.List)
				{
					achievementDataDic.Add(config.Stage, new AchievementData(config.Stage));
				}
			}

			return achievementDataDic;
		}
	}

	public override bool Init()
	{
		return true;
	}

	public override void Clear()
	{
		// Dropping both dictionaries makes the next access rebuild them from the config tables,
		// with new objects.
		if (achievementInfoDataDic != null)
		{
			achievementInfoDataDic.Clear();
			achievementInfoDataDic = null;
		}
	    if (achievementDataDic != null)
		{
			achievementDataDic.Clear();
			achievementDataDic = null;
		}
		if (stageNum != null)
		{
			stageNum = null;
		}
	}

	public override void OnQuit()
	{
	}

	public override void OnUpdate(float timespan)
	{
	}


	public override void OnEnterGame()
	{
		base.OnEnterGame();
	    // Requested on entering the game, so badge counts are known before the rewards window is
	    // opened.
	    C2GReqAchievementPanel();
	}

	/// <summary>
	/// Example: stageNum {2, 0, 1} with no sign-in today gives AchievementTotalNum 3,
	/// DailySignTotalNum 1 and RewardTotalNum 4.
	/// </summary>
	public void SystemCheckRedPoint()
	{
		int achievementNum = 0;
		if (stageNum != null && stageNum.Length > 0)
		{
			for(int i= 0; i< stageNum.Length; i++)
			{
				achievementNum += stageNum[i];
			}
		}
		GameApp.RedSystem.AchievementTotalNum.Value = achievementNum;
		GameApp.RedSystem.DailySignTotalNum.Value = TodayIsSignIn ? 0 : 1;
		GameApp.RedSystem.RewardTotalNum.Value = achievementNum + GameApp.RedSystem.DailySignTotalNum.Value;
	}

	public void G2CSendSignPanel(G2CSendSignPanelMessage msg)
    {
        CurSignInDays = msg.SignDays;
        TodayIsSignIn = msg.HasSignToday == 1;

	    Panel_Rewards panelRewards;
		if (GameApp.Gui.IsOpenUI("Panel_Rewards", out panelRewards))
		{
		    panelRewards.ShowOrUpdateSignInPanel();
	    }
	    else
	    {
			// While the window is closed, a day not yet signed hands OpenRewardPanel to
			// InitiativePanelSystem.
			if (!TodayIsSignIn)
			{
				InitiativePanelSystem.Add(OpenRewardPanel);
			}
		}

		SystemCheckRedPoint();
	}

	public void G2CSendSignResult(G2CSendSignResultMessage msg)
    {
        CurSignInDays = msg.DayNo;

		TodayIsSignIn = true;

		Panel_Rewards panelRewards;
		if (GameApp.Gui.IsOpenUI("Panel_Rewards", out panelRewards))
		{
			panelRewards.ShowOrUpdateSignInPanel();
		}

		SystemCheckRedPoint();
	}

	public void G2CSendAchievementPanel(G2CSendAchievementPanelMessage msg)
	{
		// Counts are rebuilt from scratch on each full panel message, and the array is sized to
		// the number of stage rows.
		if (stageNum != null)
		{
			for (int i=0; i< stageNum.Length;i++)
			{
				stageNum[i] = 0;
			}
		}
		else
		{
			stageNum = new int[D_AchievementStage.List.Count];
		}

		CurAchievementStage = msg.Stage;

		int hasGetReward = 0;

		foreach (var info in msg.AchievementInfos)
		{
			AchievementInfoData data;
			if (AchievementInfoDataDic.TryGetValue(info.AchievementId, out data))
			{
				data.Progress = info.Progress;
				data.RewardState = info.State;

				if(info.State == 1)
				{
					hasGetReward++;
				}

				// Scans every stage's id list, with stages taken as numbered 1 to Count; an id
				// listed in stage 2 with State 1 adds one to stageNum[1].
				for (int i=1; i<= D_AchievementStage.List.Count;i++)
				{
					int[] achievements = CommonFunctions.ParseString(D_AchievementStage.Find(i).Achievement);
					foreach (var id in achievements)
					{
						if (id == info.AchievementId && info.State == 1)
						{
							stageNum[i - 1]++;
						}
					}

				}
			}
		}

		Panel_Rewards panelRewards;
		if (GameApp.Gui.IsOpenUI("Panel_Rewards", out panelRewards))
		{
			panelRewards.ShowOrUpdateAchievementPanel();
		}

		SystemCheckRedPoint();
	}

	public void G2CSendAchievementResult(G2CSendAchievementResultMessage msg)
	{
		AchievementInfoData data;
		if (AchievementInfoDataDic.TryGetValue(msg.AchievementId, out data))
		{
			// Moves the achievement from claimable to claimed and drops one from its stage's badge
			// count.
			data.RewardState = 2;
		}

		stageNum[StageOf(msg.AchievementId) - 1]--;

		Panel_Rewards panelRewards;
		if (GameApp.Gui.IsOpenUI("Panel_Rewards", out panelRewards))
		{
			panelRewards.ShowOrUpdateAchievementPanel();
		}

		SystemCheckRedPoint();
	}


	public void G2CSendCompleteAchievement(G2CSendCompleteAchievementMessage msg)
    {
        AchievementInfoData data;
        if (AchievementInfoDataDic.TryGetValue(msg.AchievementId, out data))
        {
            // Completion fills progress to the maximum and marks the reward claimable, adding one
            // to its stage count.
            data.Progress = data.MaxProgress;
            data.RewardState = 1;
        }

        stageNum[StageOf(msg.AchievementId) - 1]++;

		Panel_Rewards panelRewards;
		if (GameApp.Gui.IsOpenUI("Panel_Rewards", out panelRewards))
		{
			panelRewards.ShowOrUpdateAchievementPanel();
		}

		SystemCheckRedPoint();
	}

	// The stage whose tab lists the achievement (the selected one for an id no stage lists).
	private int StageOf(int id)
	{
		foreach (var data in AchievementDataDic.Values)
			if (data.GetInfo(id) != null) return data.Stage;
		return CurSelectStage;
	}

	public void G2CNotifyObtainCurrencies(G2CNotifyObtainCurrenciesMessage msg)
    {
        foreach (Currency currency in msg.Currencies)
        {
            InitiativePanelSystem.AddCurrency(currency);
        }
    }

    public void C2GReqSignPanel()
    {
        C2GReqSignPanelMessage msg = new C2GReqSignPanelMessage();
        GameApp.Client.Send2Game(msg);
    }

    public void C2GReqReceiveSignRewards()
    {
        C2GReqReceiveSignRewardsMessage msg = new C2GReqReceiveSignRewardsMessage();
        GameApp.Client.Send2Game(msg);
    }

    public void C2GReqAchievementPanel()
    {
        C2GReqAchievementPanelMessage msg = new C2GReqAchievementPanelMessage();
        GameApp.Client.Send2Game(msg);
    }

    public void C2GReqReceiveAchievementRewards(int id)
    {
        C2GReqReceiveAchievementRewardsMessage msg = new C2GReqReceiveAchievementRewardsMessage();
        msg.AchievementId = id;
        GameApp.Client.Send2Game(msg);
    }

    /// <summary>
    /// Both icon helpers read the Pic sprite name from the table row and fetch that sprite from the
    /// common atlas.
    /// </summary>
    public static Sprite GetSignInIcon(int day)
    {
	    string nameId = D_Sign.Find(day).Pic;
	    return GameApp.Gui.CommonAtlas.GetSprite(nameId);
    }

    public static Sprite GetAchievementIcon(int id)
    {
	    string nameId = D_Achievement.Find(id).Pic;
	    return GameApp.Gui.CommonAtlas.GetSprite(nameId);
    }

    public void OpenRewardPanel()
    {
        // Opens the window with null arguments, and only if it is not already open.
        if (!GameApp.Gui.IsOpenUI("Panel_Rewards"))
            GameApp.Gui.OpenUI<Panel_Rewards>("Panel_Rewards", null);
    }
}
