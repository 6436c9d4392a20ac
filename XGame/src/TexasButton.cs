/**
 * 德州扑克Button按钮枚举
 */
public enum TexasButton
{
	/// <summary>
	/// Values are powers of two, so several buttons can be combined and tested as bit flags.
	/// </summary>
	None = 0,
	/** 弃牌 */
	Fold = 1,
	/** 过牌弃 */
	FoldCheck = 2,
	/** 过牌 */
	Check = 4,
	/** 跟注 */
	Call = 8,
	/** 任意跟 */
	CallAny = 16,
	/** 加注 */
	Raise = 32,
	/** 全押 */
	AllIn = 64
}
