using System.Collections.Generic;

/// <summary>
/// 服务器列表回调: called with the server list once it is known.
/// </summary>
public delegate void ServerListCallBack(List<lorlano.SCDirServer> servers);
