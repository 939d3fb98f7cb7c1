/// <summary>
/// 异步加载完成回调: called once every asset of an asynchronous load is in.
/// </summary>
public delegate void LoadDsyncCB();
