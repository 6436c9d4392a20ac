// 花色
public enum PokerSuit
{
    // 黑-黑桃
    Spade = 0x01,
    // 红色-红心
    Heart = 0x02,
    // 红色-方块
    Diamond = 0x03,
    // 黑-梅花
    Club = 0x04
}
