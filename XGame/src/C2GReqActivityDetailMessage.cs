/// <summary>
/// Asks for one activity's detail.
/// </summary>
public class C2GReqActivityDetailMessage : XDatagramMessage
{
    /// <summary>
    /// The id that MessageId reports for this request type.
    /// </summary>
    public const short OP = 4864;
    public override short MessageId { get { return OP; } }
    public int ActivityId;

    /// <summary>
    /// Reads the single int, in the position where Serialize writes it.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out ActivityId);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(ActivityId);
    }
}
