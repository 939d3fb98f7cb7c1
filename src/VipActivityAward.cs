using System.Collections.Generic;
using zenrelin;

/// <summary>
/// VIP bonus of the activities: for each activity (SystemEnum, the same numbers as ActivityType)
/// the VIP level it needs and the extra reward in percent. Entries are set with SetAward; an
/// activity without an entry gives no bonus (VIP 0, +0%).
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
        }
        return s_instance;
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
