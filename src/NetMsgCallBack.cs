/// <summary>
/// 网络消息回调: called with the server's reply to a request, or with a message the server pushed.
/// </summary>
public delegate void NetMsgCallBack(tortador.SCPackage msg);
