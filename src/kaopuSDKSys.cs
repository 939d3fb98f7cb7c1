using UnityEngine;

public class kaopuSDKSys {
	static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");
	
	/// <summary>
	/// 调用sdk中的登陆方法
	/// </summary>
	public static void Login() {
		m_ajc.CallStatic ("Login");
	}

	/// <summary>
	///用于在开发阶段直接调登入游戏，不需要进行autologin的操作 
	/// </summary>
	public static void DefaultLogin() {
		m_ajc.CallStatic ("DefaultLogin");
	}

	/// <summary>
	/// 调用sdk中的退出方法
	/// </summary>
	public static void Logout() {
		m_ajc.CallStatic ("Logout");
	}

	/// <summary>
	///退出游戏
	/// </summary>
	public static void ExitGame() {
		m_ajc.CallStatic ("ExitGame");
	}

	/// <summary>
	/// 考谱支付调用方法
	/// </summary>
	/// <param name="price">Price.游戏内价格</param>
	/// <param name="goodsName">Goods name.物品名称</param>
	/// <param name="ratio">Ratio.充值比率，正常就写1比1</param>
	/// <param name="server">Server.服务器名称</param>
	/// <param name="roleName">Role name.角色名</param>
	/// <param name="order">Order.订单号</param>
	public static void pay(string price,string goodsName,string ratio,string server,string roleName,string order) {
		// All six values go as strings in price, name, ratio, server, role, order order.
		m_ajc.CallStatic ("pay", price, goodsName, ratio, server, roleName, order);
	}

	/// <summary>
	/// Xgs the set tag. 信鸽设置tag
	/// </summary>
	/// <param name="tag">Tag.</param>
	public static void XgSetTag(string tag)
	{
		m_ajc.CallStatic ("XgSetTag" , tag);
	}
	
	/// <summary>
	/// Xgs the set module tag. 信鸽删除tag
	/// </summary>
	/// <param name="tag">Tag.</param>
	public static void XgSetDelTag(string tag)
	{
		m_ajc.CallStatic ("XgDelTag" , tag);
	}
	
	/// <summary>
	/// Xgs the push. 信鸽注册
	/// </summary>
	/// <param name="tag">Tag.</param>
	public static void XgPush(string tag)
	{
		// Despite the parameter name, this registers the push account via XgRegister.
		m_ajc.CallStatic ("XgRegister" , tag);
	}
}
