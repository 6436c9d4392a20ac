/// <summary>
/// Message 1038 whose whole payload is one int, Show, the same single field that message 1037
/// carries.
/// </summary>
public class G2CSendShowWatchResultMessage : XDatagramMessage
{
    public int Show;

    public G2CSendShowWatchResultMessage()
    {
    }

    public override short MessageId
    {
        get { return 1038; }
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
