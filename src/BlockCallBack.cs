/// <summary>
/// 通知阻塞状态变化
/// </summary>
public delegate void BlockCallBack(CNetSys.EBLOCKSTATE preState, CNetSys.EBLOCKSTATE curState);
