/// <summary>
/// Casts each incoming datagram to its message type and forwards it to RechargeSystem; a datagram of the
/// wrong type is ignored.
/// </summary>
public class RechargeSystemHandler
{
    public static void G2CSendRechargeChipListHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendRechargeChipListMessage;
        if (msg != null) GameApp.RechargeSystem.G2CSendRechargeChipList(msg);
    }
}
