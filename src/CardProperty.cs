/// <summary>
/// 卡牌属性
/// </summary>
public enum CardProperty
{
    /// <summary>
    /// 最大体力
    /// </summary>
    CP_MAXHP = 0,

    /// <summary>
    /// 闪避
    /// </summary>
    CP_DODGE = 1,

    /// <summary>
    /// 攻击
    /// </summary>
    CP_ATTACK = 2,

    /// <summary>
    /// 法术
    /// </summary>
    CP_MAGIC = 3,
    /// <summary>
    /// 防御
    /// </summary>
    CP_DEFENSE = 4,
    /// <summary>
    /// 法防
    /// </summary>
    CP_MDEFENSE = 5,
    /// <summary>
    /// 命中
    /// </summary>
    CP_HIT = 6,
    /// <summary>
    /// 致命
    /// </summary>
    CP_CRIT = 7,
}
