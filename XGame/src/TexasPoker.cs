/*
 * Builds and decodes the cards of a Texas hold'em table, where a card is a one-byte code and a
 * hand travels as up to eight codes packed into a long. The two Parse overloads and both
 * constructors reject Joker cards. ParsePoker and ParseSByte unpack a long starting from its low
 * byte, while Pack builds one starting from its high byte. The two combination helpers map a
 * hand-rank enum to a localized name and to the number of cards that form that rank.
 */
using System.Collections.Generic;

public class TexasPoker : Poker
{
    /// <summary>
    /// Number of shared board cards on the table.
    /// </summary>
    public const int BOARD_TOTAL_NUM = 5;

    /// <summary>
    /// A low nibble of 0x0F marks a Joker in the code, so a code such as 0x1F throws here.
    /// </summary>
    public TexasPoker(sbyte code) : base(code)
    {
        if ((code & 0x0F) == 0x0F)
        {
            throw new System.ArgumentException("TexasPoker don't have the Joker");
        }
    }

    public TexasPoker(PokerSuit suit, PokerNum num) : base(suit, num)
    {
        if (num == PokerNum.Joker)
        {
            throw new System.ArgumentException("TexasPoker don't have the Joker");
        }
    }

    /// <summary>
    /// Range with int arguments excludes the upper bound, so suit falls in 1..4 and num in 2..14.
    /// Repeated calls can return the same card twice.
    /// </summary>
    public static Poker Random()
    {
        int suit = UnityEngine.Random.Range(1, 5);
        int num = UnityEngine.Random.Range(2, 15);
        return new TexasPoker((PokerSuit)suit, (PokerNum)num);
    }

    /// <summary>
    /// Reads byte 0 (lowest) up to byte 7 and stops at the first zero byte. A 0xFF byte, which is
    /// -1 as an sbyte, adds a null entry instead of a card. For example, 0xFF23 gives the card for
    /// 0x23 followed by null. Zero or negative input, meaning the top byte is 0x80 or above,
    /// returns an empty list.
    /// </summary>
    public static List<Poker> ParsePoker(long pokerCodes)
    {
        List<Poker> pokers = new List<Poker>();
        if (pokerCodes > 0)
        {
            for (int i = 0; i < sizeof(long); i++)
            {
                sbyte code = (sbyte)((pokerCodes >> i * 8) & 0xFF);
                if (code == 0)
                {
                    break;
                }
                if (code == -1)
                {
                    pokers.Add(null);
                }
                else
                {
                    pokers.Add(Parse(code));
                }
            }
        }
        return pokers;
    }

    /// <summary>
    /// Uses the same byte walk as ParsePoker but keeps the raw codes, so 0xFF stays in the list as
    /// -1 and no code is validated.
    /// </summary>
    public static List<sbyte> ParseSByte(long pokerCodes)
    {
        List<sbyte> pokers = new List<sbyte>();
        if (pokerCodes > 0)
        {
            for (int i = 0; i < sizeof(long); i++)
            {
                sbyte code = (sbyte)((pokerCodes >> i * 8) & 0xFF);
                if (code == 0)
                {
                    break;
                }
                else
                {
                    pokers.Add(code);
                }
            }
        }
        return pokers;
    }

    /// <summary>
    /// PokerCode to Poker
    /// </summary>
    public static Poker Parse(sbyte code)
    {
        return new TexasPoker(code);
    }

    public static Poker Parse(PokerSuit suit, PokerNum num)
    {
        return new TexasPoker(suit, num);
    }

    /// <summary>
    /// Each new card shifts the earlier ones up a byte, so the first card lands in the highest used
    /// byte. For example, Pack(0x12, 0x34) gives 0x1234, which ParsePoker reads back as 0x34 and
    /// then 0x12. Past eight cards, the earliest ones are shifted out. A null array gives 0.
    /// </summary>
    public static long Pack(params byte[] cards)
    {
        long codes = 0;
        if (cards != null)
        {
            for (int i = 0; i < cards.Length; i++)
            {
                codes <<= 8;
                codes |= cards[i];
            }
        }
        return codes;
    }

    /// <summary>
    /// Maps each rank to a localized text id. Any value not listed falls back to id 1031.
    /// </summary>
    public static string GetCombinationName(TextasPokerCombination comb)
    {
        switch (comb)
        {
            case TextasPokerCombination.HIGH_CARD:
                return XLocale.Lan(1021);
            case TextasPokerCombination.ONE_PAIR:
                return XLocale.Lan(1022);
            case TextasPokerCombination.TWO_PAIR:
                return XLocale.Lan(1023);
            case TextasPokerCombination.THREE_OF_A_KIND:
                return XLocale.Lan(1024);
            case TextasPokerCombination.STRAIGHT:
                return XLocale.Lan(1025);
            case TextasPokerCombination.FLUSH:
                return XLocale.Lan(1026);
            case TextasPokerCombination.FULL_HOUSE:
                return XLocale.Lan(1027);
            case TextasPokerCombination.FOUR_OF_A_KIND:
                return XLocale.Lan(1028);
            case TextasPokerCombination.STRAIGHT_FLUSH:
                return XLocale.Lan(1029);
            case TextasPokerCombination.ROYAL_FLUSH:
                return XLocale.Lan(1030);
            default:
                return XLocale.Lan(1031);
        }
    }

    /// <summary>
    /// Counts the cards that make up the rank. For example, TWO_PAIR is 4, and the five-card ranks
    /// are 5. An unknown value gives 0.
    /// </summary>
    public static int GetCombinationPokerNum(TextasPokerCombination comb)
    {
        switch (comb)
        {
            case TextasPokerCombination.HIGH_CARD:
                return 1;
            case TextasPokerCombination.ONE_PAIR:
                return 2;
            case TextasPokerCombination.THREE_OF_A_KIND:
                return 3;
            case TextasPokerCombination.TWO_PAIR:
            case TextasPokerCombination.FOUR_OF_A_KIND:
                return 4;
            case TextasPokerCombination.STRAIGHT:
            case TextasPokerCombination.FLUSH:
            case TextasPokerCombination.FULL_HOUSE:
            case TextasPokerCombination.STRAIGHT_FLUSH:
            case TextasPokerCombination.ROYAL_FLUSH:
                return 5;
            default:
                return 0;
        }
    }
}
