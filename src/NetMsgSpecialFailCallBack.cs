/// <summary>
/// 逻辑相关的失败回调 (e.g. entering a fight): called with the error reply, or with a reply made up
/// on the client whose errno tells what went wrong.
/// </summary>
public delegate void NetMsgSpecialFailCallBack(tortador.SCPackage msg);
