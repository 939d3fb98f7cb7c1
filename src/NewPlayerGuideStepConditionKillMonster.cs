/*
 * Guide condition on kills. For styles 1 and 2 in parameter 0, monster ID parameter 1 must have
 * been killed. For style 3 the fight must have moved past pass parameter 1 and batch parameter 2.
 */
using zenrelin;
using UnityEngine;
/// <summary>  
/// 杀死指定类型的怪物
/// </summary>
public class NewPlayerGuideStepConditionKillMonster : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
            return CheckParam();

        // Matching events compare two parameters for styles 1 and 2 and three for style 3; other
        // styles fail.
        var style = GetIntParam(0);
        if (style == 1 || style == 2)
            return CheckParam(npgtd, 0, 1);
        else if(style == 3)
            return CheckParam(npgtd, 0, 1, 2);
        return false;
    }

    protected override bool CheckParam()
    {
        var style = GetIntParam(0);
        if (style == 1 || style == 2)
        {
            return CFightInfoSys.Instance.IsKilledMonster(GetIntParam(1));
        }
        else if (style == 3)
        {
            // Example for style 3 with pass 2 and batch 1: pass 3 holds, pass 2 batch 2 holds,
            // pass 2 batch 1 fails. A missing GameState fails.
            GameState gs = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;
            if (NullUtil.IsNull(gs))
                return false;
            //进入战斗后，小怪刷新前关卡、波次信息会变
            if (gs.m_state.pass > GetIntParam(1))
                return true;
            else if (gs.m_state.pass == GetIntParam(1))
                return gs.m_state.batch > GetIntParam(2);
        }
        return false;
    }
}
