/// <summary>
/// One rank row: CreateTime in milliseconds, TableType a TexasPokerModel, CardRank a TextasPokerCombination.
/// </summary>
public class RankInfo : XDatagramBean
{
    public long PlayerId;
    public string Name;
    public string HeadIcon;
    public long CreateTime;
    public int TableType;
    public int CardRank;
    /// <summary>
    /// Panel_Rank shows this as chips or as a win count, depending on which list it belongs to.
    /// </summary>
    public long Value;

    /// <summary>
    /// Reads the fields in the order Serialize writes them, so both methods must change together.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out PlayerId);
        r.Read(out Name);
        r.Read(out HeadIcon);
        r.Read(out CreateTime);
        r.Read(out TableType);
        r.Read(out CardRank);
        r.Read(out Value);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(PlayerId);
        w.Write(Name);
        w.Write(HeadIcon);
        w.Write(CreateTime);
        w.Write(TableType);
        w.Write(CardRank);
        w.Write(Value);
    }
}
