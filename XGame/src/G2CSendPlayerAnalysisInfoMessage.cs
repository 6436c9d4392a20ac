/// <summary>
/// Message 1036 carrying a PlayerId long followed by a PlayerAnalysisInfo value, with the same
/// order on the read and write side.
/// </summary>
public class G2CSendPlayerAnalysisInfoMessage : XDatagramMessage
{
    public long PlayerId;
    public PlayerAnalysisInfo AnalysisInfo;

    public G2CSendPlayerAnalysisInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1036; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out PlayerId);
        r.Read(out AnalysisInfo);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(PlayerId);
        w.Write(AnalysisInfo);
    }
}
