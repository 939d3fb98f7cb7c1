/// <summary>
/// Offers login, logout, exit, role-data, payment, account-switch and push-tag entry points like
/// the other platform bridges, but every method body is empty, so each call returns without doing
/// anything.
/// </summary>
public class _7k7kSDKSys {

	public static void Login() {
	}
	
	public static void Logout() {
	}
	
	public static void Exit() {
	}
	
	public static void SendData(string serverName , string roleName , int roleLevel ,int Diamond)
	{
	}

	public static void Pay(string serverid,string roleid,string amt,string goodsid,string paygold,string cporder,string customParameter)
	{
	}

	public static void SwitchAccount()
	{
	}

	public static void XgSetTag(string tag)
	{}
	
	public static void XgSetDelTag(string tag)
	{}
	
	public static void XgPush(string tag)
	{}
}
