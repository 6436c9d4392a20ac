using System.Collections.Generic;

/// <summary>
/// A server notice: CustomContent, when set, replaces the localized text of NoticeId; Params are its format arguments.
/// </summary>
public class NoticeInfo : XDatagramBean
{
    public int NoticeId;
    public int NoticeType;
    public string CustomContent;
    public List<string> Params;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out NoticeId);
        r.Read(out NoticeType);
        r.Read(out CustomContent);
        r.Read(out Params);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(NoticeId);
        w.Write(NoticeType);
        w.Write(CustomContent);
        w.Write(Params);
    }
}
