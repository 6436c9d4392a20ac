/// <summary>
/// One chip shop offer; Cash is in hundredths, the *Add fields are percents.
/// </summary>
public class RechargeChipInfo : XDatagramBean
{
    public int RechargeId;
    public string ProductId;
    /// <summary>
    /// Example: Cash 499 stands for 4.99.
    /// </summary>
    public int Cash;
    public long Chips;
    /// <summary>
    /// Example: RechargeAdd 20 means 20% more chips on this offer.
    /// </summary>
    public int RechargeAdd;
    public int VipChipAdd;
    public int VipExp;
    public int VipExpAdd;
    public string ChipImg;

    /// <summary>
    /// Reads the nine fields in the order Serialize writes them. Changing one method without the
    /// other shifts every later field.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out RechargeId);
        r.Read(out ProductId);
        r.Read(out Cash);
        r.Read(out Chips);
        r.Read(out RechargeAdd);
        r.Read(out VipChipAdd);
        r.Read(out VipExp);
        r.Read(out VipExpAdd);
        r.Read(out ChipImg);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(RechargeId);
        w.Write(ProductId);
        w.Write(Cash);
        w.Write(Chips);
        w.Write(RechargeAdd);
        w.Write(VipChipAdd);
        w.Write(VipExp);
        w.Write(VipExpAdd);
        w.Write(ChipImg);
    }
}
