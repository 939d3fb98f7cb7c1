/// <summary>
/// 网络消息失败回调: called when a request could not be sent or got no reply.
/// </summary>
public delegate void NetMsgFailCallBack();
