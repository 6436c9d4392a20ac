/*
 * Represents one playing card as a suit and rank, kept alongside a one-byte code that packs both.
 * Either constructor fills all three values, and static helpers read suit and rank straight from a
 * raw code. Text and sprite names are built from the same suit letter and rank text, so the
 * instance and static sprite name methods produce matching names for the same card.
 */
using System.Collections.Generic;

/// <summary>
/// 编码：低4位为点数，高4位表示种类，1为黑桃，2为红心，3为方块，4为梅花
/// </summary>
public class Poker
{
    private sbyte mCode;
    protected PokerSuit mSuit;
    protected PokerNum mNum;

    /// <summary>
    /// Splits the byte, so 0x25 (37) gives suit 2 and rank 5.
    /// </summary>
    public Poker(sbyte code)
    {
        Code = code;
        mSuit = (PokerSuit)(code >> 4);
        mNum = (PokerNum)(code & 0xf);
    }

    public Poker(PokerSuit suit, PokerNum num)
    {
        mSuit = suit;
        mNum = num;
        // Inverse of the other constructor: suit 2 and rank 5 give 0x25.
        Code = (sbyte)(((int)suit << 4) | (int)num);
    }

    public static PokerNum GetPokerNum(int code)
    {
        return (PokerNum)(code & 0xf);
    }

    public static PokerSuit GetPokerSuit(int code)
    {
        return (PokerSuit)(code >> 4);
    }

    /// <summary>
    /// Setting rank or suit leaves Code unchanged, so the two can disagree afterwards.
    /// </summary>
    public PokerNum PokerNum
    {
        get { return mNum; }
        set { mNum = value; }
    }

    public PokerSuit PokerSuit
    {
        get { return mSuit; }
        set { mSuit = value; }
    }

    public sbyte Code
    {
        get { return mCode; }
        set { mCode = value; }
    }

    public readonly static string[] PokerSuitUnicodes = {"♠", "♥", "♦", "♣"};

    /// <summary>
    /// 转成扑克的文字，可选带颜色
    /// </summary>
    /// <returns></returns>
    public string ToString(bool withColor = false)
    {
        // The symbol array is indexed by suit value minus one, so suit 1 takes the first symbol
        // and a suit outside 1 to 4 throws an index error.
        var ret = GetNumString(mNum) + PokerSuitUnicodes[(int)mSuit - 1];
        // Color tags use Unity rich text; hearts and diamonds are wrapped in red, all other suits
        // in black.
        return withColor ? ((mSuit == PokerSuit.Heart || mSuit == PokerSuit.Diamond) ? "<color=#ff0000ff>" + ret + "</color>" : "<color=#000000ff>" + ret + "</color>") : ret;
    }

    public string GetSpriteName(bool smallOne = false)
    {
        // Builds names such as poker_M_S_A for a large ace of spades; smallOne switches M to S.
        return string.Format("poker_{0}_{1}_{2}", smallOne ? "S" : "M", GetSuitShortName(PokerSuit), GetNumString(PokerNum));
    }

    public static string GetSpriteName(PokerSuit PokerSuit, PokerNum PokerNum, bool smallOne = false)
    {
        return string.Format("poker_{0}_{1}_{2}", smallOne ? "S" : "M", GetSuitShortName(PokerSuit), GetNumString(PokerNum));
    }

    public static string GetSpriteName(sbyte code, bool smallOne = false)
    {
        return string.Format("poker_{0}_{1}_{2}", smallOne ? "S" : "M", GetSuitShortName(GetPokerSuit(code)), GetNumString(GetPokerNum(code)));
    }

    private static string GetSuitShortName(PokerSuit PokerSuit)
    {
        switch (PokerSuit)
        {
            case PokerSuit.Spade:
                return "S";
            case PokerSuit.Heart:
                return "H";
            case PokerSuit.Diamond:
                return "D";
            case PokerSuit.Club:
                return "C";
            default:
                return string.Empty;
        }
    }

    private static string GetNumString(PokerNum PokerNum)
    {
        switch (PokerNum)
        {
            case PokerNum.Ace:
                return "A";
            case PokerNum.Two:
            case PokerNum.Three:
            case PokerNum.Four:
            case PokerNum.Five:
            case PokerNum.Six:
            case PokerNum.Seven:
            case PokerNum.Eight:
            case PokerNum.Nine:
            case PokerNum.Ten:
                // Ranks two to ten return the enum's own integer as text.
                return ((int)PokerNum).ToString();
            case PokerNum.Jack:
                return "J";
            case PokerNum.Queue:
                return "Q";
            case PokerNum.King:
                return "K";
            case PokerNum.Joker:
                return "JOKER";
            default:
                return string.Empty;
        }
    }
}
