/// <summary>
/// 每个剧情动画的type
/// </summary>
public enum EnumCutSceneType
{
    /// <summary>
    /// Each value equals the digit suffix of its name; 0 is the default.
    /// </summary>
    CutScene_BGM_0 = 0,
    CutScene_BGM_1 = 1,
    CutScene_BGM_2 = 2,
    CutScene_BGM_3 = 3,
    CutScene_BGM_4 = 4,
}
