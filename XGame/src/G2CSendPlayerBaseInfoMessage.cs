/// <summary>
/// Message 1032 carrying a PlayerId, then base, champion and vip info objects. Deserialize reads
/// the four values in exactly the order Serialize writes them, so a new field must go in at the
/// same position in both.
/// </summary>
public class G2CSendPlayerBaseInfoMessage : XDatagramMessage
{
    public long PlayerId;
    public PlayerBaseInfo BaseInfo;
    public PlayerChampionInfo ChampionInfo;
    public PlayerVipInfo VipInfo;

    public G2CSendPlayerBaseInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1032; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out PlayerId);
        r.Read(out BaseInfo);
        r.Read(out ChampionInfo);
        r.Read(out VipInfo);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(PlayerId);
        w.Write(BaseInfo);
        w.Write(ChampionInfo);
        w.Write(VipInfo);
    }
}
