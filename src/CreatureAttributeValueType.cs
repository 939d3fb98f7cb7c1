/// <summary>
/// 属性类型
/// </summary>
public enum CreatureAttributeValueType
{
    // 原始（基础）属性
    Original = 0,   

    // 调试属性
    Debug = 1,       

    // 卡牌武器属性
    CardWeaponAttribute = 2,

    // 卡牌升阶属性
    CardAdvanceAttribute = 3,

    // 卡牌觉醒属性
    CardWakeUpAttribute = 4, 

    // Buff效果属性
    BuffEffect = 5,

    // 武器属性
    WeaponValue = 6,

    // 星座属性
    Constellation = 7,

    // 装备属性
    Equip = 8,
    //Avater属性
    Avatar = 9,
    /// <summary>
    /// 坐骑影响
    /// </summary>
    Wing = 10,

    /// <summary>
    /// 灵石属性
    /// </summary>
    GemAdd = 11,

    /// <summary>
    /// 将魂
    /// </summary>
    CardBroAdd = 12,

    /// <summary>
    /// 阵法（阵印）增加的属性
    /// </summary>
    PhalanxAdd = 13,
    /// <summary>
    /// 最后单位一次属性
    /// </summary>
    Result = 14,
    /// <summary>
    ///  最后单位一次属性的加成，例如百分比增加
    /// </summary>
    TotalScale = 15,
    /// <summary>
    ///  最后单位一次属性的加成，例如百分比增加
    /// </summary>
    TempTotalScale = 16,

    //追加宠物的影响
    PetAdd = 17,

    //符文的影响
    FuWenAdd = 18,
    /// <summary>
    /// 称号
    /// </summary>
    TitleAdd = 19,
    /// <summary>
    /// 爵位
    /// </summary>
    PeerageAdd = 20,
    /// <summary>
    /// 国家
    /// </summary>
    CountryAdd = 21,
    /// <summary>
    /// 坐骑
    /// </summary>
    MountAdd = 22,
    /// <summary>
    /// Value 23 sits just before Total. All members are explicit and run from 0 to 24 without a
    /// gap, so a new member needs an unused number; Total, at 24, is the highest value.
    /// </summary>
    CaculateBuffEffect = 23,
    /// <summary>
    ///  从上面全部加总获得最终获得的属性
    /// </summary>
    Total = 24,

    /// <summary>
    /// The names CreatureData's Total formula reads. Its sixteen additive names are the sixteen
    /// additive layers above that the game writes (all but Debug, BuffEffect, Result, the scales,
    /// the buff sums and CountryAdd, which nothing writes), so each stands for one of them; the
    /// order does not matter to a sum. The base scale and
    /// the extra rate are layers of their own after Total, so CopyData (0 to Total) leaves them out.
    /// </summary>
    EquipEffect = CardWeaponAttribute,
    CardEffect = CardAdvanceAttribute,
    PkLabelEffect = CardWakeUpAttribute,
    Set = WeaponValue,
    Refine = Constellation,
    HolidayEffect = Equip,
    YellowEffect = Avatar,
    tankfleetAttributeEffect = Wing,
    holidayactivityAttributeEffect = GemAdd,
    MonthCardEffect = CardBroAdd,
    Knight = PhalanxAdd,
    NewZombieInvasion = PetAdd,
    DressEffect = FuWenAdd,
    BuildEffect = TitleAdd,
    PieceCard = PeerageAdd,
    Talent = MountAdd,
    OriginalScale = 25,
    ExtraRate = 26,
}
