/// <summary>
/// Casts an incoming draw-ad info message and passes it to the ad system.
/// </summary>
public class AdviseSystemHandler
{
    public static void G2CSendDrawAdInfoHandler(XDatagramMessage param)
    {
        G2CSendDrawAdInfoMessage msg = param as G2CSendDrawAdInfoMessage;
        GameApp.ADSystem.G2CSendDrawAdInfo(msg);
    }
}
