/// <summary>
/// 剧情事件类型
/// </summary>
public enum CutSceneTriggeredType
{
    // 无
    None = 0,
    
    // 播放动画
    Animation = 1,

    // 播放字幕
    Subtitle = 2,

    // 移动
    Move = 3,

    // 创建场景物体
    CreateObject = 4,

    // 创建行为怪物
    CreateMonster = 5,

    //创建碰撞盒
    CreateBoxCollider = 6,

    //镜头震动
    ShakeCamera = 7,

    // 时间缩放
    TimeScale = 8,

    // 位置
    Transform = 9,
    
    // 与玩家战斗
    Combat = 10,

    //下一个分镜
    NextStoryboard = 11,

    //设置游戏状态
    SetGameState = 12,

    //新手引导
    NewPlayerGuide = 13,

    // 关闭UI窗口
    CloseWindow = 14,

    //子弹时间
    BulletTime=15,
}
