using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

/// <summary>
/// 一个内部类型的数据包读取类。
/// 用法流程： 实例化 -> 读取 -> 移除(关闭/销毁)
/// 当数据包接收完毕后，你有责任优先取出身上的数据，
/// 然后将获取数据时产生的内存资源全部释放掉。
/// </summary>
public class XDatagramReader : IDisposable
{
    // 内部二进制流
    BinaryReader mReader = null;

    /// <summary>
    /// 压缩开关
    /// </summary>
    private bool UseCompress = true;

    public XDatagramReader(Stream inputStream)
    {
        // The stream is not copied, and reads advance its position directly.
        mReader = new BinaryReader(inputStream);
    }

    #region 二个特殊的读取数组的方法

    /// <summary>
    /// Reads the varint produced by the writer's 7-bit encoder. A sixth byte in the sequence throws
    /// FormatException instead of overflowing.
    /// </summary>
    protected internal Int32 Read7BitEncodedInt()
    {
        // Unlike writing, we can't delegate to the 64-bit read on
        // 64-bit platforms. The reason for this is that we want to
        // stop consuming bytes if we encounter an integer overflow.
        Int32 result = 0;
        Int32 shift = 0;

        // Read out an Int32 7 bits at a time. The high bit
        // of the byte when on means to continue reading more bytes.
        while (true)
        {
            // ReadByte handles end of stream cases for us.
            if (shift == 5 * 7)  // 5 bytes max per Int32, shift += 7
                throw new FormatException("Format_Bad7BitInt32");
            Byte b = ReadByte();
            // Each byte adds its low 7 bits at the current shift. For example, 0xAC 0x02 gives
            // 0x2C | (0x02 << 7) = 300.
            result |= (b & 0x7f) << shift;
            shift += 7;
            if ((b & 0x80) == 0)
                break;
        }
        return result;
    }

    /// <summary>
    /// Up to 10 bytes are allowed. The cast to Int64 comes before the shift so that bits above 31
    /// are kept.
    /// </summary>
    protected internal Int64 Read7BitEncodedLong()
    {
        Int64 result = 0;
        Int32 shift = 0;

        // Read out an Int64 7 bits at a time. The high bit
        // of the byte when on means to continue reading more bytes.
        while (true)
        {
            // ReadByte handles end of stream cases for us.
            if (shift == 10 * 7)  // 10 bytes max per Int64, shift += 7
                throw new FormatException("Format_Bad7BitInt64");
            Byte b = ReadByte();
            result |= ((Int64)(b & 0x7f) << shift);
            shift += 7;
            if ((b & 0x80) == 0)
                break;
        }
        return result;
    }

    #endregion

    #region 附加实现一个方法

    public int Read(byte[] data, int offset, int count)
    {
        return mReader.Read(data, offset, count);
    }
    #endregion

    #region 基础流 和 释放方法

    public Stream BaseStream
    {
        get { return mReader.BaseStream; }
    }

    public void Dispose()
    {
        if (mReader != null)
        {
            // Closing the BinaryReader closes the underlying stream as well.
            mReader.Close();
        }
    }



    #endregion

    #region byte[] [][]
    /// <summary>
    /// 读取一定长的字节
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    public byte[] ReadBytes(int count)
    {
        // This can return fewer bytes than count if the stream ends early. It does not throw.
        return mReader.ReadBytes(count);

    }
    #endregion

    #region T[]  List<T>
    /// <summary>
    /// 读取实体数组
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public T[] ReadArray<T>() where T : XDatagramBean, new()
    {
        // 获取列表元素个数
        short size = this.ReadShort();
        // The count read from the stream sets the size. A negative count makes the allocation
        // throw.
        T[] list = new T[size];
        // 逐个读取集合元素
        for (ushort i = 0; i < size; i++)
            this.Read<T>(out list[i]);

        return list;
    }
    /// <summary>
    /// 读取实体列表
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public List<T> ReadList<T>() where T : XDatagramBean, new()
    {
        // 获取列表元素个数
        short size = this.ReadShort();
        // A null element in the stream is added to the list as null.
        List<T> list = new List<T>();
        T item = null;
        // 逐个读取集合元素
        for (ushort i = 0; i < size; i++)
        {
            this.Read<T>(out item);
            list.Add(item);
        }
        return list;
    }
    #endregion

    #region string     List<string>
    /// <summary>
    /// 读取文本
    /// </summary>
    /// <returns></returns>
    public string ReadString()
    {
        //判断长度  大于等于0 开始读取数据   小于0 写入的时候为null
        int count = ReadInt();

        // A count of 0 gives an empty string. The writer never emits -1, so null strings come back
        // as empty.
        if (count == 0)
            return String.Empty;
        else if (count == -1)
            return null;

        // Any other negative count makes ReadBytes throw ArgumentOutOfRangeException.
        byte[] dataBytes = mReader.ReadBytes(count);
        return Encoding.UTF8.GetString(dataBytes, 0, dataBytes.Length);
    }
    #endregion
    #region   byte
    /// <summary>
    /// 读取字节
    /// </summary>
    /// <returns></returns>
    public Byte ReadByte()
    {
        return mReader.ReadByte();
    }
    #endregion
    #region sbyte
    /// <summary>
    /// 读取有符号字节
    /// </summary>
    /// <returns></returns>
    public SByte ReadSByte()
    {
        return mReader.ReadSByte();
    }
    #endregion
    #region short
    /// <summary>
    /// 读取短整型
    /// </summary>
    /// <returns></returns>
    public short ReadShort()
    {

        // The varint is read as an int and then truncated to 16 bits.
        if (UseCompress) return (short)ReadInt();
        else return IPAddress.NetworkToHostOrder(mReader.ReadInt16());
    }
    #endregion
    #region  ushorts
    /// <summary>
    /// 读取无符号短整形
    /// </summary>
    /// <returns></returns>
    public UInt16 ReadUShort()
    {
        if (UseCompress) return (ushort)ReadUInt();
        else return (UInt16)IPAddress.NetworkToHostOrder(mReader.ReadInt16());
    }
    #endregion
    #region Int
    /// <summary>
    /// 读取整型
    /// </summary>
    /// <returns></returns>
    public int ReadInt()
    {
        if (UseCompress) return Read7BitEncodedInt();
        else return IPAddress.NetworkToHostOrder(mReader.ReadInt32());
    }
    #endregion
    #region Uint
    /// <summary>
    /// 读取无符号整型
    /// </summary>
    /// <returns></returns>
    public uint ReadUInt()
    {
        // The writer cast uint to int before encoding, so this cast restores the original bits.
        if (UseCompress) return (uint)Read7BitEncodedInt();
        else return (uint)IPAddress.NetworkToHostOrder(mReader.ReadInt32());
    }
    #endregion
    #region Long
    /// <summary>
    /// 读取长整型
    /// </summary>
    /// <returns></returns>
    public Int64 ReadLong()
    {
        if (UseCompress) return Read7BitEncodedLong();
        else return IPAddress.NetworkToHostOrder(mReader.ReadInt64());
    }
    #endregion
    #region Ulong
    /// <summary>
    /// 读取无符号长整型
    /// </summary>
    /// <returns></returns>
    public UInt64 ReadULong()
    {
        if (UseCompress) return (ulong)Read7BitEncodedLong();
        else return (UInt64)IPAddress.NetworkToHostOrder(mReader.ReadInt64());
    }
    #endregion
    #region Float
    /// <summary>
    /// 读取浮点型
    /// </summary>
    /// <returns></returns>
    public float ReadFloat()
    {
        // The writer's culture-independent text; an empty string makes float.Parse throw
        // FormatException.
        string val = ReadString();
        return float.Parse(val, CultureInfo.InvariantCulture);
    }
    #endregion
    #region Double
    /// <summary>
    /// 读取双精度浮点型
    /// </summary>
    /// <returns></returns>
    public double ReadDouble()
    {

        string val = ReadString();
        return double.Parse(val, CultureInfo.InvariantCulture);
    }
    #endregion
    #region 写入对象的方法（Out）

    #region T[]
    /// <summary>
    /// 读取指定类型的数组
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="list"></param>
    public void Read<T>(out T[] list) where T : XDatagramBean, new()
    {

        list = ReadArray<T>();
    }
    #endregion
    #region string
    /// <summary>
    /// 读取文本
    /// </summary>
    /// <param name="data"></param>
    public void Read(out String data)
    {
        data = ReadString();
    }
    /// <summary>
    /// 读取文本列表
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<String> data)
    {
        data = new List<String>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadString());
    }
    #endregion
    #region  byte
    /// <summary>
    /// 读取字节
    /// </summary>
    /// <param name="data"></param>
    public void Read(out Byte data)
    {
        data = ReadByte();
    }
    /// <summary>
    /// 读取字节列表
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<Byte> data)
    {
        data = new List<Byte>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadByte());
    }
    #endregion
    #region  sbyte
    /// <summary>
    /// 读取有符号字节
    /// </summary>
    /// <param name="data"></param>
    public void Read(out SByte data)
    {
        data = ReadSByte();
    }
    /// <summary>
    /// 读取有符号字节列表
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<SByte> data)
    {
        data = new List<SByte>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadSByte());
    }
    #endregion
    #region short
    /// <summary>
    /// 读取短整型
    /// </summary>
    /// <param name="data"></param>
    public void Read(out short data)
    {
        data = ReadShort();
    }
    /// <summary>
    /// 读取短整型列表
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<short> data)
    {
        data = new List<short>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadShort());
    }
    #endregion
    #region ushort
    /// <summary>
    /// 读取无符号短整型
    /// </summary>
    /// <param name="data"></param>
    public void Read(out ushort data)
    {
        data = ReadUShort();
    }
    /// <summary>
    /// 读取无符号短整型列表
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<ushort> data)
    {
        data = new List<ushort>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadUShort());
    }
    #endregion
    #region Int
    /// <summary>
    /// 读取整数
    /// </summary>
    /// <param name="v"></param>
    public void Read(out int v)
    {
        v = ReadInt();
    }
    /// <summary>
    /// 读取整型列表
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<int> data)
    {
        data = new List<int>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadInt());
    }
    #endregion
    #region Uint
    /// <summary>
    /// 读取无符号整数
    /// </summary>
    /// <param name="data"></param>
    public void Read(out uint data)
    {
        data = ReadUInt();
    }
    /// <summary>
    /// 读取无符号整型列表
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<uint> data)
    {
        data = new List<uint>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadUInt());
    }
    #endregion
    #region Long
    /// <summary>
    /// 读取长整型
    /// </summary>
    /// <param name="v"></param>
    public void Read(out Int64 v)
    {
        v = ReadLong();
    }
    /// <summary>
    /// 读取长整型列表
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<Int64> data)
    {
        data = new List<Int64>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadLong());
    }
    #endregion
    #region Ulong
    /// <summary>
    /// 读取无符号长整型
    /// </summary>
    /// <param name="data"></param>
    public void Read(out UInt64 data)
    {
        data = ReadULong();
    }
    /// <summary>
    /// 读取无符号长整型列表
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<UInt64> data)
    {
        data = new List<UInt64>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadULong());
    }
    #endregion
    #region Float
    /// <summary>
    /// 读取浮点型
    /// </summary>
    /// <param name="data"></param>
    public void Read(out float data)
    {
        data = ReadFloat();
    }
    /// <summary>
    /// 读取浮点型队列
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<float> data)
    {
        data = new List<float>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadFloat());
    }
    #endregion
    #region Double
    /// <summary>
    /// 读取双精度浮点型
    /// </summary>
    /// <param name="data"></param>
    public void Read(out double data)
    {
        data = ReadDouble();
    }

    /// <summary>
    /// 读取双精度浮点型列表
    /// </summary>
    /// <param name="data"></param>
    public void Read(out List<double> data)
    {
        data = new List<double>();
        short size = ReadShort();

        for (short i = 0; i < size; i++)
            data.Add(ReadDouble());
    }
    #endregion
    #region 泛型 XDatagramBean
    /// <summary>
    /// 读取泛型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="data"></param>
    public void Read<T>(out T data) where T : XDatagramBean, new()
    {
        data = null;
        // Only a flag of exactly 1 builds an object. Any other value leaves data null and reads no
        // body.
        Byte objHeader = ReadByte();

        if (objHeader == 1)
        {
            data = new T();
            data.Deserialize(this);
        }
    }
    /// <summary>
    /// 读取泛型列表
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="vs"></param>
    public void Read<T>(out List<T> vs) where T : XDatagramBean, new()
    {
        vs = ReadList<T>();
    }
    #endregion
    #endregion
}
