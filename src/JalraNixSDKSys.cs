using UnityEngine;

/// <summary>
/// 四谱
/// </summary>
public class JalraNixSDKSys
{

	//登录
	public static void Login()
	{
	}
	
	/// <summary>
	/// 切换帐号
	/// </summary>
	public static void Logout()
	{
	}

	/// <summary>
	/// 退出
	/// </summary>
	public static void Exit()
	{
	}

	/// <summary>
	/// 上传创建角色相关信息
	/// </summary>
	/// <param name="serverName">服务器名</param>
	/// <param name="roleName">角色名</param>
	/// <param name="roleLevel">角色等级</param>
	/// <param name="Diamond">代币数量(钻石数量)</param>
	public static void SendData(string serverName, string roleName, int roleLevel, int Diamond)
	{	
	}
	
	/// <summary>
	/// 充值
	/// </summary>
	/// <param name="waresName">商品名称</param>
	/// <param name="waresID">商品id</param>
	/// <param name="waresPrice">商品价格</param>
	/// <param name="orderNo">订单号</param>
	public static void Pay(string waresName, string waresID, string waresPrice, string orderNo)
	{
	} 
	
	/// <summary>
	/// 切换帐号 后的监听
	/// </summary>
	public static void SwitchAccount()
	{
	}
	
	/// <summary>
	/// Every member of this class is empty, so push registration and tag calls have no effect.
	/// </summary>
	public static void XgPush(string tag)
	{
	}
	
	public static void XgSetTag(string tag)
	{
	}
	
	public static void XgSetDelTag(string tag)
	{
	}
}
