/// <summary>
/// How NoticeSystem shows a server notice; any other value (such as 2) opens the notice dialog.
/// </summary>
public enum SystemNoticeTpye
{
    L_SYSTEM_INFO = 0,
    HORIZONTAL_SCROLL = 1,
}
