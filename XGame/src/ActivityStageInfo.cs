/// <summary>
/// One stage of an activity: the recharge needed (negative: none), its bonus percent and VIP exp.
/// </summary>
public class ActivityStageInfo : XDatagramBean
{
    public long RechargeNum;
    public int RechargeAdd;
    public int VipExp;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out RechargeNum);
        r.Read(out RechargeAdd);
        r.Read(out VipExp);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(RechargeNum);
        w.Write(RechargeAdd);
        w.Write(VipExp);
    }
}
