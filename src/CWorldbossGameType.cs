/// <summary>
/// Runs a world boss level. It starts in the waiting-area state, hands the player object to the
/// world boss system and spawns monsters and the boss NPC with the scene. At game over it runs the
/// intro-finished step, enters the WorldBoss scene itself and returns true. Monster update spawning
/// is off and pausing is refused.
/// </summary>
public class CWorldbossGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea);
    }

    protected override void InitPlayerDone(CPlayer player)
    {
        base.InitPlayerDone(player);

        WorldBossSys.Instance.InitHeroGB(player.gameObject);
        player.gameObject.layer = UnityEngine.LayerMask.NameToLayer("Player");
        SceneManager.Instance.SceneBornPoints = player.transform.position;
        FriendSys.instance.ResetFriendHelp();
    }

    public override void InitGameScene()
    {
        base.InitGameScene();

        m_gameTool.InitMonster();

        m_gameTool.InitWorldBossNPC();
    }

    protected override void PreloadPlayerSounds()
    {
        SoundManager.instance.InitSounds(EnumSceneType.EST_WorldBoss);
    }

    protected override bool CheckHasSpecailGameOver()
    {
        base.CheckHasSpecailGameOver();

        InsceneOver();

        SceneManager.Instance.Enter(SceneType.WorldBoss, true);              
		
		return true;

    }

    protected override void InsceneOver()
    {
        base.InsceneOver();
        // The time limit from the current fight level data is both announced to the UI and stored
        // in m_levelLimitTime.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit, 0);
        m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 1);

        // Marks loading finished and holds monsters in standby.
        m_finishload = true;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy);
    }

    protected override bool CheckNeedUpdateCreateMonster()
    {
        return false;
    }

    public override void Leave()
    {
        base.Leave();
        WorldBossSys.Instance.ClearThisWarData();
    }

    public override bool CheckCanPause()
    {
        return false;
    }

    public UnityEngine.Vector3 GetPlayerPosition()
    {
        // This fixed position is returned when there is no game tool or player object; otherwise
        // the player's local position is returned.
        UnityEngine.Vector3 position = new UnityEngine.Vector3(2.8f, 64.5f, -87);
        if (m_gameTool == null || null == m_gameTool.GetPlayerGB())
        {
            return position;
        }
        return m_gameTool.GetPlayerGB().transform.localPosition;
    }
}
