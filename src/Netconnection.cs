using System;
using System.Net.Sockets;


using System.Runtime.InteropServices;


public delegate void ConnectRecvPack(CNetConnectionMsg msg);


/// <summary>
/// c# IP address 4 byte
/// </summary>
[StructLayout (LayoutKind.Sequential, Pack = 1)]
public class  SockAddr_In
{
    /// <summary>
    /// Fields follow the sockaddr_in order: family, port, 4-byte address, zero padding.
    /// </summary>
    public UInt16 sin_family;
    public UInt16 sin_port;
    /// <summary>
    /// c# IP address 4 byte
    /// </summary>
    public Byte[] sin_addr = {
        0,
        0,
        0,
        0
    };
    /// <summary>
    /// Eight zero bytes bring the total to 16: 2 + 2 + 4 + 8.
    /// </summary>
    public Byte[] sin_zero = {
        0,
        0,
        0,
        0    ,
        0,
        0,
        0,
        0
    };
}
