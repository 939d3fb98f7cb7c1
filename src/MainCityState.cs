using UnityEngine;

/// <summary>
/// 主城状态: after login, asks the server for the player's data (SceneBaseState), hands the
/// character data to the loading thread, and works out the combat values and builds the main city
/// UI once all of it has come.
/// </summary>
public class MainCityState : SceneBaseState
{
    // Bits of m_initDataSwitch that must all be set before the UI is built: bag, player info,
    // skills and the Lua replies.
    private const int ALL_DATA_SWITCH = 1 | 4 | 8 | 16;

    private bool m_hasBeginNetCallBack = false;

    public override void Enter()
    {
        base.Enter();
        GameRoot.Instance.SetFPS(GameRoot.ms_gameFPS);
        SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);
        LoadMainCityData();
    }

    public override void Leave()
    {
        base.Leave();
        GameRoot.Instance.SetFPS(GameRoot.ms_uiFPS);
    }

    /// <summary>
    /// Forgets the data asked for, so the next entry asks again (after a logout).
    /// </summary>
    public void ResetNetData()
    {
        m_hasbeginNet = false;
        m_initDataSwitch = 0;
        m_cswmsg = null;
        m_hasReqCWSMsg = false;
        m_hasBeginNetCallBack = false;
    }

    public override void GameUpdate()
    {
        base.GameUpdate();

        // The character data is handed to the loading thread, which sets up cards, weapons and
        // skills from it.
        if (m_cswmsg != null && !m_hasBeginNetCallBack)
        {
            m_hasBeginNetCallBack = true;
            GameRoot.Instance.m_loadThrad.BeginNetCallBack(m_cswmsg);
        }

        if (!m_hasInitUI && (m_initDataSwitch & ALL_DATA_SWITCH) == ALL_DATA_SWITCH)
        {
            CombatValue.InitCombatValue();
            InitUI();
        }
    }

    public override JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.MainCityState;
    }
}
