/*
 * Raw network message: pack returns pkg as-is and unpack does nothing, so subclasses override
 * both.
 */
using System.Net.Sockets;

public class CNetConnectionMsg
{
    public byte[] pkg;
    public virtual byte[] pack()
    {
        return pkg;
    }
    public virtual void unpack()
    {
    }
}
