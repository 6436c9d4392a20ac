using System.Collections.Generic;

/// <summary>
/// The friend list, and the friends already sent chips today.
/// </summary>
public class G2CSendFriendListMessage : XDatagramMessage
{
    public const short OP = 801;
    public override short MessageId { get { return OP; } }
    public List<FriendBrief> Friends;
    public List<long> SendChipsList;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Friends);
        r.Read(out SendChipsList);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Friends);
        w.Write(SendChipsList);
    }
}
