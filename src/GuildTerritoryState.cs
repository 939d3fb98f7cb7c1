/*
 * Scene state for the guild territory. On entry it loads the main-city sounds and clears scene
 * triggers, and each update builds the UI once, after entry to the territory succeeds. Leaving
 * clears that flag and saves the camera position.
 */
using UnityEngine;

public class GuildTerritoryState : SceneBaseState
{
    public override void Enter()
    {
        base.Enter();
        InitSounds();

    }

    void InitSounds()
    {
        SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);
        SceneTriggerSys.Instance.ClearSceneTrigger();
    }

    public override void Leave()
    {
        base.Leave();
        m_hasInitUI = false;
        SceneManager.Instance.SaveCamPos(SceneType.GuildTerritory);
    }

    public override JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.GuildTerritoryState;
    }

    public override void GameUpdate()
    {
        if (!m_hasInitUI && SceneManager.Instance.EnterGuildTerritorySuc)
        {
            CombatValue.InitCombatValue();
            InitUI();
            m_hasInitUI = true;
        }
    }
}
