using UnityEngine;

/// <summary>
/// 网络日志: network messages are logged when their level is at or below the level set.
/// </summary>
public class NetLog
{
    private static int m_netLogLevel = 0;

    public static void SetNetLogLevel(int level)
    {
        m_netLogLevel = level;
    }

    public static int GetNetLogLevel()
    {
        return m_netLogLevel;
    }

    public static void Log(int level, string message)
    {
        if (level <= m_netLogLevel)
        {
            Debug.Log("[Net] " + message);
        }
    }
}
