/*
 * Forwards login, account switch, exit, payment, score upload, role reporting and push-tag calls
 * to static methods of an Android Java class. That class is chosen once by package type. It is
 * created lazily on first use, so Version.Instance must be ready before the first call.
 */
using UnityEngine;
using System;

public class Qihoo360SDKSys
{


   // qihoo-360 - start
   static AndroidJavaClass _m_ajc;
   /// <summary>
   /// The first access picks the Java class by Version.Instance.CheckIsLowPackage() and caches it,
   /// so later changes to that check have no effect.
   /// </summary>
   static AndroidJavaClass m_ajc
    {
      get 
      {
         if (null == _m_ajc)
         {
            if(Version.Instance.CheckIsLowPackage())
            {
               _m_ajc = new AndroidJavaClass("com.lanleza.ddz.qihoo.MainActivity");
            }
            else
            {
               _m_ajc = new AndroidJavaClass("com.jalviria.dszn.qihoo.MainActivity");

            }
         }
         return _m_ajc;
      }
    }

	public static void Login360()
	{
		m_ajc.CallStatic("QihooLogin");
    }

	public static void SwitchLogin360()
	{
		m_ajc.CallStatic("QihooSwitchAccount");
	}


	public static void ExitGame360()
	{
		m_ajc.CallStatic("QihooExitGame");
    }
	
	public static void QihooLogout()
	{
	   m_ajc.CallStatic("QihooLogout");
	}

    public static void QihooUploadScore(string QID,string RoleLev)
    {
        m_ajc.CallStatic("QihooUploadScore", QID,RoleLev);
    }

    public static void QihooPay(string qID, string Price, string ProductName, string ProductID,string callbackUrl , string APPName, string RoleName ,string RoleID, string callbackInfo1, string callbackInfo2 , string order)
	{
        // The callbackUrl argument is replaced with CSvrConfigSys.Instance.CallBackUrl before the
        // call.
        callbackUrl = CSvrConfigSys.Instance.CallBackUrl;

        m_ajc.CallStatic("QihooPay", qID, Price, ProductName, ProductID,callbackUrl, APPName, RoleName, RoleID ,callbackInfo1, callbackInfo2, order);
        
    }
	
	
	public static void QihooXgPush(string account)
	{
		m_ajc.CallStatic("QihooXgPush", account);
	}
	public static void QihooSetTag(string tag)
	{
		m_ajc.CallStatic("QihooSetTag", tag);
	}
	public static void QihooDelTag(string tag)
	{
		m_ajc.CallStatic("QihooDelTag", tag);
	}

    public static void QihooSendUserInfo(string type,int zoneid , string zonename, string roleid , string rolename, int rolelevel , int vip , string balanceJson , string partyname)
    {
      // Low packages send no role info at all.
      if(Version.Instance.CheckIsLowPackage())
      {
         return;
      }
        // Only these four event types reach Java; any other type string is dropped silently, and a
        // null type throws NullReferenceException.
        if (type.Equals("enterServer") || type.Equals("levelUp") || type.Equals("createRole") || type.Equals("exitServer"))
        {
            m_ajc.CallStatic("QihooSendUserInfo", type, zoneid, zonename, roleid, rolename, rolelevel, vip, balanceJson, partyname);
        }

    }
	// qihoo-360 - end

}
