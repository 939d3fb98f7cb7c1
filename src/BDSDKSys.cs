using UnityEngine;

/// <summary>
/// Static wrapper over the Baidu SDK's Java activity: login, pay and exit are handed to it; the
/// results come back through the platform's callbacks.
/// </summary>
public class BDSDKSys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.lanleza.ddz.bd.MainActivity");

    public static void BDLogin()
    {
        m_ajc.CallStatic("BDLogin");
    }

    /// <param name="rmb">Price in fen.</param>
    /// <param name="callBackInfo">Order info the pay server gets back.</param>
    /// <param name="notifyUrl">Pay server address the SDK notifies.</param>
    public static void BDPay(string rmb, string callBackInfo, string notifyUrl)
    {
        m_ajc.CallStatic("BDPay", rmb, callBackInfo, notifyUrl);
    }

    public static void ExitGame()
    {
        m_ajc.CallStatic("ExitGame");
    }
}
