/// <summary>
/// The three containers of GameGui, from bottom to top.
/// </summary>
public enum GameUILayer
{
    FIXED,
    POPUP,
    TOP,
}
