/*
 * Base class for one AI state. The controller calls OnEnter and OnLeave around each switch and
 * OnUpdate every tick. OnUpdate asks CheckNextState for a successor: if it gets one, it switches
 * the controller to that state's type, and otherwise it runs the subclass's OnUpdateProcess work.
 */
using UnityEngine;

public class RTAIBaseState
{
    /** AI控制器 */
    protected RTObjectAI m_controller;
    /** 状态类型 */
    public RTObjectAI.StateType m_type;

    /// <summary>
    /// Subclasses fill this from bornPos0 of the object's table data and use it as the home point.
    /// It stays at the origin until one of them sets it.
    /// </summary>
    protected Vector3 hpw = Vector3.zero;

    /** 安全距离,用来保证可以退出当前状态 */
    protected const float SAFE_DISTANCE = 0.8f;

    public RTAIBaseState(RTObjectAI ctrl)
    {
        this.m_controller = ctrl;
    }

    public RTAIBaseState()
    {
        m_controller = null;
    }

    /** 检查下个状态,如果有返回没有返回空 */
    public virtual RTAIBaseState CheckNextState()
    {
        return null;
    }

    public virtual void OnEnter()
    {
    }

    public virtual void OnLeave()
    {
        if (m_controller != null)
        {
            // This sets the creature back to idle so that a move or fight state does not carry
            // into the next AI state. It is skipped for states built without a controller.
            this.m_controller.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }
    }

    public virtual void OnUpdate()
    {
        RTAIBaseState nextState = this.CheckNextState();
        if (nextState != null)
        {
            // Only the successor's type is passed on. ChangeState looks the instance up again, and
            // it does nothing if that type is already current.
            this.m_controller.ChangeState(nextState.m_type);
        }
        else
        {
            this.OnUpdateProcess();
        }
    }

    protected virtual void OnUpdateProcess()
    {

    }

    /** 是否达到指定位置 */
    protected bool IsGetPosition(Vector3 pos, Vector3 targetPos, Vector3 dir, int needCheckAngelLv = 0)
    {
        return TortaDorTools.IsGetPosition(pos, targetPos, dir, needCheckAngelLv);
    }
}
