/*
 * Message 1794 carrying Stage, a list of Rewards and RemainTime. OnlineRewardSystem reads all
 * three to reset its stage, chip total and countdown.
 */
using System.Collections.Generic;

public class G2CSendOnlineRewardInfoMessage : XDatagramMessage
{
    public int Stage;
    public int RemainTime;
    public List<Rewards> RewardsList = new List<Rewards>();

    public G2CSendOnlineRewardInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1794; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        // The wire order is Stage, then the list, then RemainTime, which differs from the field
        // order. Serialize must keep this sequence.
        r.Read(out Stage);
        r.Read(out RewardsList);
        r.Read(out RemainTime);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Stage);
        w.Write(RewardsList);
        w.Write(RemainTime);
    }
}
