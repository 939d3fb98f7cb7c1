/*
 * Declares the GameScene partial class, whose second part fixes the main character at (-50, 125,
 * 0) as int constants, and the BaseFightState interface for entering, leaving, updating and
 * messaging a fight state.
 */
using UnityEngine;

public partial class GameScene
{
}


//-----------------------------------------------------------------------------
//------GameScene
//-----------------------------------------------------------------------------
public partial class GameScene
{
    //主角的位置
    const int RolePosX = -50;
    const int RolePosY = 125;
    const int RolePosZ = 0;
}

public interface BaseFightState
{
    // MSG: 做一些逻辑性高的事情（特别慢的事情页要做）
    // 对应OnXXX, OnEnter是主动的，而On是通过消息的触发的
    void Enter(params object[] objects);
    void Leave();

    // FuncConfig: 做非常少的事负责改变逻辑（比如改WayPointId,改moveFlag）
    // onBattle, battleEnd是用在做动画处理的，
    void Update();

    // 参数是被触发的原因,objects是一些数据
    void OnReceive(StateMessage msg, params object[] objects);
}
