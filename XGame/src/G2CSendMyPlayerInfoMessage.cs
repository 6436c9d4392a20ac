/// <summary>
/// Message 1024 carrying one MyPlayerInfo value. Its layout is set by the reader and writer
/// overloads for that type.
/// </summary>
public class G2CSendMyPlayerInfoMessage : XDatagramMessage
{
    public MyPlayerInfo MyPlayerInfo;

    public G2CSendMyPlayerInfoMessage()
    {
    }

    public override short MessageId
    {
        get { return 1024; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out MyPlayerInfo);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(MyPlayerInfo);
    }
}
