/*
 * Maps window enum strings to display names loaded from the window display name table. Init
 * publishes the static Instance and fills the dictionary, so lookups find nothing until Init has
 * run.
 */
using UnityEngine;
using zenrelin;
using System.Collections.Generic;

public class WindowDisplayNameSys : ISystem
{
    public static WindowDisplayNameSys Instance { get; private set; }


    #region WindowDisplayNameSys
    public override void Init()
    {
        base.Init();
        WindowDisplayNameSys.Instance = this;
        InitData();
    }

    public override void Reset()
    {
        base.Reset();
    }
    #endregion

    private Dictionary<string, string> windowDisplayNameDic = new Dictionary<string, string>();

    private void InitData()
    {
        Dictionary<object, ProtoBuf.IExtensible> table = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResWindowDisplayNameList>();
        foreach (var keyVal in table)
        {
            ResWindowDisplayName window = (ResWindowDisplayName)keyVal.Value;
            // The activity base window row is skipped, so its lookup yields an empty string; for
            // duplicate keys, the later row overwrites the earlier one.
            if (window.enumString == "activity_base_ui_window")
            {
                continue;
            }
            windowDisplayNameDic[window.enumString] = window.displayName;
        }
    }


    public string GetDisplayName(string windowEnumKey)
    {
        string windowName = "";
        // A missing key gives an empty string rather than null.
        if (windowDisplayNameDic.TryGetValue(windowEnumKey, out windowName))
        {
            return windowName;
        }
        else
        {
            //如果没有匹配，则返回空
            return "";
        }
    }
}
