/// <summary>
/// Message 1037 whose whole payload is one int, Show, written and read with no range check on its
/// value.
/// </summary>
public class C2GReqUpdateShowWatchMessage : XDatagramMessage
{
    public int Show;

    public C2GReqUpdateShowWatchMessage()
    {
    }

    public override short MessageId
    {
        get { return 1037; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Show);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Show);
    }
}
