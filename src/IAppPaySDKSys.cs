/*
 * Passes payment orders, push registration and tags, and two tracking calls to a fixed native
 * Android class. The two tracking calls are skipped when Version reports a low package. Each C#
 * name maps to a native method name, and those names are not always the same.
 */
using UnityEngine;
using System;

///爱贝管理类
public class IAppPaySDKSys {

	static AndroidJavaClass m_ajo = new AndroidJavaClass("com.tortador.dfws.iapppay.ipaysdk.MainActivity");
    /// <summary>
    /// Ipaies的支付方法
    /// </summary>
    /// <param name="order"></param>
	public static void IAppPay(string order){
		m_ajo.CallStatic ("IAppPay",new object[]{order});
	}
    /// <summary>
    /// The native method called is IAppPayXgRegisterPush, not IAppPayPush.
    /// </summary>
    public static void IAppPayPush(string account)
    {
        m_ajo.CallStatic("IAppPayXgRegisterPush", new object[] { account });
    }
    public static void IAppPaySetTag(string tag)
    {
        m_ajo.CallStatic("IAppPayXgSetTag", new object[] { tag });
    }
    public static void IAppPayDelTag(string tag)
    {
        m_ajo.CallStatic("IAppPayXgDelTag", new object[] { tag });
    }
    //追踪注册查询setRegisterWithAccountID
    public static void SetRegisterWithAccountID(string RID)
    {
        // When CheckIsLowPackage() returns true the call is dropped without any notice, and
        // SetLoginSuccessBusiness below follows the same rule.
        if (!Version.Instance.CheckIsLowPackage())
        {
            m_ajo.CallStatic("SetRegisterWithAccountID", new object[] { RID });
        }
    }
    //追踪登录成功属性和loginSuccessBusiness
    public static void SetLoginSuccessBusiness(string RID)
    {
        if (!Version.Instance.CheckIsLowPackage())
        {
            m_ajo.CallStatic("SetLoginSuccessBusiness", new object[] { RID });
        }
    }
}
