/*
 * Carries one rank list together with the int type that RankSystem casts to ERankType to choose
 * where the list is stored. RankType is read before Ranks, in the order Serialize writes them.
 */
using System.Collections.Generic;

/// <summary>
/// A rank list, best first.
/// </summary>
public class G2CSendRankListMessage : XDatagramMessage
{
    public const short OP = 4097;
    public override short MessageId { get { return OP; } }
    public int RankType;
    public List<RankInfo> Ranks;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out RankType);
        r.Read(out Ranks);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(RankType);
        w.Write(Ranks);
    }
}
