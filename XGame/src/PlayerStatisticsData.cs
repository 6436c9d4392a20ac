/*
 * Turns a server PlayerStatisticsInfo into display-ready rows for the player info panel. The
 * constructor builds one PlayerStatisticsVo for each EStatisticsType member, ten in all, pairing a
 * formatted value string with a localized label from XLocale.Lan. The rows are keyed by type in
 * PlayerStatisticsVoDic. PlayerSystem.G2CSendPlayerStatisticsInfo builds this only when
 * Panel_PlayerInfo is open and hands it to InitInfoPanel. After construction the data is read-only
 * from outside.
 */
using System.Collections.Generic;

public class PlayerStatisticsData
{
    /// <summary>
    /// Doubles as the dictionary key and the Type stored in each row. Each member is added exactly
    /// once, and Dictionary.Add throws if a key is repeated.
    /// </summary>
    public enum EStatisticsType
    {
        CurChip = 0, //当前的筹码
        MaxChip = 1, //最大的筹码
        MaxWinChip = 2, //最大的盈利筹码
        PlayNum = 3, //游玩的场次
        AverageInHundred = 4, //100场均值
        MaxBigBlind = 5, //满级房间中的最大盲注
        MaxCards = 6, //玩家拥有牌的最大张数
        ChampionWinNum = 7, //一次性获得众神堂的门票的次数
        FriendNum = 8, //好友数量
        FirstLoginTime = 9, //首次登录时间
    }

    public long PlayerId { get; private set; }

    public Dictionary<EStatisticsType, PlayerStatisticsVo> PlayerStatisticsVoDic { get; private set; }

    /// <summary>
    /// A struct, so a row read from the dictionary is a copy; changing its fields does not change
    /// the stored entry.
    /// </summary>
    public struct PlayerStatisticsVo
    {
        public EStatisticsType Type;
        public string Value;
        public string StatisticsName;
    }

    public PlayerStatisticsData(long playerId, PlayerStatisticsInfo info)
    {
        this.PlayerId = playerId;

        PlayerStatisticsVoDic = new Dictionary<EStatisticsType, PlayerStatisticsVo>();

        
      
        // vo is reused for every row. Add stores a copy of the struct, so giving vo a new value
        // later leaves earlier entries unchanged.
        PlayerStatisticsVo vo = new PlayerStatisticsVo()
        {
            Type = EStatisticsType.CurChip,
            Value = info.CurChip.ToString("N0"),
            StatisticsName = XLocale.Lan(1279)
        };
        PlayerStatisticsVoDic.Add(EStatisticsType.CurChip, vo);

        vo = new PlayerStatisticsVo()
        {
            Type = EStatisticsType.MaxChip,
            Value = info.MaxChip.ToString("N0"),
            StatisticsName = XLocale.Lan(1280)
        };
        PlayerStatisticsVoDic.Add(EStatisticsType.MaxChip, vo);

        vo = new PlayerStatisticsVo()
        {
            Type = EStatisticsType.MaxWinChip,
            Value = info.MaxWinChip.ToString("N0"),
            StatisticsName = XLocale.Lan(1281)
        };
        PlayerStatisticsVoDic.Add(EStatisticsType.MaxWinChip, vo);

        vo = new PlayerStatisticsVo()
        {
            Type = EStatisticsType.PlayNum,
            Value = info.PlayNum.ToString("N0"),
            StatisticsName = XLocale.Lan(1282)
        };
        PlayerStatisticsVoDic.Add(EStatisticsType.PlayNum, vo);

        vo = new PlayerStatisticsVo()
        {
            Type = EStatisticsType.AverageInHundred,
            Value = info.PlayNum >= 100 ? info.AverageInHundred.ToString() : string.Format(XLocale.Lan(1283), 100 - info.PlayNum),
            StatisticsName = XLocale.Lan(1284)
        };
        PlayerStatisticsVoDic.Add(EStatisticsType.AverageInHundred, vo);

        vo = new PlayerStatisticsVo()
        {
            Type = EStatisticsType.MaxBigBlind,
            Value = TexasUtility.ToChipString(info.MaxBigBlind / 2, true) + "/" + TexasUtility.ToChipString(info.MaxBigBlind, true),
            StatisticsName = XLocale.Lan(1285)
        };
        PlayerStatisticsVoDic.Add(EStatisticsType.MaxBigBlind, vo);

        vo = new PlayerStatisticsVo()
        {
            Type = EStatisticsType.MaxCards,
            Value = info.MaxCards.ToString(),
            StatisticsName = XLocale.Lan(1286)
        };
        PlayerStatisticsVoDic.Add(EStatisticsType.MaxCards, vo);

        vo = new PlayerStatisticsVo()
        {
            Type = EStatisticsType.ChampionWinNum,
            Value = info.ChampionWinNum.ToString(),
            StatisticsName = XLocale.Lan(1287)
        };
        PlayerStatisticsVoDic.Add(EStatisticsType.ChampionWinNum, vo);

        vo = new PlayerStatisticsVo()
        {
            Type = EStatisticsType.FriendNum,
            Value = info.FriendNum.ToString(),
            StatisticsName = XLocale.Lan(1288)
        };
        PlayerStatisticsVoDic.Add(EStatisticsType.FriendNum, vo);

        vo = new PlayerStatisticsVo()
        {
            Type = EStatisticsType.FirstLoginTime,
            Value = TimeUtility.ToTimestampString(info.FirstLoginTime / 1000, "yyyy-MM-dd"),
            StatisticsName = XLocale.Lan(1289)
        };
        PlayerStatisticsVoDic.Add(EStatisticsType.FirstLoginTime, vo);
    }
}
