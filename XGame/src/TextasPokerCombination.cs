/// <summary>
/// Hold'em hand combinations from weakest to strongest; Panel_TxCombination shows row 10 - value.
/// </summary>
public enum TextasPokerCombination
{
    NONE = 0,
    HIGH_CARD = 1,
    ONE_PAIR = 2,
    TWO_PAIR = 3,
    THREE_OF_A_KIND = 4,
    STRAIGHT = 5,
    FLUSH = 6,
    FULL_HOUSE = 7,
    FOUR_OF_A_KIND = 8,
    STRAIGHT_FLUSH = 9,
    ROYAL_FLUSH = 10,
}
