/*
 * Forwards game events (startup, registration, login, role creation, payment and ten numbered
 * custom events) to static methods of one Java class through Unity's Android bridge. Every public
 * method first checks IsDevice and returns at once in the macOS or Windows editor, so calls only
 * reach Java in a built player. Init is the only call that passes the current Unity activity,
 * along with the app key and channel.
 */
using UnityEngine;

public class ADTalkingDataPlugin
{
	/// <summary>
	/// Created once, when this type is first used, and shared by every method.
	/// </summary>
	private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tendcloud.appcpa.TalkingDataAppCpa");

	private static bool IsDevice()
	{
		return Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor;
	}

	public static void Init(string appKey, string channelId)
	{
		if (!IsDevice()) return;
		// The activity is read from UnityPlayer's static currentActivity field on each Init call.
		AndroidJavaObject jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"); 
		m_ajc.CallStatic("init",jo,appKey, channelId);
	}

	public static void onResgister(string UID)
	{
		if (!IsDevice()) return;
		m_ajc.CallStatic("onRegister",UID);
	}

	public static void Login(string UID)
	{
		if (!IsDevice()) return;
		m_ajc.CallStatic ("onLogin", UID);
	}

	public static void CreateRole(string rID)
	{
		if (!IsDevice()) return;
		m_ajc.CallStatic ("onCreateRole", rID);
	}

	public static void Pay(string UID,string orderID,int price,string currency,string payType)
	{
		if (!IsDevice()) return;
		m_ajc.CallStatic ("onPay", UID, orderID, price, currency, payType);
	}

	public static void PaySucc(string UID,string orderID,int price,string currency,string payType)
	{
		if (!IsDevice()) return;
		m_ajc.CallStatic ("onOrderPaySucc", UID, orderID, price, currency, payType);
	}

	public static void OnCustEvent(int type)
	{
		if (!IsDevice()) return;
		// Values 1 to 10 pick the matching onCustEvent method; any other value sends nothing.
		switch (type) {
		case 1:
			m_ajc.CallStatic ("onCustEvent1");
			break;
		case 2:
			m_ajc.CallStatic ("onCustEvent2");
			break;
		case 3:
			m_ajc.CallStatic ("onCustEvent3");
			break;
		case 4:
			m_ajc.CallStatic ("onCustEvent4");
			break;
		case 5:
			m_ajc.CallStatic ("onCustEvent5");
			break;
		case 6:
			m_ajc.CallStatic ("onCustEvent6");
			break;
		case 7:
			m_ajc.CallStatic ("onCustEvent7");
			break;
		case 8:
			m_ajc.CallStatic ("onCustEvent8");
			break;
		case 9:
			m_ajc.CallStatic ("onCustEvent9");
			break;
		case 10:
			m_ajc.CallStatic ("onCustEvent10");
			break;
		}
	}

	public static string GetDeviceId()
	{
		return "";
	}

}
