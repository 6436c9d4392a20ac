/*
 * Wire-serializable base types; messages also expose the id used for framing and lookup.
 */
using System;

public abstract class XDatagramBean
{
    public abstract void Serialize(XDatagramWriter w);

    public abstract void Deserialize(XDatagramReader r);
}

public abstract class XDatagramMessage : XDatagramBean
{
    public abstract Int16 MessageId { get; }
}
