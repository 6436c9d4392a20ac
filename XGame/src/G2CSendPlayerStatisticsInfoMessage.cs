/// <summary>
/// Message 1034 carrying a PlayerId followed by a PlayerStatisticsInfo value, with that order kept
/// on both the read and write side.
/// </summary>
public class G2CSendPlayerStatisticsInfoMessage : XDatagramMessage
{
    public long PlayerId;
    public PlayerStatisticsInfo StatisticsInfo;

    public G2CSendPlayerStatisticsInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1034; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out PlayerId);
        r.Read(out StatisticsInfo);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(PlayerId);
        w.Write(StatisticsInfo);
    }
}
