/// <summary>
/// Message 1029 whose whole payload is one int, HeadIconId, written and read with no other fields
/// and no range check.
/// </summary>
public class C2GReqUnlockOrUseHeadIconMessage : XDatagramMessage
{
    public int HeadIconId;

    public C2GReqUnlockOrUseHeadIconMessage()
    {
    }

    public override short MessageId
    {
        get { return 1029; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out HeadIconId);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(HeadIconId);
    }
}
