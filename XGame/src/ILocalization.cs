/// <summary>
/// A view that refreshes its texts when the language changes (ConfigSystem broadcasts
/// "OnLocalization" under the main canvas).
/// </summary>
public interface ILocalization
{
    void OnLocalization();
}
