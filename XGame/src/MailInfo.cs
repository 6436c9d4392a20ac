/// <summary>
/// A mail: its D_Mail config and the parameter of its title text.
/// </summary>
public class MailInfo : XDatagramBean
{
    public long MailId;
    public int ConfigId;
    public string TitleParam;
    public long CreateTime;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out MailId);
        r.Read(out ConfigId);
        r.Read(out TitleParam);
        r.Read(out CreateTime);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(MailId);
        w.Write(ConfigId);
        w.Write(TitleParam);
        w.Write(CreateTime);
    }
}
