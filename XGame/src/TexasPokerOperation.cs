/**
	 * 德州扑克牌局动作枚举
	 */
public enum TexasPokerOperation
{
    //匹配
    Exchange = 0,
    //退出
    Return = 1,
    /// <summary>
    /// None sits at 2, between the table actions and the betting actions, so values are not ordered
    /// by meaning.
    /// </summary>
    None = 2,
    /** 盲注*/
    Blind = 3,
    /** 弃牌 */
    Fold = 4,
    /** 全压 */
    AllIn = 5,
    /** 加注 */
    Raise = 6,
    /**跟注(出筹码-继续下注)*/
    Call = 7,
    /**过牌*/
    Check = 8,
    /** 大盲注跟注*/
    Bet = 9
}
