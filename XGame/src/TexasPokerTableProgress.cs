/**
	 * 德州扑克桌牌流程
	 */
public enum TexasPokerTableProgress 
{
    /** 等待开始 */
    WAIT_FOR_START = 0,
    /** 发底牌 */
    PRE_FLOP = 1,
    /** 下注圈PRE_FLOP */
    BETTING_ROUND_PRE_FLOP = 2,
    /** 发前3张公牌 */
    FLOP_ROUND = 3,
    /** 下注圈FLOP_ROUND */
    BETTING_ROUND_FLOP_ROUND = 4,
    /** 发第4张公牌 */
    TURN_ROUND = 5,
    /** 下注圈TURN_ROUND */
    BETTING_ROUND_TURN_ROUND = 6,
    /** 发第5张公牌 */
    RIVER_ROUND = 7,
    /** 下注圈RIVER_ROUND */
    BETTING_ROUND_RIVER_ROUND = 8,
    /** 结算 */
    CLEARING = 9
}
