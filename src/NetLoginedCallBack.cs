/// <summary>
/// 登录回调: whether the login succeeded and the player's uid.
/// </summary>
public delegate void NetLoginedCallBack(bool isSuccess, ulong uid);
