/// <summary>
/// One reward entry of a message: the attribute type and its count.
/// </summary>
public class Rewards : XDatagramBean
{
    public int Type;
    public long Count;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Type);
        r.Read(out Count);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Type);
        w.Write(Count);
    }
}
