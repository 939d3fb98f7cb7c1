/// <summary>
/// 回调
/// </summary>
public delegate void CallBack(int p1 = 1, int p2 = 0);
