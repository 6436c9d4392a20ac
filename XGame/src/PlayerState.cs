/// <summary>
/// Numbered explicitly from zero; None is the default for an unset state.
/// </summary>
public enum PlayerState
{
    /** 空状态 */
    None = 0,

    /** 围观 */
    Watch = 1,

    /** 坐下 */
    Sit = 2,

    /** 入桌 */
    Exchange = 3,

    /** 游戏中 */
    Playing = 4,

    /** 离开 */
    AFK = 5,


}
