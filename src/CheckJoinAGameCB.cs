/// <summary>
/// 加入游戏后得回调 如果加入失败string装载的为失败的原因
/// </summary>
public delegate void CheckJoinAGameCB(string str);
