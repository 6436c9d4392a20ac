/// <summary>
/// Asks for the chip shop offers.
/// </summary>
public class C2GReqRechargeChipListMessage : XDatagramMessage
{
    public const short OP = 5376;
    public override short MessageId { get { return OP; } }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}
