using System;
using UnityEngine;

/// <summary>
/// Static wrapper over the TianTuo account SDK's Java activity (login, guest login, register,
/// password and phone-code requests, real-name check). Answers come back through the platform's
/// callbacks; until one says so, nobody is signed in and the real name is not verified.
/// </summary>
public class TianTuoSDKSys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.lanleza.ddz.tiantuo.MainActivity");

    /// <summary>Whether one-key (phone) login is offered.</summary>
    public static bool m_oneKey;

    /// <summary>Whether the platform asks for real-name verification.</summary>
    public static bool m_realName;

    /// <summary>Whether the account's real name is verified (from the login token answer).</summary>
    public static bool m_realNameVerified;

    public static void LoadLocalData()
    {
        m_ajc.CallStatic("LoadLocalData");
    }

    public static void Login(string userName, string password, bool isGuest, bool autoLogin)
    {
        m_ajc.CallStatic("Login", userName, password, isGuest, autoLogin);
    }

    public static void LoginGame()
    {
        m_ajc.CallStatic("LoginGame");
    }

    public static void GuestLogin()
    {
        m_ajc.CallStatic("GuestLogin");
    }

    /// <summary>Turns a guest account into a named one.</summary>
    public static void Promotion(string guestName, string userName, string password)
    {
        m_ajc.CallStatic("Promotion", guestName, userName, password);
    }

    public static void ModifyPassword(string userName, string oldPassword, string newPassword)
    {
        m_ajc.CallStatic("ModifyPassword", userName, oldPassword, newPassword);
    }

    public static void RetrievePassword(string userName, string phone, string password)
    {
        m_ajc.CallStatic("RetrievePassword", userName, phone, password);
    }

    /// <param name="type">1 for registration, 2 for a password reset.</param>
    public static void SendMessage_MobilePhone(string phone, int type, string userName)
    {
        m_ajc.CallStatic("SendMessage_MobilePhone", phone, type, userName);
    }

    public static void Register_MobilePhone(string phone, string password, string vcode)
    {
        m_ajc.CallStatic("Register_MobilePhone", phone, password, vcode);
    }

    public static void Register(string userName, string password, string extra)
    {
        m_ajc.CallStatic("Register", userName, password, extra);
    }

    /// <summary>
    /// Sends the real-name data; onVerified runs once the platform confirms it (m_realNameVerified).
    /// </summary>
    public static void RealNameVerify(string idNumber, string realName, Action onVerified)
    {
        m_ajc.CallStatic("RealNameVerify", idNumber, realName);
        if (m_realNameVerified && onVerified != null)
        {
            onVerified();
        }
    }
}
