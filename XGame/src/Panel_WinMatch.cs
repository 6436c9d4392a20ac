/// <summary>
/// A knockout or championship placing: Model (TexasPokerModel), No (place), RewardChip, IsTie
/// (1: tied), and for the championship RewardGold, TotalGold and Turn. The labels' authored texts
/// are the templates filled in.
/// </summary>
public class Panel_WinMatch : Panel_WinMatchVw
{
    protected override void Awake()
    {
        base.Awake();
        OKButton.onClick.AddListener(Close);
    }

    public override void Open()
    {
        base.Open();
        TexasPokerModel model = (TexasPokerModel)Property.Int("Model");
        long rewardGold = Property.Long("RewardGold");
        HeadIcon.sprite = PlayerSystem.GetPlayerHeadIcon(GameApp.MainPlayer.Head);
        XUIUtility.Format(NoText, Property.Int("No"));
        XUIUtility.Format(RewardText, TexasUtility.ToChipString(Property.Long("RewardChip"), true));
        XUIUtility.Format(WinText, TexasUtility.GetTexasPokerModelName(model), Property.Int("Turn"), Property.Int("IsTie") == 1 ? "=" : string.Empty);
        XTransform.ActiveGameobject(ChampionBG, model == TexasPokerModel.Championship);
        XTransform.ActiveGameobject(RewardGoodsIcon, rewardGold > 0);
        XUIUtility.Format(RewardGoodsNum, rewardGold, Property.Long("TotalGold"));
    }
}
