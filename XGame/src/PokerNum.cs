// 点数: the low nibble of the card code
public enum PokerNum
{
    Two = 2,
    Three = 3,
    Four = 4,
    Five = 5,
    Six = 6,
    Seven = 7,
    Eight = 8,
    Nine = 9,
    Ten = 10,
    Jack = 11,
    Queue = 12,
    King = 13,
    Ace = 14,
    Joker = 0xF,
}
