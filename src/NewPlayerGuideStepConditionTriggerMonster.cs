/*
 * Guide condition on monster quality. It holds when any entry of a comma-separated quality list
 * meets parameter 1 under the comparison chosen by parameter 0. A matching event supplies the list
 * in its string parameter 0. Otherwise GetGameMonstersQualities builds the list from the current
 * pass and batch of the loaded map.
 */
using UnityEngine;
using zenrelin;
/// <summary>  
/// 触发怪物
/// </summary>
public class NewPlayerGuideStepConditionTriggerMonster : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();
        return CheckParam(npgtd.GetStringParam(0));
    }

    protected override bool CheckParam()
    {
        var str = GetGameMonstersQualities();
        return CheckParam(str);
    }

    bool CheckParam(string str)
    {
        int findstyle = GetIntParam(0);
        int quality = GetIntParam(1);
        // Pieces that do not parse, such as the empty piece after the trailing comma, are skipped.
        // Style 1 needs quality >= parameter 1, style 2 needs <=, and style 3 needs equality; for
        // example "2,4," with style 1 and quality 3 passes on 4.
        foreach (var item in str.Split(','))
        {
            int temp = 0;
            if (int.TryParse(item, out temp))
            {
                if (findstyle == 1)
                {
                    if (temp >= quality)
                        return true;
                }
                else if (findstyle == 2)
                {
                    if (temp <= quality)
                        return true;
                }
                else if (findstyle == 3)
                {
                    if (temp == quality)
                        return true;
                }
            }


        }
        return false;
    }

    //获取本关卡战斗元素
    public static string GetGameMonstersQualities()
    {
        // Returns an empty string, which matches nothing, when the requested map or the GameState
        // is missing.
        var map = LoadingState.m_reqmap;
        if (NullUtil.IsNull(map))
            return "";
        GameState gs = (GameState)GameRoot.Instance.GetState(JalvoLiaStateType.GameState);
        if (NullUtil.IsNull(gs))
            return "";
  
        ResourceSys ms = GameRoot.GetGameSystem<ResourceSys>();
  
        // Falls back to the scene object named ResourceSys when the game system registry has none.
        if(ms == null)
            ms = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
      

        string temp = "";
        for (int i = 0; i < map.m_mapItemList.Count; ++i)
        {
            var item = map.m_mapItemList[i];
            // Only map items in the current batch and pass with m_pointType 1 contribute; each
            // adds its monster's quality and a comma, giving text like "2,4,".
            if (gs.m_state.batch == item.m_batch && gs.m_state.pass == item.m_pass)
                if (item.m_pointType == 1)
                {
                    ResMonster resMonster = (ResMonster)ms.GetEntry<ResMonsterList>(item.m_id);
                    temp = string.Format("{0}{1},", temp, resMonster.quality);
                }
        }
        return temp;
    }

}
