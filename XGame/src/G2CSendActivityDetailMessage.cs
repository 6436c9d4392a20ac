/// <summary>
/// One activity's detail; the server also sends it unasked to announce an activity.
/// </summary>
public class G2CSendActivityDetailMessage : XDatagramMessage
{
    public const short OP = 4865;
    public override short MessageId { get { return OP; } }
    public ActivityVo Activity;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Activity);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Activity);
    }
}
