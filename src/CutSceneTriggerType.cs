/// <summary>
/// FadeIn is 0, so a default CutSceneBackgroundFade means FadeIn rather than no fade.
/// </summary>
public enum CutSceneBackgroundFade
{
    // FadeIn
    FadeIn = 0,
    // FadeOut
    FadeOut = 1,
    // FadeIn And FadeOut
    FadeInOut = 2,
    //图片闪烁
    Flicter = 3,
    //文字闪烁
    FlicterText = 4
}
/// <summary>
/// 剧情触发类型
/// </summary>
public enum CutSceneTriggerType
{
    // 无
    None = 0,

    // 直接触发
    Immediate = 1,

    // 经过指定时间触发
    Time = 2,
    
    // 经过指定帧触发
    Frame = 3,

    // 碰撞盒触发
    BoxCollider = 4,

    // 播放动画触发
    Animation = 5,

    //怪物死亡
    MonsterDeath = 6,

    //点击UI
    ClickUI = 7,

    //怒气大招
    RageFull=8

    
}
