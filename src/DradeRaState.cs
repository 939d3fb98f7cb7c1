/*
 * Builds this scene's trigger areas on entry: a fixed trigger box with AreaCollider index 1, and a
 * second box with index 2 only when the account level reaches the TeamFuben unlock level. That
 * same level check decides whether the fx_jxz_csm object is shown. Leave exits the scene and
 * switches back to the UI frame rate.
 */
using UnityEngine;

public class DradeRaState : BaseGameState
{
    public static Vector3 TeamFubenPosition = Vector3.zero;
    public override void Init()
    {
        base.Init();
    }



    public override void Enter()
    {
        // Enter resets m_progressValue to 0, and EnterBase later sets it to 1.
        m_changeProgress = true;
        m_progressValue = 0;
        GameRoot.Instance.SetFPS(GameRoot.ms_gameFPS);

        //----------------钓鱼区域设置
        GameObject fishCollider = new GameObject("FishArea");
        Transform myColliderTransform = fishCollider.transform;
        myColliderTransform.position = new Vector3(25.69f, 0, 60.81f);
        myColliderTransform.rotation = Quaternion.Euler(new Vector3(0.0f, -163.0f, 180.0f));
        // Both areas sit on the Door layer with isTrigger set, so they report overlaps instead of
        // blocking movement.
        fishCollider.layer = LayerMask.NameToLayer("Door");
        BoxCollider tempBoxCollider = fishCollider.AddComponent<BoxCollider>();
        tempBoxCollider.isTrigger = true;
        tempBoxCollider.size = new Vector3(5, 5, 10);  
        fishCollider.AddComponent<AreaCollider>().m_index = 1;

        // A level equal to the unlock level counts as unlocked. Below it, no team area is created
        // and the effect is hidden.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.TeamFuben))
        {
            GameObject TeamArea = new GameObject("TeamArea");
            Transform TeamAreaTransform = TeamArea.transform;
            TeamAreaTransform.position = new Vector3(51.4f,2.0f,30.4f);
            TeamArea.layer = LayerMask.NameToLayer("Door");
            BoxCollider TeamBoxCollider = TeamArea.AddComponent<BoxCollider>();
            TeamBoxCollider.isTrigger = true;
            TeamBoxCollider.size = new Vector3(5, 5, 4);
            TeamArea.AddComponent<AreaCollider>().m_index = 2;

            TortaDorTools.SetActive(GameObject.Find("fx_jxz_csm"), true);
        }
        else
        {
            TortaDorTools.SetActive(GameObject.Find("fx_jxz_csm"), false);
        }
        // The completed result is consumed by resetting it to None before the team window opens,
        // so a later Enter does not reopen the window.
        if (CTeamFuBenSys.Instance.m_BattleResult == BattleResult.BattleCompolete)
        {
            CTeamFuBenSys.Instance.m_BattleResult = BattleResult.None;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true, 0, "");
        }
        InitSounds();
        base.Enter();

    }

    public void EnterBase()
    {
        m_progressValue = 1;
    }

    private void InitSounds()
    {
        SoundManager.instance.InitSounds(EnumSceneType.EST_Dradera);
    }

    public override void Leave()
    {
        base.Leave();
        SceneManager.Instance.Exit(true, true, SceneType.None);
        // This restores ms_uiFPS, the counterpart of the ms_gameFPS set in Enter.
        GameRoot.Instance.SetFPS(GameRoot.ms_uiFPS);
    }

    public override JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.MainCityState;
    }
}
