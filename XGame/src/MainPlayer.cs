/*
 * Holds the local player's state, which the server info message overwrites in one pass through
 * UpdatePlayerInfo. Level, VIP and name changes raise events only when an earlier value was
 * already set, so the first fill stays silent. Attribute writes go through the base setter and
 * then broadcast "MainPlayerAttributeUpdate". ChangeNameTimes is created on the first update, so
 * readers such as the rename panel depend on that update having run.
 */
using UniRx;
using System.Collections.Generic;

public class MainPlayer : Player
{
	private int m_TrainingStage = 0;
	private int m_ChampionFreeTickets = 0;

	public bool IsGM = false;

    public bool IsGetFreeRebate = false;

	public HashSet<int> ChampionTickets = new HashSet<int>();

	public MainPlayer(long id, string name = "") : base(id, name)
	{
    }

    public int TrainingStage
	{
		get
		{
			return m_TrainingStage;
		}
		set
		{
			m_TrainingStage = value;
		}
	}
	
	public int ChampionFreeTickets
	{
		get
		{
			return m_ChampionFreeTickets;
		}
	}
	
	public int TotalPaid { get; set; }
	
    public IReactiveProperty<int> ChangeNameTimes { get; private set; }

	~MainPlayer()
	{
		ChampionTickets.Clear();
		ChampionTickets = null;
	}

	public void UpdatePlayerInfo(MyPlayerInfo info)
    {
		// A level of 0 means not yet filled in. For example, 0→5 assigns silently and 5→6 fires
		// "MainPlayerLevelUp" with 6. A drop only assigns.
		if (Level != 0 && Level < info.Level)
		{
			Level = info.Level;
			SDKHelper.UpdateRoleLevel();
			EventCenterSystem.DespatchEvent("MainPlayerLevelUp", info.Level);
		}
		else
		{
			Level = info.Level;
		}
		
        if(Vip != 0 && Vip < info.VipLevel)
        {
			Vip = info.VipLevel;
			EventCenterSystem.DespatchEvent("MainPlayerVipLevelUp", info.VipLevel);
		}
        else
        {
			Vip = info.VipLevel;
		}
		
		// An empty name means the first fill, so no "MainPlayerNameChange" event is raised. Any
		// later difference fires it, not just increases.
		if(!string.IsNullOrEmpty(Name) && Name != info.PlayerName)
        {
			Name = info.PlayerName;
			EventCenterSystem.DespatchEvent("MainPlayerNameChange", info.PlayerName);
		}
		else
        {
			Name = info.PlayerName;
		}
		
		Head = info.HeadIcon;
		
		m_TrainingStage = info.TraniningStage;
		TotalPaid = info.Rechage;
		
		m_ChampionFreeTickets = info.ChampionFreeTickets;
		
		IsGM = info.GmLevel > 0;
		
		// The set is cleared before the refill below so it mirrors only the latest message;
		// repeated ids collapse to one.
		ChampionTickets.Clear();

		// This stays null until the first call; later calls set Value so existing subscribers are
		// notified instead of being orphaned.
		if (ChangeNameTimes == null)
		{
			ChangeNameTimes = new ReactiveProperty<int>(info.CanChangeName);
		}
		else
		{
			ChangeNameTimes.Value = info.CanChangeName;
		}

		for (var i = 0; i < info.ChampionTickets.Count; i++)
		{
			ChampionTickets.Add(info.ChampionTickets[i]);
		}

        IsGetFreeRebate = info.IsGetFreeRebate > 0;
	}

	public override void SetPlayerAttribute(PlayerAttributeType type, long value)
	{
		base.SetPlayerAttribute(type, value);

        XTable xtable = new XTable();
        xtable["AttirbuteType"] = type;
		
		EventCenterSystem.DespatchEvent("MainPlayerAttributeUpdate", xtable);
	}

	public bool HasPassTraining(TrainingType type)
	{
		// The stage is a bit mask. For example, stage 5 (binary 101) passes types 0 and 2, and
		// type 1 fails.
		return ((m_TrainingStage & (1 << (int)type)) != 0);
	}
}
