/*
 * Maps 16-bit message ids to message types and optional handlers, and frames messages as
 * [length:2][id:2][body] with length equal to body bytes plus 2. ReadingMessage takes one frame
 * out of an accumulating MemoryStream and returns its id-and-body bytes; DeserializeMessage then
 * looks up the id and lets the created message read its own fields. An id must be registered
 * before a frame carrying it is decoded. TrafficStatistics adds up every frame sent or read,
 * headers included.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class XMessagePool
{
    /// <summary>
    /// Both dictionaries share keys; RegisterMessage and Clear keep them in step.
    /// </summary>
    private Dictionary<Int16, Type> mMessagesPool = new Dictionary<Int16, Type>();
    private Dictionary<Int16, Action<XDatagramMessage>> mHandlerPool = new Dictionary<short, Action<XDatagramMessage>>();

    /// <summary>
    /// A plain public counter updated without locking.
    /// </summary>
    public ulong TrafficStatistics = 0;

    public XMessagePool() { }
    /// <summary>
    /// 注册消息对应的类型。
    /// 同时可以设置一个默认的处理方法。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="id"></param>
    /// <param name="action"></param>
    public void RegisterMessage<T>(Int16 id, Action<XDatagramMessage> action)
        where T : XDatagramMessage
    {
        Type type = typeof(T);
        // A duplicate id only warns; the later call replaces both the type and the handler.
        if (mMessagesPool.ContainsKey(id) || mHandlerPool.ContainsKey(id))
            XDebug.LogWarning("A same message has registered. type=" + type.Name + ", dmid=" + id);
        mMessagesPool[id] = type;
        mHandlerPool[id] = action;
    }

    /// <summary>
    /// 获取消息对应的处理器
    /// </summary>
    /// <param name="messageId"></param>
    /// <returns></returns>
    public Action<XDatagramMessage> GetHandler(Int16 messageId)
    {
        Action<XDatagramMessage> handle;
        // Null comes back both for an unknown id and for an id registered with a null action.
        mHandlerPool.TryGetValue(messageId, out handle);
        return handle;
    }

    /// <summary>
    /// 获取消息的数据包类型
    /// </summary>
    /// <param name="messageId"></param>
    /// <returns></returns>
    public Type GetMessageType(Int16 messageId)
    {
        Type type = null;
        mMessagesPool.TryGetValue(messageId, out type);
        return type;
    }

    /// <summary>
    /// 清除池
    /// </summary>
    public void Clear()
    {
        mMessagesPool.Clear();
        mHandlerPool.Clear();
    }

    /// <summary>
    /// 序列化消息
    /// </summary>
    /// <param name="message"></param>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public bool SerializeMessage(XDatagramMessage message, out byte[] bytes)
    {
        using (MemoryStream mstr = new MemoryStream())
        {
            using (XDatagramWriter datagram = new XDatagramWriter(mstr))
            {
                // The body is written first so its byte length is known before the header.
                message.Serialize(datagram);
                bytes = mstr.ToArray();
                // Rewinding makes the 4-byte header overwrite the start of the body, and the whole
                // body is then written again after it, so a 10-byte body ends as a 14-byte frame.
                mstr.Position = 0;

                //先压入length(length实际上值length+2)
                //    bit  8   8   16 32
                //不采用压缩算法时候的报文长度 = 8+8+16+BodyLength*8
                //长度位 先写入BodyLength+2 （MessageId的16位长度，服务器读取完之后自动减去MessageId的16位长度）
                ushort length = (ushort)(bytes.Length + 2);

                #region 写入头长度标志
                // On little-endian hosts the high byte goes first: a 10-byte body with id 5 gives
                // 00 0C 00 05 before the body.
                if (BitConverter.IsLittleEndian)
                {
                    datagram.Write((byte)(length >> 8));
                    datagram.Write((byte)(length & 0xff));
                    //写入消息id （MessageId是根据虚拟方法得到的 也就是通过XDatagramMessage类的对象调用虚拟方法）
                    length = (ushort)(message.MessageId);
                    datagram.Write((byte)(length >> 8));
                    datagram.Write((byte)(length & 0xff));
                }
                else
                {
                    datagram.Write((byte)(length & 0xff));
                    datagram.Write((byte)(length >> 8));
                    //写入消息id
                    length = (ushort)(message.MessageId);
                    datagram.Write((byte)(length & 0xff));
                    datagram.Write((byte)(length >> 8));
                }
                #endregion

                //写入正文
                datagram.Write(bytes);
                // Flushing pushes the BinaryWriter's data into the MemoryStream before ToArray
                // reads it.
                datagram.Flush();
                //返回
                bytes = mstr.ToArray();
                // Counts the full frame, header and body.
                this.TrafficStatistics += (ulong)bytes.LongLength;
                return true;
            }
        }
    }


    /// <summary>
    /// 反序列化消息
    /// </summary>
    /// <param name="data"></param>
    /// <param name="msg"></param>
    /// <returns></returns>
    public bool DeserializeMessage(byte[] data, out XDatagramMessage msg)
    {
        using (XDatagramReader datagram = new XDatagramReader(new MemoryStream(data)))
        {
            short mid;
            if (BitConverter.IsLittleEndian)
            {
                // Operands are evaluated left to right, so the first byte read is the high byte:
                // 00 05 gives id 5.
                mid = (short)((datagram.ReadByte() << 8) | datagram.ReadByte());
            }
            else
            {
                mid = (short)(datagram.ReadByte() | (datagram.ReadByte() << 8));
            }

            Type messageType = this.GetMessageType(mid);

            if (messageType == null)
            {
                // An id that was never registered, such as 2 from the built-in set, throws here.
                throw new Exception("message not found for messageId = 0x" + mid.ToString("X4"));
            }
            // Activator needs a public parameterless constructor, which each built-in message has.
            object raw_msg = Activator.CreateInstance(messageType);
            if (raw_msg == null)
            {
                throw new Exception("Activator.CreateInstance fail for type = " + messageType.ToString());
            }
            msg = raw_msg as XDatagramMessage;
            if (msg == null)
            {
                throw new Exception("raw_msg convert to XDatagramMessage fail for type = " + messageType.ToString());
            }

            try
            {
                msg.Deserialize(datagram);
            }
            catch
            {
                // The original exception is replaced; only the message type is reported.
                throw new Exception("message deserialize error in type:" + messageType.ToString());
            }
            if (datagram.BaseStream.Position != datagram.BaseStream.Length)
            {
                // Leftover bytes after Deserialize reject the message; too few bytes already fail
                // inside Deserialize.
                throw new Exception("message dose not match in type:" + messageType.ToString());
            }
            return true;
        }
    }

    /// <summary>
    /// 读取一条消息
    /// </summary>
    /// <param name="data">数据源</param>
    /// <param name="bytes">流中读取的数据 byte</param>
    /// <returns>是否读取到完整的消息</returns>
    public bool ReadingMessage(MemoryStream data, out byte[] bytes)
    {
        bytes = null;
        //尚不足2个字节时候无法读取到长度
        if (data.Length - data.Position < 2)
        {
            // Fewer than 2 bytes cannot hold the length, so the caller waits for more data.
            return false;
        }
        //记录当前位置
        long position = data.Position;
        byte[] len_bytes = new byte[2];
        // Reading advances the stream; the saved position lets an incomplete frame be rolled back.
        data.Read(len_bytes, 0, 2);

        //从头开始读取消息体长度
        short length;

        if (BitConverter.IsLittleEndian)
            length = (short)((len_bytes[0] << 8) | len_bytes[1]);
        else
            length = (short)((len_bytes[1] << 8) | len_bytes[0]);

        //消息体长度不能小于0
        if (length < 0)
        {
            // A first byte with its high bit set means more than 32767 and reads as negative; this
            // throws without restoring the position.
            throw new Exception("message length has overflow to short !!");
        }
        //根据拿到得长度，判断是否足够读取
        if (data.Length - data.Position < length)
        {
            //回滚位置
            data.Position = position;
            // For example, a length of 12 with only 8 bytes left rewinds to before the length
            // field and returns false.
            return false;
        }
        bytes = new byte[length];
        data.Read(bytes, 0, length);
        // The 2 accounts for the length field, which is not part of bytes.
        this.TrafficStatistics += (ulong)length + 2;//累加流量统计

        return true;
    }
}
