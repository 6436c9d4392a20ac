/// <summary>
/// Casts each incoming datagram to its message type and forwards it to RechargeSystem; a datagram of the
/// wrong type is ignored.
/// </summary>
public class RechargeSystemHandler
{
    public static void G2CSendRechargeChipListHandler(XDatagramMessage param)
    {
        var obj = param as G2CSendRechargeChipListMessage;
        if (obj != null) GameApp.RechargeSystem.G2CSendRechargeChipList(obj);
    }
}
