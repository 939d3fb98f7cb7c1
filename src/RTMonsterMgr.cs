/*
 * Creates and updates monster scene objects. CreateObject validates RTMonsterData and logs when
 * the data is unusable, and it reuses a registered ID by re-initialising it. Otherwise it builds
 * the GameObject from the table model and the per-instance name, position, scale and Euler angles.
 * It then wires up animation, colliders, hidden renderers, weapon attack parts, AI and the
 * RTMonster component, registers the monster and notifies other systems. UpdateObjects suspends
 * the inherited per-frame update while a team-fuben fight map is current.
 */
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// 实时物体管理类
/// </summary>
public class RTMonsterMgr : RTBaseObjectMgr
{
    public override RTObject CreateObject(RTObjectData objectData, Transform rootTrans)
    {
        RTMonsterData oData = objectData as RTMonsterData;
        if (oData == null || oData.m_tableData == null)
        {
            Debug.LogError("data illegal");
            return null;
        }
        if (m_objects.ContainsKey(objectData.m_ID))
        {
            m_objects[objectData.m_ID].Init(oData);
            return m_objects[objectData.m_ID];
        }
        string model = oData.m_tableData.model;
        string name = oData.m_monsterData.m_name;
        GameObject go = CreateGameObject(model, name, rootTrans, oData.m_bornPos, oData.m_scale, oData.m_bornEuler);

        if (go != null)
        {
            TortaDorTools.SetActive(go, true);
            AnimMgr amgr = TortaDorTools.GetOrAddComponent<AnimMgr>(go);
            amgr.Init();
            Collider[] findCollider = go.GetComponentsInChildren<Collider>();
            foreach (Collider p in findCollider)
            {
                p.enabled = true;
            }
            // Renderers, including those on inactive children, are switched off, so the monster
            // starts invisible.
            MeshRenderer[] findMeshRender = go.GetComponentsInChildren<MeshRenderer>(true);
            foreach (MeshRenderer item in findMeshRender)
            {
                item.enabled = false;
            }
            SkinnedMeshRenderer[] findSkinnedMeshRender = go.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer item in findSkinnedMeshRender)
            {
                item.enabled = false;
            }

            // Attack components are added only when the Bon_Weapon child exists and already has a
            // BoxCollider.
            Transform goWeapon = TortaDorUITools.GetTrans(go.transform, "Bon_Weapon");
            if (goWeapon != null && TortaDorTools.GetComponent<BoxCollider>(goWeapon.gameObject) != null)
            {
                TortaDorTools.GetOrAddComponent<AttackItemCtrl>(goWeapon.gameObject);
                TortaDorTools.GetOrAddComponent<AttackCollision>(goWeapon.gameObject);
            }
            Transform goMeshRenderer = TortaDorUITools.GetTrans(go.transform, "MeshRenderer");
            if (goMeshRenderer != null)
            {
                TortaDorTools.GetOrAddComponent<ShaderController>(goMeshRenderer.gameObject).StartTransparent(false);
            }
            //挂载AI代码
            TortaDorTools.GetOrAddComponent<RTMonsterAI>(go);
            RTMonster ai = TortaDorTools.GetOrAddComponent<RTMonster>(go);
            // Here the animator is set up before ai.Init, which is the reverse of the
            // country-creature order.
            TortaDorTools.InitMonsterAnimator(go, model, PlayerAnimatorType.Country, null);
            ai.Init(oData);
            AddObject(objectData.m_ID, ai);
            //初始化例子系统
            ParticleSystem[] parList = go.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem p in parList)
            {
                p.gameObject.SetActive(false);
            }
            // The team-fuben event fires only while a fight map is current, and the goal event
            // fires only when GoalMgrSys has an instance.
            if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
                EventSys.Instance.AddEvent(EEventType.TeamFubenMonsterCreateSuc, null, null);
            if (GoalMgrSys.Instance != null)
                GoalMgrSys.Instance.AddEvent(GoalMessageType.NewMonsterCreate, GoalMgrSys.GetSelfCtrlGoalKey(), null, null);
            return ai;
        }

        return null;
    }

    public override void UpdateObjects()
    {
        // While a team-fuben fight map is current, the base per-frame update is skipped entirely.
        if (RealTimeTeamFubenSys.Instance.CurFightFubenMap == null)
            base.UpdateObjects();
    }
}
