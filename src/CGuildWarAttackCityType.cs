/*
 * Guild war attack-city type that keeps the player in a waiting area. Initialisation sets
 * Level_InWaitArea. InitPlayerDone registers the hero with CGuildWarSys, moves it to the
 * SkillIngoreBlock layer, stores its position as the scene born point and resets friend help. On a
 * special game over the GuildWar_AttackCity scene is entered and InsceneOver runs again.
 * InsceneOver re-opens the fight window, re-enters the wait state and requests the guild-war
 * camera. The time-limit handler and the monster-update check are switched off.
 */
using UnityEngine;

public class CGuildWarAttackCityType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea,true);
    }
    protected override void InitPlayerDone(CPlayer player)
    {
        base.InitPlayerDone(player);
       CGuildWarSys.Instance.InitHeroGB(player.gameObject);
       player.gameObject.layer = UnityEngine.LayerMask.NameToLayer("SkillIngoreBlock");
       // The player's spawn position becomes the scene's born point.
       SceneManager.Instance.SceneBornPoints = player.transform.position;
       FriendSys.instance.ResetFriendHelp();
    }
    public override void InitGameScene()
    {
        base.InitGameScene();
        m_gameTool.InitMonster();
    }
    protected override void PreloadPlayerSounds()
    {
        SoundManager.instance.InitSounds(EnumSceneType.EST_WorldBoss);
    }
    protected override bool CheckHasSpecailGameOver()
    {
        base.CheckHasSpecailGameOver();
        // The scene is entered before InsceneOver, and true is always returned.
        SceneManager.Instance.Enter(SceneType.GuildWar_AttackCity, true);
        this.InsceneOver();
        return true;
    }
    protected override void InsceneOver()
    {
        base.InsceneOver();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true,2);

        m_finishload = true;

        // The level stays in the wait-area state after entry rather than switching to Normal.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea, true);
        EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCitySetCamera, true);
    }

    /// <summary>
    /// Empty, so running out of time has no effect here.
    /// </summary>
    protected override void HandleLimitTimeOver()
    {

    }
    protected override bool CheckNeedUpdateCreateMonster()
    {
        return false;
    }
    public override void Leave()
    {
        base.Leave();
    }
}
