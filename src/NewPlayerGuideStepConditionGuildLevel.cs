/*
 * Guide condition that ignores event data and holds when the player's guild level is at least
 * parameter 0.
 */
using UnityEngine;
/// <summary>  
/// 公会等级不小于X
/// </summary>
internal class NewPlayerGuideStepConditionGuildLevel : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
       return GuildSys.Instance.GetMyGuildLevel() >= GetIntParam(0);
    }
}
