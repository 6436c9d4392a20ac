/*
 * Turns Texas hold'em game values into what the client shows. Chip amounts become chip sprites or
 * short strings with unit suffixes. Player operations, player states and game modes become
 * background sprites or localized labels. A mode and level give the table's seat count and
 * resource name from per-mode config tables, and packed card codes become card text through
 * TexasPoker.ParsePoker. The methods share no state beyond the global atlases, XLocale, config
 * tables and SDKHelper, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class TexasUtility
{
    public static Sprite GetChipIconByNum(long num, bool small = true)
    {
        // Assumes D_Chip.List is sorted by ascending ChipMin and takes the highest tier the amount
        // reaches; amounts below every tier return null.
        for (int i = D_Chip.List.Count - 1; i >= 0; i--)
        {
            if (num >= D_Chip.List[i].ChipMin)
            {
                // Example with tiers at ChipMin 0, 1000 and 10000: an amount of 5000 skips the
                // 10000 tier and takes the 1000 tier's sprite, from the small or big icon field as
                // chosen.
                return GameApp.Gui.PokerNChipAtlas.GetSprite(small ? D_Chip.List[i].SamllIcon : D_Chip.List[i].BigIcon);
            }
        }
        return null;
    }

    public static Sprite GetTxOperateBg(TexasPokerOperation operate)
    {
        switch (operate)
        {
            case TexasPokerOperation.Fold:
                return GameApp.Gui.RoleBgAtlas.GetSprite("bottom_16_1");
            case TexasPokerOperation.AllIn:
                return GameApp.Gui.RoleBgAtlas.GetSprite("bottom_16_5");
            case TexasPokerOperation.Raise:
            // Raise and Bet share one background sprite.
            case TexasPokerOperation.Bet:
                return GameApp.Gui.RoleBgAtlas.GetSprite("bottom_16_3");
            case TexasPokerOperation.Call:
                return GameApp.Gui.RoleBgAtlas.GetSprite("bottom_16_4");
            case TexasPokerOperation.Check:
                return GameApp.Gui.RoleBgAtlas.GetSprite("bottom_16_2");
            default:
                break;
        }
        // Operations not listed return null, so callers must handle a missing sprite.
        return null;
    }

    public static string GetTxOperateString(TexasPokerOperation operate)
    {
        switch (operate)
        {
            case TexasPokerOperation.Fold:
                return XLocale.Lan(1231);
            case TexasPokerOperation.AllIn:
                return XLocale.Lan(1234);
            case TexasPokerOperation.Raise:
                return XLocale.Lan(1039);
            case TexasPokerOperation.Call:
                return XLocale.Lan(1297);
            case TexasPokerOperation.Check:
                return XLocale.Lan(1298);
            case TexasPokerOperation.Bet:
                return XLocale.Lan(1038);
            default:
                break;
        }
        // Operations not listed give an empty label rather than null.
        return string.Empty;
    }
    public static string GetPlayerStateString(PlayerState state)
    {
        switch (state)
        {
            case PlayerState.Sit:
                return XLocale.Lan(1368);
            case PlayerState.AFK:
            // AFK and Exchange show the same label.
            case PlayerState.Exchange:
                return XLocale.Lan(1369);
            case PlayerState.Playing:
                return XLocale.Lan(1370);
            case PlayerState.Watch:
                return XLocale.Lan(1371);
            case PlayerState.None:
                return XLocale.Lan(1372);
            default:
                break;
        }
        return string.Empty;
    }

    public static string GetTexasPokerModelName(TexasPokerModel model)
    {
        switch (model)
        {
            case TexasPokerModel.AutoMatch:
                return XLocale.Lan(1178);
            case TexasPokerModel.Normal:
                return XLocale.Lan(1179);
            case TexasPokerModel.Dush:
                return XLocale.Lan(1174);
            case TexasPokerModel.Knockout:
                return XLocale.Lan(1019);
            case TexasPokerModel.Championship:
                return XLocale.Lan(1020);
            default:
                break;
        }
        // Unlisted modes give an empty string.
        return string.Empty;
    }

    /// <summary>
    /// 筹码转string
    /// </summary>
    /// <param name="withUnit">为true且不小于100000时，以K、M、B、T、P为单位表示</param>
    public static string ToChipString(this long num, bool withUnit = true)
    {
        // Negative amounts show as an empty string.
        if (num < 0)
        {
            return string.Empty;
        }

        // 0x186A0 is 100000, so smaller amounts keep full digits with group separators; 0xF4240 is
        // 1000000.
        if (num < 0x186A0 || !withUnit)
        {
            return num.ToString("N0");
        }
        else if (num < 0xF4240)
        {
            // One optional decimal: 123456 shows as "123.5K" and 120000 as "120K".
            return ((double)num / 1000).ToString("0.#") + "K";
        }
        else if (num < 0x3B9ACA00)//1E+9
        {
            // Each tier divides by its power of ten and keeps one optional decimal, so 2500000
            // shows as "2.5M" and 1000000 as "1M". Rounding comes after the tier is chosen, so
            // 999999 stays in the K tier and shows as "1000K".
            return ((double)num / 1000000).ToString("0.#") + "M";
        }
        else if (num < 0xE8D4A51000)//1E+12
        {
            return ((double)num / 1000000000).ToString("0.#") + "B";
        }
        else if (num < 0x38D7EA4C68000)//1E+15
        {
            return ((double)num / 1000000000000).ToString("0.#") + "T";
        }
        // The last tier takes every amount from 1E+15 up to long.MaxValue, which shows as
        // "9223.4P".
        return ((double)num / 1000000000000000).ToString("0.#") + "P";
    }

    public static string ToPokerString(this long poker, bool withColor = false)
    {
        StringBuilder sb = new StringBuilder();
        // Cards come out in ParsePoker order, lowest byte first, which is the reverse of the order
        // given to TexasPoker.Pack.
        var pokers = TexasPoker.ParsePoker(poker);
        foreach (var item in pokers)
        {
            // ParsePoker yields null for a face-down card, which has no text and is left out.
            if (item != null)
                sb.Append(item.ToString(withColor));
        }
        // Zero or negative codes give no cards and so an empty string.
        return sb.ToString();
    }

    /// <summary>
    /// 德州桌子人数
    /// </summary>
    /// <param name="model">模式</param>
    /// <param name="level">档位</param>
    public static TexasPokerTableCapacity GetTexasPlayerNumber(TexasPokerModel model, int level)
    {
        switch (model)
        {
            case TexasPokerModel.AutoMatch:
            case TexasPokerModel.Normal:
                {
                    // AutoMatch and Normal read the same config table. The cast does no range
                    // check, so a SeatNum that matches no TexasPokerTableCapacity member gives an
                    // unnamed enum value.
                    return (TexasPokerTableCapacity)D_Normal_Table.Find(level).SeatNum;
                }
            case TexasPokerModel.Dush:
                {
                    return (TexasPokerTableCapacity)D_Dash_Table.Find(level).SeatNum;
                }
            case TexasPokerModel.Knockout:
                {
                    return (TexasPokerTableCapacity)D_Knockout_Table.Find(level).SeatNum;
                }
            case TexasPokerModel.Championship:
                {
                    return (TexasPokerTableCapacity)D_Champion_Table.Find(level).SeatNum;
                }
        }
        // Modes not listed fall back to nine seats; an unknown level depends on what Find returns.
        return TexasPokerTableCapacity.Nine;
    }

    public static string GetTexasTableResource(TexasPokerModel model, int level)
    {
        switch (model)
        {
            case TexasPokerModel.AutoMatch:
            case TexasPokerModel.Normal:
                {
                    // Uses the same per-mode table lookup as GetTexasPlayerNumber, so the two stay
                    // consistent for a given mode and level.
                    return D_Normal_Table.Find(level).TableResource;
                }
            case TexasPokerModel.Dush:
                {
                    return D_Dash_Table.Find(level).TableResource;
                }
            case TexasPokerModel.Knockout:
                {
                    return D_Knockout_Table.Find(level).TableResource;
                }
            case TexasPokerModel.Championship:
                {
                    return D_Champion_Table.Find(level).TableResource;
                }
        }
        // Unlike the seat count, modes not listed give null rather than a default.
        return null;
    }

    public static string AddCurrencySymbol(this double value)
    {
        // The value is joined with its default ToString, so no rounding or fixed decimals apply
        // and the current culture's format is used. For example, 1.5 gives the symbol followed by
        // "1.5".
        return SDKHelper.CurrencySymbol + value;
    }

    public static string AddCurrencySymbol(this float value)
    {
        return SDKHelper.CurrencySymbol + value;
    }

    public static string AddCurrencySymbol(this int value)
    {
        return SDKHelper.CurrencySymbol + value;
    }

    public static bool IsZero(this float value)
    {
        // Values within 1e-5 of zero count as zero, to absorb float rounding.
        if (value >= -0.00001f && value <= 0.00001f)
        {
            // The bounds are inclusive, so exactly 0.00001f or -0.00001f also counts as zero.
            return true;
        }
        return false;
    }
}
