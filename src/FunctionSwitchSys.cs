/*
 * Loads the on/off state of each feature from the resource table into a dictionary the first time
 * the lazy singleton is accessed, then answers lookups by integer ID or by enum value. If loading
 * fails, the instance is reset so that a later access tries again.
 */
using zenrelin;
using System.Collections.Generic;
/// <summary>
/// 功能开关系统
/// </summary>
public class FunctionSwitchSys {
    #region 
    private static FunctionSwitchSys _instance;

    public static FunctionSwitchSys Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FunctionSwitchSys();
                if (!_instance.Init())
                {
                    // Init fails when ResourceSys.Instance or the table is null, so Instance
                    // returns null for now and the next access rebuilds and reloads.
                    _instance = null;
                }
            }

            return _instance;
        }
    }
    #endregion
    private Dictionary<int, bool> m_functionDic = new Dictionary<int, bool>();
    private FunctionSwitchSys() { }
	/// <summary>
	/// 初始化开关
	/// </summary>
    public bool Init()
    {
        ResourceSys resourceSys = ResourceSys.Instance;
        if (resourceSys != null)
        {
            Dictionary<object, ProtoBuf.IExtensible> dic = resourceSys.GetTable<ResFunctionSwitchList>();
            if (dic == null)
            {
                return false;
            }

            // The indexer assignment means a repeated ID keeps the last row's value instead of
            // throwing. IsOpen equal to 1 means on, and any other value means off.
            foreach (KeyValuePair<object, ProtoBuf.IExtensible> kv in dic)
            {
                ResFunctionSwitch switchItem = kv.Value as ResFunctionSwitch;
                // Keyed by the row's own ID (the table's keys are boxed ints: a double unboxing throws).
                m_functionDic[switchItem.ID] = (switchItem.IsOpen == 1);
            }
            return true;
        }
        return false;
    }

    public bool GetFuntionByEnum(EnumFunctionSwitch enumSwitch)
    {
        return GetFunctionSwitch((int)enumSwitch);
    }
    /// <summary>
    /// 获取功能开关是否开启
    /// </summary>
    public bool GetFunctionSwitch(int funID)
    {
        if (m_functionDic.ContainsKey(funID))
        {
            return m_functionDic[funID];
        }
        // An ID that is absent from the table counts as switched off.
        return false;
    }
   
}
