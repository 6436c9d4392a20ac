/// <summary>
/// Kernel system holding six reactive int counters, one per feature area, for observers to
/// subscribe to. Its lifecycle overrides do no work, and Init always returns true, so the counters
/// change only when other code assigns their Value.
/// </summary>
public class RedSystem : KernelSystem
{
	public UniRx.ReactiveProperty<int> MailTotalNum = new UniRx.ReactiveProperty<int>();
	public UniRx.ReactiveProperty<int> SlotsTotalNum = new UniRx.ReactiveProperty<int>();
	public UniRx.ReactiveProperty<int> TaskTotalNum = new UniRx.ReactiveProperty<int>();
	public UniRx.ReactiveProperty<int> RewardTotalNum = new UniRx.ReactiveProperty<int>();
	public UniRx.ReactiveProperty<int> DailySignTotalNum = new UniRx.ReactiveProperty<int>();
	public UniRx.ReactiveProperty<int> AchievementTotalNum = new UniRx.ReactiveProperty<int>();

	public RedSystem()
	{
	}

	public override bool Init()
	{
		return true;
	}

	public override void OnQuit()
	{
		
	}

	public override void Clear()
	{
		
	}

	public override void OnUpdate(float timespan)
	{
		
	}

}
