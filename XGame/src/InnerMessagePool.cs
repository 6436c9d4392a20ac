/*
 * Defines five built-in datagram messages, each with a fixed id from 1 to 5, and registers those
 * with ids 1, 3 and 5 into an XMessagePool, so that received frames carrying those ids can be
 * turned into objects. Ids 2 and 4 stay unregistered: SerializeMessage can still frame them
 * because it reads MessageId from the instance, but DeserializeMessage throws for them.
 */
using System;

/// <summary>
/// 用于与服务器通讯的数据消息
/// </summary>
public class InnerMessagePool : IMessagePool {

    public InnerMessagePool() { }

    public void Register(XMessagePool pool)
    {
        // A null handler means GetHandler returns null for these ids; registering twice on the
        // same pool logs a warning and overwrites.
        pool.RegisterMessage<ResServerCypherMessage>(1, null);
        pool.RegisterMessage<ResCypherMatchedMessage>(3, null);
        pool.RegisterMessage<HeartServerMessage>(5, null);
    }
}

#region 内建消息

public class ResServerCypherMessage : XDatagramMessage
{
    public string Cypher;

    private Int16 messageId = 1;

    public ResServerCypherMessage() { }

    public override Int16 MessageId
    {
        get { return messageId; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        // Cypher is a length-prefixed UTF-8 string here, while the id-2 message carries an Int32.
        r.Read(out Cypher);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Cypher);
    }
}

public class ReqReturnCypherMessage : XDatagramMessage
{
    public Int32 Cypher;

    private Int16 messageId = 2;

    public ReqReturnCypherMessage() { }

    public override Int16 MessageId
    {
        get { return messageId; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Cypher);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Cypher);
    }
}

public class ResCypherMatchedMessage : XDatagramMessage
{
    private Int16 messageId = 3;

    public ResCypherMatchedMessage() { }

    public override Int16 MessageId
    {
        get { return messageId; }
    }

    /// <summary>
    /// With an empty body, DeserializeMessage accepts this id only when nothing follows the id,
    /// because it requires the stream to be fully consumed.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}

public class HeartClientMessage : XDatagramMessage
{
    private Int16 messageId = 4;

    public HeartClientMessage() { }

    public override Int16 MessageId
    {
        get { return messageId; }
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}

public class HeartServerMessage : XDatagramMessage
{
    public Int64 ServerTime;

    private Int16 messageId = 5;

    public HeartServerMessage() { }

    public override Int16 MessageId
    {
        get { return messageId; }
    }

    public override void Deserialize(XDatagramReader r)
    {
        // ServerTime is an Int64, read as a 7-bit encoded long while the reader's compression flag
        // is on.
        r.Read(out ServerTime);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(ServerTime);
    }
}

#endregion
