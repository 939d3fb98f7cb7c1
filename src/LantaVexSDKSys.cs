using UnityEngine;

/// <summary>
/// Static wrapper over the LantaVex account SDK's Java activity: account registration and binding
/// a guest account to a name and password. The results come back through the platform's
/// callbacks.
/// </summary>
public class LantaVexSDKSys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.lanleza.ddz.lantavex.MainActivity");

    public static void Register(string userName, string password, string extra)
    {
        m_ajc.CallStatic("Register", userName, password, extra);
    }

    public static void BindGuestAccount(string userName, string password, string extra)
    {
        m_ajc.CallStatic("BindGuestAccount", userName, password, extra);
    }
}
