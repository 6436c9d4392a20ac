/// <summary>
/// A friend, or a player inviting to a table: OnlineState 1 is online; a TableToken means playing at that table.
/// </summary>
public class FriendBrief : XDatagramBean
{
    public long PlayerId;
    public string Name;
    public int Level;
    public long Chips;
    public int VipLevel;
    public string HeadIcon;
    public int ShowWatch;
    public int OnlineState;
    public int FightServerId;
    public string TableToken;
    public long BigBlind;
    public int SumSeat;
    public int RemainSeat;

    /// <summary>
    /// Fields are read in exactly the order Serialize writes them. Adding, removing or reordering a
    /// field has to be done in both methods and in whatever writes this data, or every later field
    /// is read from the wrong bytes.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out PlayerId);
        r.Read(out Name);
        r.Read(out Level);
        r.Read(out Chips);
        r.Read(out VipLevel);
        r.Read(out HeadIcon);
        r.Read(out ShowWatch);
        r.Read(out OnlineState);
        r.Read(out FightServerId);
        r.Read(out TableToken);
        r.Read(out BigBlind);
        r.Read(out SumSeat);
        r.Read(out RemainSeat);
    }

    /// <summary>
    /// Writes the same thirteen fields, in the same order that Deserialize reads them.
    /// </summary>
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(PlayerId);
        w.Write(Name);
        w.Write(Level);
        w.Write(Chips);
        w.Write(VipLevel);
        w.Write(HeadIcon);
        w.Write(ShowWatch);
        w.Write(OnlineState);
        w.Write(FightServerId);
        w.Write(TableToken);
        w.Write(BigBlind);
        w.Write(SumSeat);
        w.Write(RemainSeat);
    }
}
