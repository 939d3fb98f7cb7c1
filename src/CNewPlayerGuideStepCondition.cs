/*
 * Decides whether a new-player guide step may proceed. Each subclass overrides IsEligible and
 * works in one of two ways. Some compare the configured string or int parameters against an
 * incoming event object of the same condition type. Others ignore the event and query live game
 * systems directly: friends, guild, cards, sign-in, level state and dungeons. Where an event is
 * absent or of another type, several subclasses fall back to the parameterless CheckParam, which
 * returns false unless overridden.
 */
using UnityEngine;

/// <summary>
/// 新手引导的 前置条件 ：每个子类 对应 一个 ENewPlayerGuideStepConditionType 类型
/// 通过 .csv 配置文件 配置 子类 对应 m_ID 内容 和  相关参数
/// </summary>
public class NewPlayerGuideStepCondition : NewPlayerGuideStepConditionData
{
    /// <summary>
    /// 根据 参数 判断是否满足 编辑 条件
    /// </summary>
    /// <param name="npgtd"></param>
    /// <returns></returns>
    public virtual bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
        // Default for condition types without an override: never eligible.
        return false;
    }

    /// <summary>
    /// 检测  参数 是否一致
    /// </summary>
    /// <param name="npgtd"></param>
    /// <param name="indexs"></param>
    /// <returns></returns>
    protected bool CheckParam(NewPlayerGuideStepConditionData npgtd, params int[] indexs)
    {
        // Compares the configured string parameter with the event's one at each listed index; the
        // first mismatch fails, and an empty index list passes at once.
        for (int i = 0; i < indexs.Length; ++i)
        {
            int index = indexs[i];
            if(!this.GetStringParam(index).Equals(npgtd.GetStringParam(index)))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 主动检测
    /// </summary>
    /// <returns></returns>
    protected virtual bool CheckParam()
    {
        return false;
    }
}

///加第一个好友
public class NewPlayerGuideStepConditionAddFriend : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        // Without a same-type event this counts friends directly. With one, CheckParam runs with
        // no indexes, so any such event passes.
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != this.m_type)
            return CheckParam();
        return CheckParam(npgtd);
    }
    /// <summary>
    /// 主动检测 好友个数
    /// </summary>
    /// <returns></returns>
    protected override bool CheckParam()
    {
        return FriendSys.getInstance().GetFriendList().Count > 0;
    }
}

/// <summary>
/// 成为 工会 会长 检测
/// </summary>
public class NewPlayerGuideStepConditionBeGuildLeader : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
        return CheckParam();
    }
    protected override bool CheckParam()
    {
        // Parameter 0 selects the mode; any value other than 1 or 2 makes the condition fail.
        if (this.GetIntParam(0) == 1)//1:成为会长
        {
            return GuildSys.Instance.CheckIsLeader();
        }
        else if(this.GetIntParam(0) == 2)//exit：退出会长
        {
            return (!GuildSys.Instance.CheckIsLeader());
        }

        return false;
    }
}

/// <summary>
/// 主角卡 （或 根据 配置） 达到 进阶 （） 条件
/// </summary>
public class NewPlayerGuideStepConditionCardEvolve : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
        return CheckParam();
    }
    protected override bool CheckParam()
    {
        // Parameters: 0 is the card instance ID, 1 the comparison sign, 2 the target advance
        // level.
        int sign = GetIntParam(1);//符号 1:> 2:< 3:=
        int advTargetLv = GetIntParam(2);
        int instanceID = this.GetIntParam(0);//=0时：全部上阵卡（无主角卡）
        // With ID 0 one matching enabled card is enough; e.g. sign 1 with target 3 passes as soon
        // as any card has m_advLevel 4 or more.
        if (instanceID == 0)
        {
            System.Collections.Generic.List<CCardSys.CCard> needEvolveCards = CCardSys.Instance.GetEnableCardList(0, false);
            for(int i = 0; i < needEvolveCards.Count; ++i)
            {
                if (this.CheckLv(sign, needEvolveCards[i].m_advLevel, advTargetLv))
                {
                    return true;
                }
            }
        }
        else
        {
            CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(instanceID);
            // An ID that matches no enabled card fails.
            if (card == null)
                return false;
            int advLv = card.m_advLevel;
            return CheckLv(sign, advLv, advTargetLv);
        }
        return false;
    }

    private bool CheckLv(int sign, int l, int r)
    {
        // Compares l against r with the configured operator; an unknown sign code fails.
        if (sign == 1)
        {
            return l > r;
        }
        else if (sign == 2)
        {
            return l < r;
        }
        else if (sign == 3)
        {
            return l == r;
        }
        return false;
    }
}
/// <summary>
/// 是否签到
/// </summary>
public class NewPlayerGuideStepConditionCheckIn : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
        // A configured true requires the account to have signed in; false requires that it has
        // not.
        return GetBoolParam(0) == CAccMgr.Instance.CheckHasSign();
    }
}
/// <summary>
/// 点击按钮 
/// </summary>
public class NewPlayerGuideStepConditionClickButton : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        //特殊处理
        if (NewPlayerGuideSys.Instance.IsExecuteIDSpecial(m_ID))
        {
            Transform btn = NewPlayerGuideSys.Instance.GetSpecialBtn(m_ID, 2);
            if (btn == null || NullUtil.IsNull(npgtd))
                return false;
            return npgtd.GetStringParam(0) == btn.name;
        }

        // Without a click event of this type the active check below returns false.
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != this.m_type)
            return CheckParam();

        //跳过 全部
        if (this.GetStringParam(0).Equals("skip") && this.GetStringParam(1).Equals("all"))
        {
            if (npgtd.GetEnumParam<TortaDorWindowEnum>(1) != TortaDorWindowEnum.error_ui_window)
                return true;
        }

        //判断 window enum 、 
        bool checkRes = this.CheckParam(npgtd, 1, 2);
        if (!checkRes)
            return false;
        //判断 条件的 按钮名字 或 object path
        //条件 按钮 : （L(1)/）R(1)_L(2)/R(2)_L(3)/R(3)
        string l_str = this.GetStringParam(0);
        string r_str = npgtd.GetStringParam(0);
        // Only the last path segment is compared: a configured "Panel/Root/btnOk" matches an event
        // whose parameter 0 is "btnOk".
        string[] strs = l_str.Split('/');
        string o_str = strs[strs.Length - 1];
        if (!r_str.Equals(o_str))
        {
            //特殊的 可以 替换
            if ((r_str.Equals("select") && o_str.Equals("unSelect")) || (r_str.Equals("unSelect") && o_str.Equals("select")))
            {
                return true;
            }
            return false;
        }
        return true;
    }
    /// <summary>
    /// 入口
    /// </summary>
    /// <returns></returns>
    protected override bool CheckParam()
    {
        return false;
    }
}

/// <summary>
/// 引导页面的 遮罩层 被点击
/// </summary>
public class NewPlayerGuideStepConditionClickGuideBG : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        // Any click event of this condition's own type passes; everything else fails.
        if (!NullUtil.IsNull(npgtd) && npgtd.m_type == this.m_type)
            return true;
        return this.CheckParam();
    }
    protected override bool CheckParam()
    {
        return false;
    }
}

class NewPlayerGuideStepConditionCollapse : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        // Evaluated only while the level is in normal state.
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal)
        {
            return false;
        }
        var data = GameTargetManager.CreateInstance().m_playerData;
        if (data == null)
        {
            return false;
        }
        
        // The first monster found with at least boss quality decides the result. It passes once
        // that monster's m_currentPABodyValue is zero or below, and no later monster is checked.
        foreach (var p in data)
        {
            GameTargerData gtData = p.Value;

            if (gtData.m_creature.type == PointType.PT_Monster)
            {
                MonsterData monsterData = gtData.m_creature.m_creatureData as MonsterData;
                if (monsterData != null && monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
                {
                    return monsterData.m_currentPABodyValue <= 0f;
                }
            }
        }
        return false;
    }   
};

public class NewPlayerGuideStepConditionCompleteLevel : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        // This resolves to the single-argument overload below, not the params version in the base.
        return CheckParam(npgtd);
    }

    protected bool CheckParam(NewPlayerGuideStepConditionData npgtd)
    {

        // Only check type 1 can succeed; types 2, 3 and any other value return false.
        int checkType = GetIntParam(0);//检测类型，1代表A副本，2代表组，3代表难度 

        if (checkType == 1)
        {
            int ID = GetIntParam(1);//A副本ID
            CFuBenSys.CFuBenLevel fubenA = CFuBenSys.Instance.getLevelDataById(ID);
            if (NullUtil.IsNull(fubenA))
                return false;

            // The level is looked up again by chapter ID modulo 100 (chapter 1203 becomes 3), with
            // the same stage and difficulty. It counts as completed if that level exists and is
            // open.
            CFuBenSys.CFuBenLevel fuben = CFuBenSys.Instance.getLevelDataByStage(fubenA.m_chapterId % 100, fubenA.m_stage, fubenA.m_difficult);
            //是否通过
            if (!NullUtil.IsNull(fuben) && fuben.m_isOpen)
                return true;
        }
        else if (checkType == 2)
        {
        }
        else if (checkType == 3)
        {
        }
        return false;
    }
}
