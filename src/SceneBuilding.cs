/*
 * Represents a clickable building in the scene. Init stores the building's data and subscribes to
 * the area-collider and click-effect events the first time it runs. OnClicked raises a clicked
 * event and spawns the building's effect. AddFx instantiates an effect prefab under a parent and
 * gives it a timed AttackItemCtrl. The area-collider handler reacts only to the "fuben" collider,
 * playing enter or exit animations on a named child effect.
 */
using UnityEngine;

/// <summary>
/// 场景 - 建筑类
/// </summary>
public class SceneBuilding : SceneObject
{
    //建筑数据
    SceneBuildingData m_data;
    /// <summary>
    /// Set by the first Init call; later Init calls on the same instance skip the event
    /// registration.
    /// </summary>
    bool m_handlersAdded;
    //初始化
    public void Init(SceneBuildingData data, SceneObjectID objectId)
    {
        // The ID, type and data are set on every call, even when registration below is skipped, so
        // a reused building always holds the latest data.
        base.Init(objectId);
        m_type = SceneObjectType.Building;
        m_data = data;
        // The handlers are registered once per building, so a reused building does not add them
        // twice; TortaDorMonoBehaviour.OnDestroy removes them.
        if (m_handlersAdded) return;
        m_handlersAdded = true;
        // Each handler casts the untyped payloads. AreaCollider expects a bool in p1 and a
        // ResSceneCollider in p2, and ShowClickBuildingEffect expects an int building ID. A
        // payload of another type throws.
        EventSys.Instance.AddHander(EEventType.AreaCollider, (EEventType eventId, object p1, object p2) =>
        {
            HandleAreaCollider((bool)p1, (zenrelin.ResSceneCollider)p2);
        });
        EventSys.Instance.AddHander(EEventType.ShowClickBuildingEffect, (EEventType eventId, object p1, object p2) =>
        {
            ShowClickBuildingEffect((int)p1);
        });
    }

    private void HandleAreaCollider(bool enable, zenrelin.ResSceneCollider collider)
    {
        // Any other btnName is ignored. The effect child is looked up by name under this building,
        // and nothing happens if it is absent.
        if (collider.btnName == "fuben")
        {
            Transform trans_kaojin = TortaDorUITools.GetTrans(this.transform, "fx_csm_kaojin");
            if (trans_kaojin != null)
            {
                Transform yuanzhu01 = TortaDorUITools.GetTrans(trans_kaojin, "fx_yuanzhu_01");
                Animator[] animators = trans_kaojin.GetComponentsInChildren<Animator>();
                if (NullUtil.IsNull(animators))
                {
                    return;
                }
                // When enabling, the effect object is activated first and then every Animator
                // under it plays "enter". When disabling, only "exit" is played and the object is
                // not deactivated here.
                if (enable)
                {
                    NGUITools.SetActive(trans_kaojin.gameObject, enable);
                    for (int i = 0; i < animators.Length; i++)
                    {
                        animators[i].Play("enter");
                    }
                }
                else
                {
                    for (int i = 0; i < animators.Length; i++)
                    {
                        animators[i].Play("exit");
                    }
                }
            }

        }
    }
    //获得和场景对象绑定的ID
    public override SceneObjectID GetID() { return base.GetID(); }
    //获得名字
    public override string GetName() { return m_data.m_name; }
    public override void OnClicked()
    {
        base.OnClicked();
        TaskSys.Instance.openFightLevelWindow = false;
        EventSys.Instance.AddEventNow(EEventType.SceneObjectClicked, m_type, m_data.m_ID);
        //点击特效
        if (!NullUtil.IsNull(this.m_data.m_effect))
            this.AddFx(m_data.m_effect, m_data.m_duration, this.transform);
    }
    public void ShowClickBuildingEffect(int targetBuildingID)
    {
        // Every subscribed building receives this event, and only the one whose data ID equals the
        // target plays the effect. For example, with target 3, every building except the one with
        // m_ID 3 returns here.
        if (this.m_data.m_ID != targetBuildingID) return;
        this.AddFx(m_data.m_effect, m_data.m_duration, this.transform);
    }
    public void AddFx(string name, float time, Transform parent)
    {
        // Loads the prefab from the map-element resources and silently does nothing if loading
        // fails.
        GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, name, RessStorgeType.RST_Never);
        if (go == null)
            return;
        go.SetActive(true);
        Transform trans = go.transform;
        // Zeroing the local position and rotation after parenting places the effect at the
        // parent's pivot, aligned with it.
        trans.parent = parent;
        trans.localPosition = Vector3.zero;
        trans.localEulerAngles = Vector3.zero;
        // Reuses an AttackItemCtrl found on the effect or its children, otherwise adds one to the
        // root. Init(null, time) then passes it the duration.
        AttackItemCtrl attackTime = trans.GetComponentInChildren<AttackItemCtrl>();
        if (attackTime == null)
            attackTime = go.AddComponent<AttackItemCtrl>();
        attackTime.Init(null, time);
    }
}
