/// <summary>
/// Message 1027 with no fields, so Serialize and Deserialize leave the payload empty and the id
/// alone carries it.
/// </summary>
public class C2GReqMyHeadIconsMessage : XDatagramMessage
{
    public C2GReqMyHeadIconsMessage()
    {
    }

    public override short MessageId
    {
        get { return 1027; }
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}
