/// <summary>
/// 基本属性条件
/// </summary>
public enum BaseAttrCondtion
{
    /// <summary>
    /// Zero means no condition; the equipment checks are numbered from 1.
    /// </summary>
    None = 0,
    /// <summary>
    /// 装备品质
    /// </summary>
    EquipQuality = 1,
    /// <summary>
    /// 装备星级
    /// </summary>
    EquipStar = 2,
    /// <summary>
    /// 装备等级
    /// </summary>
    EquipLevel = 3
}
