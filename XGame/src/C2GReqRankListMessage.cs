/// <summary>
/// Asks for a rank list (type: RankSystem.ERankType).
/// </summary>
public class C2GReqRankListMessage : XDatagramMessage
{
    public const short OP = 4096;
    public override short MessageId { get { return OP; } }
    public int RankType;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out RankType);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(RankType);
    }
}
