/**
 * 牌桌容量玩家数
 */
public enum TexasPokerTableCapacity
{
    /** 五人桌 */
    Five = 5,
    /** 九人桌 */
    Nine = 9
}
