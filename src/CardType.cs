/// <summary>
/// 卡牌的类型
/// </summary>
public enum CardType
{
    /// <summary>
    /// TYPE_NONE is the zero default and marks a card with no type.
    /// </summary>
    TYPE_NONE       = 0, // 空
    TYPE_ALLAROUND  = 1, // 全能
    TYPE_ATTACK     = 2, // 攻击
    TYPE_ARENA      = 3, // 竞技
    TYPE_TREAT      = 4, // 治疗
    TYPE_SUPPORT    = 5, // 辅助
}
