using System.Collections.Generic;

/// <summary>
/// The chip shop offers and the player's total recharge bonus percent.
/// </summary>
public class G2CSendRechargeChipListMessage : XDatagramMessage
{
    public const short OP = 5377;
    public override short MessageId { get { return OP; } }
    public int TotalAdd;
    public List<RechargeChipInfo> Chips;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out TotalAdd);
        r.Read(out Chips);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(TotalAdd);
        w.Write(Chips);
    }
}
