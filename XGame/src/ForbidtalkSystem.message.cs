/// <summary>
/// 请求屏蔽
/// </summary>
public class C2GReqForbidTalkMessage : XDatagramMessage
{
    /// <summary>
    /// The account the request targets, sent as a single long; it is the only field on the wire.
    /// </summary>
    public long AccountId;

    /// <summary>
    /// Reads the fields in the same order that Serialize writes them; if the two drift apart, every
    /// following field is misread.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out AccountId);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(AccountId);
    }
    /// <summary>
    /// The request pair uses ids 6400 and 6401, and the result uses 6402.
    /// </summary>
    public override short MessageId { get { return 6400; } }
}

/// <summary>
/// 请求取消屏蔽
/// </summary>
public class C2GReqCancelForbidTalkMessage : XDatagramMessage
{
    public long AccountId;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out AccountId);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(AccountId);
    }
    public override short MessageId { get { return 6401; } }
}

/// <summary>
/// 返回屏蔽结果
/// </summary>
public class G2CSendFobidTalkResultMessage : XDatagramMessage
{
    public long AccountId;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out AccountId);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(AccountId);
    }
    /// <summary>
    /// Must equal the id passed to RegisterMessage in ForbidtalkSystemMessagePool, or received
    /// results will not be dispatched to this type.
    /// </summary>
    public override short MessageId { get { return 6402; } }
}
