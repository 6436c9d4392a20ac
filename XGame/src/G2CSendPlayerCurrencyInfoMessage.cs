/*
 * Message 1025 whose only payload is a list of PlayerAttributeInfo entries, written and read as
 * one list value. The list starts empty rather than null.
 */
using System.Collections.Generic;

public class G2CSendPlayerCurrencyInfoMessage : XDatagramMessage
{
    public List<PlayerAttributeInfo> PlayerAttributeInfo = new List<PlayerAttributeInfo>();

    public G2CSendPlayerCurrencyInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1025; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out PlayerAttributeInfo);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(PlayerAttributeInfo);
    }
}
