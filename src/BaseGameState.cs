using UnityEngine;

/// <summary>
/// 游戏状态基类: one state of the game (login, loading, main city, fight...). GameRoot creates each
/// on its own object, calls Init once, then Enter and Leave as the game moves between states and
/// GameUpdate each frame while the state is current.
/// </summary>
public class BaseGameState : MonoBehaviour
{
    // Progress of entering the current state, 0 to 1; the loading window shows it.
    public static float m_progressValue = 0;

    // Set by a state whose entering is done when its Enter ends: base.Enter then completes the
    // progress (states that finish later set m_progressValue to 1 themselves).
    protected bool m_changeProgress = false;

    // Whether the game type of the state has finished entering (set around Enter by GameRoot).
    protected bool m_currentGameInit = false;

    public virtual void Init()
    {
    }

    /// <summary>
    /// The state's entering is done: states call this at the end of their entering (GameState once
    /// its scene is built, the main city once its data and UI are in), and EnterStateFinish tells
    /// the systems which state it is.
    /// </summary>
    public virtual void Enter()
    {
        if (m_changeProgress)
        {
            m_changeProgress = false;
            m_progressValue = 1.0f;
        }
        EventSys.Instance.AddEventNow(EEventType.EnterStateFinish, GetStateType());
    }

    public virtual void Leave()
    {
        m_changeProgress = false;
    }

    public virtual void GameUpdate()
    {
    }

    public void BaseReset()
    {
        Reset();
    }

    public virtual void Reset()
    {
        m_currentGameInit = false;
    }

    /// <summary>
    /// The state played again in place (the same level restarted): leaves what Enter set up.
    /// </summary>
    protected virtual void LevelAgainLeave()
    {
    }

    public void SetCurrentGameTypeInitState(bool isInit)
    {
        m_currentGameInit = isInit;
    }

    public virtual JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.StateNone;
    }

    public string GetName()
    {
        return GetType().Name;
    }
}
