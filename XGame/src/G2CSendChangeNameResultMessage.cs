/// <summary>
/// Message 1039 whose only payload is one string, CurName, the same shape as the single string in
/// message 1026.
/// </summary>
public class G2CSendChangeNameResultMessage : XDatagramMessage
{
    public string CurName;

    public G2CSendChangeNameResultMessage()
    {
    }

    public override short MessageId
    {
        get { return 1039; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out CurName);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(CurName);
    }
}
