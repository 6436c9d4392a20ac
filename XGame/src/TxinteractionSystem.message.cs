/*
 * Defines the wire form of the default-phrase request and its response. Each class writes its
 * fields in a fixed order, reads them back in that same order, and reports its own message id. The
 * response adds the sender's id and name ahead of the same Type and Id.
 */
using System;

/// <summary>
/// 请求默认语气
/// </summary>
public class C2FReqSendDefaultMessage : XDatagramMessage
{
    /// <summary>
    /// 类型
    /// </summary>
    public int Type;
    /// <summary>
    /// ID
    /// </summary>
    public int Id;

    /// <summary>
    /// Read order must stay Type then Id, matching Serialize.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Type);
        r.Read(out Id);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Type);
        w.Write(Id);
    }
    /// <summary>
    /// Request id 5120; the response uses the next id, 5121.
    /// </summary>
    public override short MessageId { get { return 5120; } }
}
/// <summary>
/// 返回默认语气
/// </summary>
public class F2CResSendDefaultMessage : XDatagramMessage
{
    /// <summary>
    /// 发送者ID
    /// </summary>
    public long SourceId;
    /// <summary>
    /// 发送者名称
    /// </summary>
    public string SourceName;
    /// <summary>
    /// 类型
    /// </summary>
    public int Type;
    /// <summary>
    /// ID
    /// </summary>
    public int Id;

    /// <summary>
    /// Order must match Serialize: SourceId, SourceName, Type, then Id.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out SourceId);
        r.Read(out SourceName);
        r.Read(out Type);
        r.Read(out Id);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(SourceId);
        w.Write(SourceName);
        w.Write(Type);
        w.Write(Id);
    }
    public override short MessageId { get { return 5121; } }
}
