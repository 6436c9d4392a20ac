using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

/// <summary>
/// 一个内部类型的数据包数据写入类。
/// 用法流程： 实例化 -> 写入 -> 取出数据 -> 对象移除
/// 当数据包发送完毕后，你有责任优先取出身上的数据，
/// 然后将之前取出的全部内存资源全部释放掉。
/// </summary>
public class XDatagramWriter : IDisposable
{
    // 内部二进制流
    BinaryWriter mWriter = null;

    /// <summary>
    /// 压缩开关
    /// </summary>
    private bool UseCompress = true;

    public XDatagramWriter(Stream outputStream)
    {
        mWriter = new BinaryWriter(outputStream);

    }


    #region 两个特殊的写入方法

    /// <summary>
    /// LEB128-style encoding stores 7 bits per byte, least significant group first, with the high
    /// bit set while more bytes follow. For example, 300 is written as 0xAC 0x02. A negative int is
    /// treated as a uint, so it always takes 5 bytes.
    /// </summary>
    private void Write7BitEncodedInt(int value)
    {
        uint v = (uint)value;
        while (v >= 0x80)
        {
            // 存储写入的值
            Write((byte)(v | 0x80));
            // 将v的value值右移7位
            v >>= 7;
        }
        Write((byte)v);
    }

    /// <summary>
    /// This is the same scheme for 64 bits. A negative long takes 10 bytes.
    /// </summary>
    private void Write7BitEncodedLong(long value)
    {
        ulong v = (ulong)value;
        while (v >= 0x80)
        {
            Write((byte)(v | 0x80));
            v >>= 7;
        }
        Write((byte)v);
    }

    #endregion

    #region 外部类调用Flush

    public void Flush()
    {
        mWriter.Flush();
    }

    #endregion

    #region 基础流 和 释放方法

    public Stream BaseStream
    {
        get { return mWriter.BaseStream; }
    }

    /// <summary>
    /// Closing the BinaryWriter also closes the stream passed to the constructor.
    /// </summary>
    public void Dispose()
    {
        if (mWriter != null)
        {
            //将对象数据流写入基础流（当前的文件，套接字，等等）并且清除缓冲区
            mWriter.Close();
        }
    }

    #endregion
    #region write()只写入一次
    /// <summary>
    /// 写入一段byte[]数组
    /// </summary>
    /// <param name="data"></param>
    public void Write(byte[] data)
    {
        // Raw bytes are written with no length prefix. The reader must already know the count.
        mWriter.Write(data, 0, data.Length);
    }
    #endregion

    #region string[]
    /// <summary>
    /// 写入泛型数组
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="list"></param>
    public void Write<T>(T[] list) where T : XDatagramBean, new()
    {

        // Every list or array is prefixed with its count as a varint. Counts above short.MaxValue
        // wrap when cast.
        short n = (short)list.Length;
        Write(n);
        for (short i = 0; i < n; i++)
            Write<T>(list[i]);
    }
    /// <summary>
    /// The layout is a varint byte length followed by UTF-8 bytes. Null and empty both write length
    /// 0, so both read back as an empty string.
    /// </summary>
    public void Write(string data)
    {
        if (!string.IsNullOrEmpty(data))
        {
            //得出字符串长度 
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(data);
            // The whole UTF-8 byte length is the prefix, so it always matches the bytes written.
            int len = buffer.Length;
            //写入
            Write(len);
            mWriter.Write(buffer, 0, len);
        }
        else
        {
            // 写入的string为空时，写入的数据为 0
            ushort len = 0;
            Write(len);
            // 结束
        }
    }
    /// <summary>
    /// 写入字符串列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<string> list)
    {
        // 获得集合数量并写入集合长度
        short n = (short)list.Count;
        Write(n);
        // 迭代写入集合
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion

    #region byte
    public void Write(byte data)
    {
        mWriter.Write(data);
    }

    /// <summary>
    /// 写入字节列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<byte> list)
    {
        short n = (short)list.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion
    #region sbyte
    /// <summary>
    /// 写入有符号字节
    /// </summary>
    /// <param name="data"></param>
    public void Write(sbyte data)
    {
        mWriter.Write(data);
    }
    /// <summary>
    /// 写入有符号字节列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<sbyte> list)
    {

        short n = (short)list.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion
    #region short
    public void Write(short data)
    {
        // When compressing, shorts are sign-extended to int before encoding. A negative short
        // therefore takes 5 bytes.
        if (UseCompress) Write((Int32)data);
        else mWriter.Write(IPAddress.HostToNetworkOrder(data));
    }
    /// <summary>
    /// 写入短整型列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<short> list)
    {
        short n = (short)list.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion
    #region ushort
    /// <summary>
    /// 写入无符号短整型
    /// </summary>
    /// <param name="data"></param>
    public void Write(ushort data)
    {
        if (UseCompress) Write((Int32)data);
        else mWriter.Write(IPAddress.HostToNetworkOrder((Int16)data));
    }
    /// <summary>
    /// 写入无符号短整型列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<ushort> list)
    {

        short n = (short)list.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion
    #region Int
    /// <summary>
    /// The uncompressed path writes 4 bytes big-endian, and the reader must use the same
    /// UseCompress setting.
    /// </summary>
    public void Write(int v)
    {
        if (UseCompress) Write7BitEncodedInt(v);
        else mWriter.Write(IPAddress.HostToNetworkOrder(v));
    }
    /// <summary>
    /// 写入整型列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<int> list)
    {

        short n = (short)list.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion
    #region Uint
    public void Write(uint data)
    {
        if (UseCompress) Write7BitEncodedInt((Int32)data);
        else mWriter.Write(IPAddress.HostToNetworkOrder((Int32)data));
    }
    /// <summary>
    /// 写入无符号整型列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<uint> list)
    {

        short n = (short)list.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion
    #region long
    public void Write(long v)
    {
        if (UseCompress) Write7BitEncodedLong(v);
        else mWriter.Write(IPAddress.HostToNetworkOrder(v));
    }
    /// <summary>
    /// 写入长整型列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<long> list)
    {

        short n = (short)list.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion
    #region ulong
    public void Write(ulong data)
    {
        if (UseCompress) Write7BitEncodedLong((Int64)data);
        else mWriter.Write(IPAddress.HostToNetworkOrder((Int64)data));
    }
    /// <summary>
    /// 写入无符号长整型列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<ulong> list)
    {

        short n = (short)list.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion
    #region float
    /// <summary>
    /// 写入单精度浮点型
    /// </summary>
    /// <param name="data"></param>
    public void Write(float data)
    {
        // Floats travel as their round-trip text in the invariant culture, which the reader parses
        // with the same culture.
        Write(data.ToString("R", CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// 写入单精度浮点类型列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<float> list)
    {

        short n = (short)list.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion
    #region double
    /// <summary>
    /// 写入双精度浮点型
    /// </summary>
    /// <param name="data"></param>
    public void Write(double data)
    {
        Write(data.ToString("R", CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// 写入双精度浮点列表
    /// </summary>
    /// <param name="list"></param>
    public void Write(List<double> list)
    {

        short n = (short)list.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write(list[i]);
    }
    #endregion
    #region XDatagramBean
    /// <summary>
    /// 写入实体
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="data"></param>
    public void Write<T>(T data) where T : XDatagramBean, new()
    {
        // A one-byte flag comes before each object: 0 means null with no body, and 1 means the
        // object's fields follow.
        sbyte obj_header = (data == null ? (sbyte)0 : (sbyte)1);
        this.Write(obj_header);

        if (data != null)
            data.Serialize(this);
    }
    /// <summary>
    /// 写入泛型列表
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="v"></param>
    public void Write<T>(List<T> v) where T : XDatagramBean, new()
    {
        short n = (short)v.Count;
        Write(n);
        for (short i = 0; i < n; i++)
            Write<T>(v[i]);
    }
    #endregion
}
