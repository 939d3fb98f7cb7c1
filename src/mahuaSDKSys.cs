/*
 * Sends login, logout, account switching, payment, role reports and Xg push tags to one Android
 * Java class through a shared handle built by the static field initializer. Payment and role
 * reports forward long argument lists in a fixed order, and SubRoleInfo first turns its event name
 * into a numeric code.
 */
using UnityEngine;

public class mahuaSDKSys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");
    public static void Login()
    {
        m_ajc.CallStatic("Login");
    }

    public static void Logout()
    {
        m_ajc.CallStatic("Logout");
    }

    public static void SwitchAccount()
    {
        m_ajc.CallStatic("SwitchAccount");
    }

    public static void Pay(string orderId,string produceID, string produeName, string price,  string callbackInfo,
                            string serverID,
                            string serverName,
                            string roleID,
                            string roleName,
                            int balence,
                            string roleLevel,
                            string vipLevel,
                            string PartyName)
  
    {
        // Arguments go out in exactly this order, with balence as a Java int and every other value
        // as a string, so the Java method's signature must match that pattern.
        m_ajc.CallStatic("Pay", orderId, produceID, produeName,price,callbackInfo,serverID, serverName, roleID, roleName, balence, roleLevel, vipLevel, PartyName);
    }

    public static void SubRoleInfo(string dataType,
                            string serverID,
                            string serverName,
                            string roleID,
                            string roleName,
                            int balence,
                            string roleLevel,
                            string vipLevel,
                            string PartyName)
    {
        // Event codes: enterServer maps to 1, createRole to 2 and levelUp to 3, and any other
        // string keeps 5. Matching is ordinal and case-sensitive, so "LevelUp" sends 5, and a null
        // dataType throws before anything is sent.
        int int_dataType = 5;
        if(dataType.Equals("enterServer"))
            int_dataType = 1;
        else if(dataType.Equals("createRole"))
            int_dataType = 2;
        else if(dataType.Equals("levelUp"))
            int_dataType = 3;

        m_ajc.CallStatic("SubRoleInfo", int_dataType, serverID, serverName, roleID, roleName, balence, roleLevel, vipLevel, PartyName);
    }

        

    public static void XgPush(string account)
    {
        m_ajc.CallStatic("XgPush", account);
    }
    public static void SetTag(string tag)
    {
        m_ajc.CallStatic("SetTag", tag);
    }
    public static void DelTag(string tag)
    {
        m_ajc.CallStatic("DelTag", tag);
    }
}
