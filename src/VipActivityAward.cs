using System.Collections.Generic;
using zenrelin;

/// <summary>
/// VIP bonus of the activities: for each activity (SystemEnum, the same numbers as ActivityType)
/// the VIP level it needs and the extra reward in percent. The instance takes them from the
/// constants that the VIP rights (VipSys) and the find-back (TaskYesFindSys) read for the same
/// activities: the money and exp stages (NanBei) 80023 (level) and 80024 (percent), the three
/// girl-protecting stages (JiuMei) 80029 and 80030. An activity without an entry gives no bonus
/// (VIP 0, +0%).
/// </summary>
public class VipActivityAward
{
    /// <summary>Activity a VIP bonus belongs to; values follow ActivityType.</summary>
    public enum SystemEnum
    {
        SYS_NanBeiMoney = 1,
        SYS_NanBeiEXP = 2,
        SYS_JiuMeiDaQiao = 3,
        SYS_JiuMeiZenJi = 4,
        SYS_JiuMeiDiaoChan = 5,
        SYS_Equip = 7,
    }

    private static VipActivityAward s_instance;

    private Dictionary<int, BonusItem> m_awards = new Dictionary<int, BonusItem>();

    public static VipActivityAward CreatInstance()
    {
        if (s_instance == null)
        {
            s_instance = new VipActivityAward();
            s_instance.SetAwardByConstants(80023, 80024, SystemEnum.SYS_NanBeiMoney, SystemEnum.SYS_NanBeiEXP);
            s_instance.SetAwardByConstants(80029, 80030, SystemEnum.SYS_JiuMeiDaQiao, SystemEnum.SYS_JiuMeiZenJi, SystemEnum.SYS_JiuMeiDiaoChan);
        }
        return s_instance;
    }

    /// <summary>The VIP level (constant vipId) and percent (constant bonusId) of the given activities.</summary>
    void SetAwardByConstants(int vipId, int bonusId, params SystemEnum[] systems)
    {
        int vip = (int)ConstantsData.GetValue(vipId);
        int bonus = (int)ConstantsData.GetValue(bonusId);
        foreach (SystemEnum sys in systems)
        {
            SetAward((int)sys, vip, bonus);
        }
    }

    public void SetAward(int sys, int vip, int bonusValue)
    {
        BonusItem item = new BonusItem();
        item.vip = vip;
        item.bonusValue = bonusValue;
        m_awards[sys] = item;
    }

    public BonusItem GetAwardBaseBySysEnum(int sys)
    {
        BonusItem item;
        if (m_awards.TryGetValue(sys, out item))
        {
            return item;
        }
        return new BonusItem();
    }

    public BonusItem GetAwardBaseBySysEnum(SystemEnum sys)
    {
        return GetAwardBaseBySysEnum((int)sys);
    }
}
