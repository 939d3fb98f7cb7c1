/*
 * Frames binary data in big-endian order. NetBinaryWriter converts integers to network byte order,
 * and getBytes prefixes the body with its 2-byte length. NetBinaryReader reads fields back in the
 * same order and swaps them to host order.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

//把写入字节转换为网络字节
public class NetBinaryWriter
{
    private BinaryWriter m_bw;
    private MemoryStream m_ms;
    public NetBinaryWriter()
    {
        //初始化待输出流
        m_ms = new MemoryStream();
        m_bw = new BinaryWriter(m_ms);
    }
    public void PushByte(byte value)
    {
        m_bw.Write(value);
    }
    public void PushBool(Boolean value)
    {
        m_bw.Write(value);
    }
    public void PushUInt16(UInt16 value)
    {
        //转换为 网络字序
        m_bw.Write(IPAddress.HostToNetworkOrder((Int16)value));
    }
    public void PushUInt32(UInt32 value)
    {
        m_bw.Write(IPAddress.HostToNetworkOrder((Int32)value));
    }
    public void PushUInt64(UInt64 value)
    {
        m_bw.Write(IPAddress.HostToNetworkOrder((Int64)value));
    }

    public void PushString(byte[] value)
    {
        if (value != null)
        {
            // A string is a 2-byte big-endian length followed by the raw bytes; null writes a zero
            // length and no bytes.
            PushUInt16((UInt16)value.Length);
            m_bw.Write(value);
            return;
        }
        PushUInt16(0);
    }

    /**
     * 写入数据(最后放置)
     */
    public void PushData(byte[] value)
    {
        m_bw.Write(value);
    }
    /**
     * 得到写入的流中数据
     */
    public Byte[] getBytes()
    {
        // The prefix holds the body length as a 2-byte big-endian value: a 5-byte body yields 7
        // bytes starting 0x00 0x05.
        UInt16 len = (ushort)m_bw.BaseStream.Length;
        Byte[] result = new Byte[len + 2];
        Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)len)), 0, result, 0, 2);

        // Copies only len bytes because GetBuffer may return a larger buffer.
        Buffer.BlockCopy(m_ms.GetBuffer(), 0, result, 2, len);
        return result;
    }
}

//把读取字节转换为本机字节
public class NetBinaryReader
{
    private BinaryReader m_br;

    public NetBinaryReader(Byte[] data)
    {
        //初始化读取流
        m_br = new BinaryReader(new MemoryStream(data));
    }
    public Byte PopByte()
    {
        return m_br.ReadByte();
    }
    public bool popBool()
    {
        return m_br.ReadBoolean();
    }
    public UInt16 popUInt16()
    {
        //转换为主机字序
        return ((UInt16)IPAddress.NetworkToHostOrder((Int16)m_br.ReadUInt16()));
    }
    public UInt32 popUInt32()
    {
        return ((UInt32)IPAddress.NetworkToHostOrder((Int32)m_br.ReadUInt32()));
    }
    public UInt64 popUInt64()
    {
        return ((UInt64)IPAddress.NetworkToHostOrder((Int64)m_br.ReadUInt64()));
    }
    public Byte[] popString()
    {
        UInt16 len = popUInt16();
        return m_br.ReadBytes(len);
    }
    public byte[] popData(UInt16 len)
    {
        return m_br.ReadBytes(len);
    }
    /**
 * 读最后的全部的数据
 */
    public byte[] popLastData()
    {
        // Reads whatever remains, up to 65535 bytes; ReadBytes returns fewer at the end of the
        // stream.
        return m_br.ReadBytes(65535);
    }
}
