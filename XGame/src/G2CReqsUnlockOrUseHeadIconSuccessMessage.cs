/// <summary>
/// Message 1030 whose whole payload is one int, HeadIconId, the same single field that message 1029
/// carries.
/// </summary>
public class G2CReqsUnlockOrUseHeadIconSuccessMessage : XDatagramMessage
{
    public int HeadIconId;

    public G2CReqsUnlockOrUseHeadIconSuccessMessage()
    {
    }

    public override short MessageId
    {
        get { return 1030; }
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
