/// <summary>
/// 网络连接基类: a connection's name and state.
/// </summary>
public class NetConnectionBase
{
    public enum NETSTATE
    {
        ns_Disconnected = 0,
        ns_Connecting,
        ns_Connected,
    }

    protected string m_name;
    /// <summary>
    /// Volatile, so a state set on one thread is read fresh on another; it starts disconnected.
    /// </summary>
    protected volatile NETSTATE m_state = NETSTATE.ns_Disconnected;

    public NetConnectionBase(string name)
    {
        m_name = name;
    }

    public string Name
    {
        get { return m_name; }
    }

    public NETSTATE State
    {
        get { return m_state; }
    }

    /// <summary>
    /// A connection that is still connecting counts as not connected.
    /// </summary>
    public bool IsConnected()
    {
        return m_state == NETSTATE.ns_Connected;
    }
}
