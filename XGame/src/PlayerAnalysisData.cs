/*
 * Turns a server analysis message into eight stats keyed by type for one player. Only showdown win
 * rate, radicalization and raise rate get a localized description, chosen by value bands in
 * GetDescription. The other five keep a null Description, the struct default.
 */
using System.Collections.Generic;

public class PlayerAnalysisData
{
    /// <summary>
    /// A value type: entries read from the dictionary are copies, so editing one does not change
    /// the stored stat.
    /// </summary>
    public struct PlayerAnalysisVo
    {
        public EAnalysisType Type;
        public int Value;
        public string Description;
    }

    public enum EAnalysisType
    {
        WinRate = 0,                // 赢牌率
        AllInWinRate = 1,           // allin赢牌率
        PoolingRate = 2,            // 入池率
        ShowdownRate = 3,           // 摊牌率
        LastHundredWinRate = 4,     // 最近一百手牌赢牌率
        ShowdownWinRate = 5,        // 摊牌赢牌率
        Radicalization = 6,         // 激进程度
        RaiseRate = 7,              // 主动加注率
    }

    public PlayerAnalysisData(long playerId, PlayerAnalysisInfo info)
    {
        PlayerId = playerId;
        PlayerAnalysisVoDic = new Dictionary<EAnalysisType, PlayerAnalysisVo>();
        // Each type is added exactly once; Add would throw on a repeated key.
        PlayerAnalysisVo vo = new PlayerAnalysisVo() { Type = EAnalysisType.WinRate, Value = info.WinRate };
        PlayerAnalysisVoDic.Add(EAnalysisType.WinRate, vo);
        vo = new PlayerAnalysisVo() { Type = EAnalysisType.AllInWinRate, Value = info.AllInWinRate };
        PlayerAnalysisVoDic.Add(EAnalysisType.AllInWinRate, vo);
        vo = new PlayerAnalysisVo() { Type = EAnalysisType.PoolingRate, Value = info.PoolingRate };
        PlayerAnalysisVoDic.Add(EAnalysisType.PoolingRate, vo);
        vo = new PlayerAnalysisVo() { Type = EAnalysisType.ShowdownRate, Value = info.ShowdownRate };
        PlayerAnalysisVoDic.Add(EAnalysisType.ShowdownRate, vo);
        vo = new PlayerAnalysisVo() { Type = EAnalysisType.LastHundredWinRate, Value = info.LastHundredWinRate };
        PlayerAnalysisVoDic.Add(EAnalysisType.LastHundredWinRate, vo);
        vo = new PlayerAnalysisVo() { Type = EAnalysisType.ShowdownWinRate, Value = info.ShowdownWinRate, Description = GetDescription(EAnalysisType.ShowdownWinRate, info.ShowdownWinRate) };
        PlayerAnalysisVoDic.Add(EAnalysisType.ShowdownWinRate, vo);
        vo = new PlayerAnalysisVo() { Type = EAnalysisType.Radicalization, Value = info.Radicalization, Description = GetDescription(EAnalysisType.Radicalization, info.Radicalization) };
        PlayerAnalysisVoDic.Add(EAnalysisType.Radicalization, vo);
        vo = new PlayerAnalysisVo() { Type = EAnalysisType.RaiseRate, Value = info.RaiseRate, Description = GetDescription(EAnalysisType.RaiseRate, info.RaiseRate) };
        PlayerAnalysisVoDic.Add(EAnalysisType.RaiseRate, vo);
    }

    public Dictionary<EAnalysisType, PlayerAnalysisVo> PlayerAnalysisVoDic
    {
        get; private set;
    }

    public long PlayerId
    {
        get; private set;
    }

    private string GetDescription(EAnalysisType type, int value)
    {

        switch (type)
        {
            case EAnalysisType.WinRate:
            case EAnalysisType.AllInWinRate:
            case EAnalysisType.PoolingRate:
            case EAnalysisType.ShowdownRate:
            case EAnalysisType.LastHundredWinRate:
                // These return empty, though the constructor never asks for them.
                return string.Empty;
            case EAnalysisType.ShowdownWinRate:
                // Bands are 1–25, 26–50, 51–75 and above 75. For example, 60 gives text 1336, and
                // 0 or below gives empty.
                if(value >= 1 && value <= 25)
                {
                    return XLocale.Lan(1334);
                }
                else if(value > 25 && value <= 50)
                {
                    return XLocale.Lan(1335);
                }
                else if(value > 50 && value <= 75)
                {
                    return XLocale.Lan(1336);
                }
                else if(value > 75)
                {
                    return XLocale.Lan(1337);
                }
                return string.Empty;
            case EAnalysisType.Radicalization:
                // The value arrives as ten times the ratio. For example, 19 → 1.9 falls in (1.3,
                // 4] and gives 1339; 13 → 1.3 stays in the first band; a negative value gives
                // empty.
                float radicalization = value / 10.0f; // 服务器下发过来的是1.9*10
                if(radicalization >=0 && radicalization <= 1.3)
                {
                    return XLocale.Lan(1338);
                }
                else if(radicalization > 1.3 && radicalization <= 4)
                {
                    return XLocale.Lan(1339);
                }
                else if(radicalization > 4)
                {
                    return XLocale.Lan(1340);
                }
                return string.Empty;
            case EAnalysisType.RaiseRate:
                // Bands are 0–40, 41–65, 66–85 and above 85. For example, 70 gives text 1343, and
                // a negative value gives empty.
                if(value >= 0 && value <= 40)
                {
                    return XLocale.Lan(1341);
                }
                else if(value > 40 && value <= 65)
                {
                    return XLocale.Lan(1342);
                }
                else if(value > 65 && value <= 85)
                {
                    return XLocale.Lan(1343);
                }
                else if(value > 85)
                {
                    return XLocale.Lan(1344);
                }
                return string.Empty;
            default:
                return string.Empty;
        }
    }
}
