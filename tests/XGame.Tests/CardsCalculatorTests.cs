using Xunit;

public class CardsCalculatorTests
{
    // "AS" -> 0x1E: suit S=1 H=2 D=3 C=4 in the high nibble, rank 2-14 in the low nibble.
    static sbyte[] C(string cards)
    {
        var parts = cards.Split(' ');
        var codes = new sbyte[parts.Length];
        for (int i = 0; i < parts.Length; i++)
            codes[i] = (sbyte)((" SHDC".IndexOf(parts[i][1]) << 4) | " 23456789TJQKA".IndexOf(parts[i][0]) + 1);
        return codes;
    }

    static TXCardsCalculator Calc(string board, string hand)
    {
        return TXCardsCalculator.CalcBestCards(C(board), C(hand));
    }

    [Fact]
    public void RanksHandsAsHoldemRules()
    {
        Assert.Null(TXCardsCalculator.CalcBestCards(new sbyte[0], new sbyte[0]));
        Assert.Equal(TextasPokerCombination.NONE, TXCardsCalculator.GetCardRank(0));

        var expected = new[]
        {
            ("2S 5H 9D JC KS", TextasPokerCombination.HIGH_CARD),
            ("2S 2H 9D JC KS", TextasPokerCombination.ONE_PAIR),
            ("2S 2H 9D 9C KS", TextasPokerCombination.TWO_PAIR),
            ("2S 2H 2D 9C KS", TextasPokerCombination.THREE_OF_A_KIND),
            ("5S 6H 7D 8C 9S", TextasPokerCombination.STRAIGHT),
            ("2H 5H 9H JH KH", TextasPokerCombination.FLUSH),
            ("2S 2H 2D 9C 9S", TextasPokerCombination.FULL_HOUSE),
            ("2S 2H 2D 2C KS", TextasPokerCombination.FOUR_OF_A_KIND),
            ("5D 6D 7D 8D 9D", TextasPokerCombination.STRAIGHT_FLUSH),
            ("TC JC QC KC AC", TextasPokerCombination.ROYAL_FLUSH),
        };
        long last = 0;
        foreach (var (cards, rank) in expected)
        {
            var calc = Calc(cards.Substring(0, 8), cards.Substring(9));
            Assert.Equal(rank, calc.Rank);
            Assert.Equal(rank, TXCardsCalculator.GetCardRank(calc.Evaluator));
            Assert.True(calc.Evaluator > last);
            last = calc.Evaluator;
        }

        // Ace-low straight: the ace plays last and the wheel loses to a six-high straight.
        var wheel = Calc("AS 2H 3D", "4C 5S");
        Assert.Equal(TextasPokerCombination.STRAIGHT, wheel.Rank);
        Assert.Equal(C("5S 4C 3D 2H AS"), wheel.Cards);
        Assert.True(Calc("2H 3D 4C", "5S 6H").Evaluator > wheel.Evaluator);

        // Kickers decide between equal pairs; the pair is the iconic part.
        var kingKicker = Calc("9S 9H 2D", "KC 4S");
        Assert.Equal(C("9S 9H"), kingKicker.IconicCards);
        Assert.True(kingKicker.Evaluator > Calc("9D 9C 2H", "QC 4D").Evaluator);

        // Best five of seven: a flush on board plus hand beats the pair it also holds.
        var seven = Calc("2H 7H 9H JC KS", "KH 4H");
        Assert.Equal(TextasPokerCombination.FLUSH, seven.Rank);
        Assert.Equal(C("KH 9H 7H 4H 2H"), seven.Cards);

        // Two hand cards before the flop: a pocket pair.
        Assert.Equal(TextasPokerCombination.ONE_PAIR, TXCardsCalculator.CalcBestCards(null, C("AS AH")).Rank);
    }
}
