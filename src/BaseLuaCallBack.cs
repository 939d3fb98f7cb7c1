/// <summary>
/// 回调
/// </summary>
public delegate void BaseLuaCallBack();
