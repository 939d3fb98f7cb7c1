/*
 * Guide condition that ignores event data and holds after the scene-over flag is set and the fight
 * type matches parameter 0: 1 TYPE_Fuben, 2 TYPE_Activity_Exp, 3 TYPE_Activity_Protect_Girl, 4
 * TYPE_Activity_Expedition.
 */
using UnityEngine;

/// <summary>
/// 进入指定战斗场景
/// </summary>
public class NewPlayerGuideStepConditionEnterLevel : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        // Nothing else is checked until CBaseGameType.m_insceneOver is set.
        if (!CBaseGameType.m_insceneOver)
            return false;
        int fightType = GetIntParam(0);
        // Any other fight type fails, as does a code that disagrees with the current type; for
        // example code 3 during TYPE_Fuben returns false.
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
        {
            if (fightType != 1)
                return false;
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Exp)
        {
            if (fightType != 2)
                return false;
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl)
        {
            if (fightType != 3)
                return false;
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Expedition)
        {
            if (fightType != 4)
                return false;
        }
        else
            return false;
        int myID = GetIntParam(1);

        // A parameter 1 of 0 accepts any level of the matched type.
        if (myID == 0)
            return true;
        // A nonzero parameter 1 must equal the current dungeon level ID for TYPE_Fuben, or the
        // current activity item ID for TYPE_Activity_Protect_Girl; the exp and expedition types
        // accept any ID.
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
        {
            return CFuBenSys.Instance.getCurrentFightLevelData().m_ID == myID;
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Exp)
        {
            return true;
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl)
        {
           
            return CMoneyActivitySys.Instance.getCurActivityItem().m_ID == GetIntParam(1);
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Expedition)
        {
            return true;
        }
        return true;
    }
}
