/// <summary>
/// 战斗结果
/// </summary>
public enum BattleResult {
    /// <summary>
    /// Zero, the default value, means no battle result has been set.
    /// </summary>
    None = 0,
    BattleCompolete = 1, //战斗完成
}
