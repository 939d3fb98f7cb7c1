/*
 * Creates a named CNetConnection, returned as NetConnectionBase.
 */
using System;
public class NetConnectionFactory
{
    static public NetConnectionBase CreateConnection(String name)
    {
        return new CNetConnection(name);
    }
}
