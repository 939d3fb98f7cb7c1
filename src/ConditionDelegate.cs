using UnityEngine;


/// <summary>
/// 完成引导类一个事件的回调
/// </summary>
public delegate bool ConditionDelegate();

/// <summary>
/// 协议回调
/// </summary>
public delegate void ConnectCallBack(bool bConnected);

/// <summary>
/// 收到指定协议的回调委托
/// </summary>
public delegate void ConnectRecvProtoMsg<SCT>(SCT msg);
