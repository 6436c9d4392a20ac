/// <summary>
/// Message 1043 with no fields, so the payload is empty both ways and the id alone identifies it.
/// </summary>
public class C2GReqRenameCardInfoMessage : XDatagramMessage
{
    public C2GReqRenameCardInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1043; }
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}
