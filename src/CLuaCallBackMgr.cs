using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Lua回调管理: keeps the Lua functions a window registered as callbacks, by name, so they can be
/// called and all dropped when the window closes.
/// </summary>
public class CLuaCallBackMgr
{
    private Dictionary<string, LuaFunction> m_callBackDic = new Dictionary<string, LuaFunction>();

    public void AddCallBack(string name, LuaFunction func)
    {
        m_callBackDic[name] = func;
    }

    public void ClearCallBack()
    {
        m_callBackDic.Clear();
    }
}
