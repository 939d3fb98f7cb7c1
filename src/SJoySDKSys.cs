/*
 * Maps the channel and sub-package IDs reported by an Android Java class into platform enums and
 * into the numeric IDs sent to the server. The same Java class also receives login, switch,
 * payment, exit, role reporting and push-tag calls. SJoySDKChannelSys reads both IDs from
 * SJoySDKSys once, during its own type initialization, and every lookup works on those cached
 * strings. GetSJoyChannelUaid and GetSJoyChannelUwid both pass through GetSJoyChannelID first. A
 * channel string missing from its switch therefore falls through to their default values.
 */
using UnityEngine;
using System;

#region 获取SJOY渠道的相关数据
/// <summary>
/// Holds the channel data as static state. Its field initializers make Java calls the first time
/// any member is touched, so the Java side must be ready by then.
/// </summary>
public class SJoySDKChannelSys
{
    /// <summary>
    /// Channel ID string from Java, for example "104"; it is not read again if the Java value
    /// changes later.
    /// </summary>
    public static string m_strSJoyChannelID = SJoySDKSys.GetChannelID();
    /// <summary>
    /// Sub-package ID string, read from the Java method GetMidID; GetSJoyFenBaoID treats null or
    /// empty as 0.
    /// </summary>
    public static string m_strSJoyFenBaoID = SJoySDKSys.GetMdId();
    public static int GetSJoyFenBaoID()
    {
		// Null or empty yields 0; a non-numeric string such as "abc" still throws FormatException
		// from int.Parse.
		if(string.IsNullOrEmpty(m_strSJoyFenBaoID))
        {
            return 0;
        }
		// For example "10153" returns 10153.
		return  int.Parse(m_strSJoyFenBaoID);
    }

    public static int GetSJoyChannelIDForServer()
    {
        // There is no empty check here: a null channel throws ArgumentNullException and a
        // non-numeric one throws FormatException.
        int iChannel = int.Parse(m_strSJoyChannelID);

        // Offsets the channel number, so "104" gives 10053000 + 104 = 10053104.
        return 10053000 + iChannel;
    }
  

	public static ENUM_SDK_PLATFORM GetSJoyChannelID()
	{
		// Any channel string not listed below, including null, leaves the result at ESP_Debug.
		ENUM_SDK_PLATFORM eID = ENUM_SDK_PLATFORM.ESP_Debug;
		// Case order does not matter. Adding a channel means adding a case here and matching cases
		// in GetSJoyChannelUaid and GetSJoyChannelUwid, or those return their fallbacks 0 and 359.
		switch (m_strSJoyChannelID)
		{
		case "100":
			eID = ENUM_SDK_PLATFORM.ESP_SJoy;
			break;
		case "104":
			eID = ENUM_SDK_PLATFORM.ESP_MI;
			break;				
		case "105":
			eID = ENUM_SDK_PLATFORM.ESP_UC;
			break;
		case "110":
			eID = ENUM_SDK_PLATFORM.ESP_qihoo360;
			break;
		case "112":
			eID = ENUM_SDK_PLATFORM.ESP_BD;
			break;	
		case "107":
			eID = ENUM_SDK_PLATFORM.ESP_YingyongBao;
			break;
		case "111":
			eID = ENUM_SDK_PLATFORM.ESP_huawei;
			break;	
				
		case "102":
			eID = ENUM_SDK_PLATFORM.ESP_vivo;
			break;												
		case "109":
			eID = ENUM_SDK_PLATFORM.ESP_OPPO;
			break;
		case "115":
			eID = ENUM_SDK_PLATFORM.ESP_lenovo;
			break;
		case "114":
			eID = ENUM_SDK_PLATFORM.ESP_jinli;
			break;
		case "116":
			eID = ENUM_SDK_PLATFORM.ESP_coolpad;
			break;
				
				
				
		case "103":
			eID = ENUM_SDK_PLATFORM.ESP_meizu;
			break;	
					
		case "122":
			eID = ENUM_SDK_PLATFORM.ESP_anzhi;
			break;
		case "117":
			eID = ENUM_SDK_PLATFORM.ESP_mzw;
			break;
		case "120":
			eID = ENUM_SDK_PLATFORM.ESP_sogou;
			break;
		case "121":
			eID = ENUM_SDK_PLATFORM.ESP_wdj;
			break;		
		case "127":
			eID = ENUM_SDK_PLATFORM.ESP_xinlang;
			break;
		case "125":
			eID = ENUM_SDK_PLATFORM.ESP_JRTT;
			break;
				
				
		case "126":
			eID = ENUM_SDK_PLATFORM.ESP_yyh;
			break;
		case "118":
			eID = ENUM_SDK_PLATFORM.ESP_pps;
			break;
		case "119":
			eID = ENUM_SDK_PLATFORM.ESP_pptv;
			break;																					
				
		}
		return eID;
	}


    /// <summary>
    /// Resolves the cached channel string to an enum first, then to a fixed number; each call
    /// re-runs GetSJoyChannelID, which only reads the cached string.
    /// </summary>
    public static int GetSJoyChannelUaid()
    {
         ENUM_SDK_PLATFORM eID = GetSJoyChannelID();
         // Starts at 0, which is returned for ESP_Debug and for any enum value that sets nothing
         // below.
         int iUaid = 0;
        switch (eID)
        {
            // Several channels share 342: channel "105" maps to ESP_UC and returns 342, while
            // "104" maps to ESP_MI and returns 15.
            case ENUM_SDK_PLATFORM.ESP_SJoy:
                {
                    iUaid = 342;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_MI:
                {
                    iUaid = 15;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_UC:
                {
                    iUaid = 342;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_qihoo360:
                {
                    iUaid = 8;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_BD:
                {
                    iUaid = 342;
                    break;
                }
            // Channel "107" maps to ESP_YingyongBao and returns 1.
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                {
                    iUaid = 1;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_huawei:
                {
                    iUaid = 47;
                    break;
                }

            case ENUM_SDK_PLATFORM.ESP_vivo:
                {
                    iUaid = 43;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                {
                    iUaid = 17;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_lenovo:
                {
                    iUaid = 45;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_jinli:
                {
                    iUaid = 41;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_coolpad:
                {
                    iUaid = 61;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_meizu:
                {
                    iUaid = 63;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                {
                    iUaid = 342;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_mzw:
                {
                    iUaid = 342;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_sogou:
                {
                    iUaid = 342;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_wdj:
                {
                    iUaid = 342;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                {
                    iUaid = 342;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                {
                    iUaid = 342;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_yyh:
                {
                    iUaid = 342;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_pps:
                {
                    iUaid = 342;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_pptv:
                {
                    iUaid = 342;
                    break;
                }


            //-------备用渠道--------


            case ENUM_SDK_PLATFORM.ESP_TianTuo:
                {
                    // These cases assign nothing, so they return the starting 0 like the default
                    // branch.
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_LJ:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_IPAY:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_htc:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_kugou:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_m4399:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_youku:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_baofeng:
                {
                    break;
                }

            // ESP_Debug, returned for unknown channel strings, lands here and keeps 0.
            default:  //管家
                {
                    break;
                }
        }

        return iUaid;
    }


    /// <summary>
    /// Uses the same two-step lookup as GetSJoyChannelUaid, but with different numbers and a 359
    /// fallback.
    /// </summary>
    public static int GetSJoyChannelUwid()
    {
        ENUM_SDK_PLATFORM eID = GetSJoyChannelID();
        // 359 is the result for ESP_Debug, for any unlisted channel and for every case that sets
        // nothing.
        int iUwid = 359;  //管家
        switch (eID)
        {
            case ENUM_SDK_PLATFORM.ESP_SJoy:
                {
                        // The ESP_SJoy channel ("100") computes its value from the sub-package ID
                        // instead of using a fixed number.
                        iUwid = GetSJoyGuanWangFenBaoUwid();
                        
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_MI:
                {
                    // Unlike the Uaid table, each fixed channel gets its own number here; ESP_MI
                    // gives 16, while its Uaid is 15.
                    iUwid = 16;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_UC:
                {
                    iUwid = 343;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_qihoo360:
                {
                    iUwid = 10;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_BD:
                {
                    iUwid = 344;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                {
                    iUwid = 2;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_huawei:
                {
                    iUwid = 48;
                    break;
                }

            case ENUM_SDK_PLATFORM.ESP_vivo:
                {
                    iUwid = 44;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                {
                    iUwid = 18;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_lenovo:
                {
                    iUwid = 46;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_jinli:
                {
                    iUwid = 42;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_coolpad:
                {
                    iUwid = 62;
                    break;
                }
                
            case ENUM_SDK_PLATFORM.ESP_meizu:
                {
                    iUwid = 64;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                {
                    iUwid = 345;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_mzw:
                {
                    iUwid = 346;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_sogou:
                {
                    iUwid = 347;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_wdj:
                {
                    iUwid = 348;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                {
                     iUwid = 349;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                {
                     iUwid = 350;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_yyh:
                {
                     iUwid = 352;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_pps:
                {
                     iUwid = 353;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_pptv:
                {
                    iUwid = 354;
                    break;
                }
            //-------备用渠道--------


            case ENUM_SDK_PLATFORM.ESP_TianTuo:
                {
                    // These cases keep the starting 359.
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_LJ:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_IPAY:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_htc:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_kugou:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_m4399:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_youku:
                {
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_baofeng:
                {
                    break;
                }
            // ESP_Debug, from any unknown channel string, lands here and keeps 359.
            default:  //管家
                {
                    break;
                }
        }

        return iUwid;
    }

    public static int GetSJoyGuanWangFenBaoUwid()
    {
        // Base 359 is also returned when the sub-package ID cannot be parsed.
        int iUwid = 359;  //管家
        try
        {
            // Calls Java again instead of using the cached m_strSJoyFenBaoID. A null string makes
            // int.Parse throw ArgumentNullException and a non-numeric one throws FormatException.
            // Both are swallowed below.
            int iMdId = int.Parse(SJoySDKSys.GetMdId());
            // Shifts by the sub-package ID relative to 10152: mdId 10152 gives 359, and 10155
            // gives 359 + 10155 - 10152 = 362.
            iUwid = iUwid + iMdId - 10152;
        }
        catch(Exception)
        {

        }
       

        return iUwid;
    }       
}
#endregion


/// <summary>
/// Thin wrapper over a fixed Android Java class. Besides the void commands, GetChannelID and
/// GetMdId return strings from Java that feed SJoySDKChannelSys.
/// </summary>
public class SJoySDKSys
{
	
	/// <summary>
	/// Created when SJoySDKSys is first used, which the field initializers of SJoySDKChannelSys can
	/// trigger.
	/// </summary>
	static AndroidJavaClass m_ajc = new AndroidJavaClass("com.welrotra.sdk.MainActivity");
	
	public static void SJoyLogin()
	{
		m_ajc.CallStatic ("Login");
	}

	public static void SJoySwitch()
	{
		m_ajc.CallStatic ("Switch");
	}

	public static void SJoyPay(string payMoney,string payOrder,string itemName,string itemExtra,
	             string roleID,string roleName,string roleLevel,string serverID,string serverName)
	{
		// All nine values are passed as strings in this order, so callers convert money and level
		// to text before calling.
		m_ajc.CallStatic ("Pay", payMoney, payOrder, itemName, itemExtra, roleID, roleName, roleLevel, serverID, serverName);
	}

	public static void SJoyExitGame()
	{
		m_ajc.CallStatic("ExitGame");
	}

	public static void SendSJoyRoleInfo(string roleID,string roleName,string roleLevel,string serverId,string serverName,
	                                    string roleCreateTime,string timeLevelUp,string balance,string roleVip,string partyName,
	                                    string extraData,string type)
	{
		// Only createRole, enterServer and levelUp reach Java; other types such as exitServer are
		// dropped, and a null type throws NullReferenceException.
		if(type.Equals("createRole") || type.Equals("enterServer") || type.Equals("levelUp"))
		{
			m_ajc.CallStatic ("SendRoleInfo", roleID, roleName, roleLevel, serverId, serverName, roleCreateTime, timeLevelUp, balance, roleVip, partyName, extraData, type);
		}
	}

    public static void XgSetTag(string tag)
    {
         m_ajc.CallStatic("XgSetTag", tag);
    }
    public static void XgSetDelTag(string tag)
    {
         m_ajc.CallStatic("XgDelTag", tag);
    }

    public static void XgPush(string tag)
    {
         // XgPush registers through the Java method XgRegister, not one named XgPush.
         m_ajc.CallStatic("XgRegister", tag);
        
    }

    public static  string GetChannelID()
    {
        // CallStatic<string> returns the Java method's string result, which SJoySDKChannelSys
        // caches once.
        return  m_ajc.CallStatic<string>("GetChannelID");
    }
    public static string GetMdId()
    {
        // The Java method is named GetMidID; its result is read into m_strSJoyFenBaoID and read
        // again by GetSJoyGuanWangFenBaoUwid.
        return  m_ajc.CallStatic<string>("GetMidID");
    }
}
