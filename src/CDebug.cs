using UnityEngine;

/// <summary>
/// 日志: the game's log calls; Log and LogWarning print only while the log is open (the editor),
/// errors always print.
/// </summary>
public class CDebug
{
    private static bool m_isOpen = false;

    public static void OpenLog(bool isOpen)
    {
        m_isOpen = isOpen;
    }

    public static void Log(object message)
    {
        if (m_isOpen)
        {
            Debug.Log(message);
        }
    }

    public static void LogWarning(object message)
    {
        if (m_isOpen)
        {
            Debug.LogWarning(message);
        }
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
