using System.Collections.Generic;

/// <summary>
/// Hold'em hand evaluator: the best five of up to seven cards (card byte: suit in the high nibble,
/// rank 2-14 in the low nibble). Evaluator = combination &lt;&lt; 20 | the five ranks, one nibble each,
/// in ranking order (an ace-low straight counts its ace as 1), so a higher value is a better hand.
/// </summary>
public class TXCardsCalculator
{
    private const int COMBINATION_SHIFT = 20;

    public TextasPokerCombination Rank { get; private set; }
    /// <summary>The best cards, the combination's cards first, then the kickers.</summary>
    public sbyte[] Cards { get; private set; }
    /// <summary>The cards that make the combination, e.g. the two cards of one pair.</summary>
    public sbyte[] IconicCards { get; private set; }
    public long Evaluator { get; private set; }

    /// <summary>No cards at all gives null; fewer than five cards are ranked as they are.</summary>
    public static TXCardsCalculator CalcBestCards(sbyte[] board, sbyte[] hand)
    {
        List<sbyte> all = new List<sbyte>();
        if (board != null) all.AddRange(board);
        if (hand != null) all.AddRange(hand);
        if (all.Count == 0) return null;
        TXCardsCalculator best = null;
        int n = all.Count, k = n < 5 ? n : 5;
        int[] idx = new int[k];
        for (int i = 0; i < k; i++) idx[i] = i;
        sbyte[] pick = new sbyte[k];
        while (true)
        {
            for (int i = 0; i < k; i++) pick[i] = all[idx[i]];
            TXCardsCalculator calc = Evaluate(pick);
            if (best == null || calc.Evaluator > best.Evaluator) best = calc;
            // next combination of k indexes out of n
            int j = k - 1;
            while (j >= 0 && idx[j] == n - k + j) j--;
            if (j < 0) break;
            idx[j]++;
            for (int i = j + 1; i < k; i++) idx[i] = idx[i - 1] + 1;
        }
        return best;
    }

    /// <summary>The server's CardEvaluator to its combination; 0 (cards not shown) gives NONE.</summary>
    public static TextasPokerCombination GetCardRank(long evaluator)
    {
        long comb = evaluator > 0 ? evaluator >> COMBINATION_SHIFT : 0;
        return comb >= (long)TextasPokerCombination.HIGH_CARD && comb <= (long)TextasPokerCombination.ROYAL_FLUSH ? (TextasPokerCombination)comb : TextasPokerCombination.NONE;
    }

    private static int RankOf(sbyte card)
    {
        return card & 0x0F;
    }

    private static TXCardsCalculator Evaluate(sbyte[] pick)
    {
        List<sbyte> cards = new List<sbyte>(pick);
        Dictionary<int, int> counts = new Dictionary<int, int>();
        foreach (sbyte c in cards)
        {
            int count;
            counts.TryGetValue(RankOf(c), out count);
            counts[RankOf(c)] = count + 1;
        }
        // Cards of bigger groups first, then higher ranks.
        cards.Sort((a, b) => counts[RankOf(a)] != counts[RankOf(b)] ? counts[RankOf(b)] - counts[RankOf(a)] : RankOf(b) - RankOf(a));
        int first = counts[RankOf(cards[0])];
        int second = cards.Count > first ? counts[RankOf(cards[first])] : 0;

        bool five = cards.Count == 5;
        bool flush = five && cards.TrueForAll(c => (c >> 4) == (cards[0] >> 4));
        bool straight = five && counts.Count == 5 && RankOf(cards[0]) - RankOf(cards[4]) == 4;
        bool wheel = five && counts.Count == 5 && RankOf(cards[0]) == (int)PokerNum.Ace && RankOf(cards[1]) == (int)PokerNum.Five;
        if (wheel)
        {
            // A-5-4-3-2: the ace plays low, so it goes last.
            cards.Add(cards[0]);
            cards.RemoveAt(0);
            straight = true;
        }

        TextasPokerCombination rank;
        if (straight && flush) rank = !wheel && RankOf(cards[0]) == (int)PokerNum.Ace ? TextasPokerCombination.ROYAL_FLUSH : TextasPokerCombination.STRAIGHT_FLUSH;
        else if (first == 4) rank = TextasPokerCombination.FOUR_OF_A_KIND;
        else if (first == 3 && second == 2) rank = TextasPokerCombination.FULL_HOUSE;
        else if (flush) rank = TextasPokerCombination.FLUSH;
        else if (straight) rank = TextasPokerCombination.STRAIGHT;
        else if (first == 3) rank = TextasPokerCombination.THREE_OF_A_KIND;
        else if (first == 2 && second == 2) rank = TextasPokerCombination.TWO_PAIR;
        else if (first == 2) rank = TextasPokerCombination.ONE_PAIR;
        else rank = TextasPokerCombination.HIGH_CARD;

        long evaluator = (long)rank;
        for (int i = 0; i < 5; i++)
        {
            int r = i < cards.Count ? RankOf(cards[i]) : 0;
            evaluator = (evaluator << 4) | (long)(wheel && r == (int)PokerNum.Ace ? 1 : r);
        }
        // The cards of the pairs, trips or quads; all five for a straight or flush; the top card otherwise.
        int iconic = straight || flush ? 5 : first == 1 ? 1 : first + (second >= 2 ? second : 0);
        return new TXCardsCalculator
        {
            Rank = rank,
            Cards = cards.ToArray(),
            IconicCards = cards.GetRange(0, iconic).ToArray(),
            Evaluator = evaluator,
        };
    }
}
