/// <summary>
/// 游戏模式
/// 
/// </summary>
public enum TexasPokerModel  {

    /// <summary>
    /// Explicit numbers fix each mode's value independent of declaration order.
    /// </summary>
    AutoMatch=0,
    Normal=1,
    Dush=2,
    Knockout=3,
    Championship=4,

}
