/// <summary>
/// Message 1026 whose whole payload is one string, NewName, written by Serialize and read back by
/// Deserialize.
/// </summary>
public class C2GChangeNameMessage : XDatagramMessage
{
    public string NewName;

    public C2GChangeNameMessage()
    {
    }

    public override short MessageId
    {
        get { return 1026; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out NewName);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(NewName);
    }
}
