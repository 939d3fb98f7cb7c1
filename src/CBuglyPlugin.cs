// Crash-report bridge (Bugly): plain, it reports nowhere. Init, the role id and reported exceptions
// are only kept in the log.
using UnityEngine;

public class CBuglyPlugin
{
    private static string m_appId = null;
    private static long m_roleId = 0;

    public static void Init(string appId)
    {
        m_appId = appId;
    }

    public static void SetRoleID(long roleId)
    {
        m_roleId = roleId;
    }

    public static void ReportException(string name, string reason, string stackTrace)
    {
        Debug.Log("[CrashReport] " + name + " " + reason + " role=" + m_roleId + "\n" + stackTrace);
    }
}
