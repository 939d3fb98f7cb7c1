/*
 * Static, process-wide store of UI data keyed by EnumUITempData, shared by every caller. InsetData
 * overwrites any earlier value for a key, and GetData returns the stored value or null. When
 * ResourceMgr.CheckCanUIAlwaysStore returns false, the main city and watched-player entries are
 * removed on their first read.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITempDataPool
{

    private static Dictionary<int, object> m_tempDataDic = new Dictionary<int, object>();

    public static void InsetData(EnumUITempData enumUITempData, object data)
    {
        // Removing the old entry first lets Add replace a value instead of throwing on a duplicate
        // key.
        if (m_tempDataDic.ContainsKey((int)enumUITempData))
        {
            m_tempDataDic.Remove((int)enumUITempData);
        }
        m_tempDataDic.Add((int)enumUITempData, data);
    }

    public static object GetData(EnumUITempData enumUITempData)
    {
        if (m_tempDataDic.ContainsKey((int)enumUITempData))
        {
            object returnData = m_tempDataDic[(int)enumUITempData];

            if (!ResourceMgr.CheckCanUIAlwaysStore())
            {
                // 主城和观察目标Player数据立即清除
                if (enumUITempData == EnumUITempData.ETD_MainCityUI ||
                enumUITempData == EnumUITempData.ETD_WatchPeople)
                {
                    m_tempDataDic.Remove((int)enumUITempData);
                }
            }

            return returnData;
        }
        return null;
    }
}
