/*
 * Message 1028 carrying a list of int head icon ids, written and read as one list value. The list
 * starts empty rather than null.
 */
using System.Collections.Generic;

public class G2CResMyHeadIconsMessage : XDatagramMessage
{
    public List<int> HeadIconList = new List<int>();

    public G2CResMyHeadIconsMessage()
    {
    }

    public override short MessageId
    {
        get { return 1028; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out HeadIconList);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(HeadIconList);
    }
}
