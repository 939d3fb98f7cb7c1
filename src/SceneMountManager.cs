/*
 * Manages mount objects in the scene, keyed by SceneObjectID in the shared m_objects registry.
 * CreateObject spawns a mount through MountSys, enables its colliders and adds shader and
 * animation components. It then sets up behavior slots and transitions, registers the mount, and
 * applies the current player visibility. SelfData, IsSelfMoved and SyncSelfPos find the local
 * player's mount by an ID built from the account RID, and ShowOrHidenMounts skips that mount.
 * Destruction runs through ReadyForReleaseObject, which releases and unregisters the object, then
 * destroys its GameObject through the resource adapter.
 */
using UnityEngine;
using tools;
using System.Collections.Generic;
using zenrelin;
using tortador;

public class SceneMountManager : SceneObjectManager
{
    /// <summary>
    /// Holds the state last passed to ShowOrHidenMounts.
    /// </summary>
    private bool m_showOrHiden = true;

    /// <summary>
    /// Null when the local player has no registered mount.
    /// </summary>
    public SceneMountData SelfData
    {
        get
        {
            SceneObjectID id = new SceneObjectID();
            id.rid = CAccMgr.Instance.RID;
            id.type = SceneObjectIDType.Mount;
            if (!m_objects.ContainsKey(id))
                return null;

            return (m_objects[id] as SceneMount).m_data;
        }
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Release()
    {
        base.Release();
    }

    public override void AddObject(SceneObjectID key, SceneObject value)
    {
        base.AddObject(key, value);
    }

    public override void DelObject(SceneObjectID key)
    {
        base.DelObject(key);
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Returns false when there is no entry or the entry is null.
    /// </summary>
    public bool IsSelfMoved()
    {
        SceneObjectID id = new SceneObjectID();
        id.rid = CAccMgr.Instance.RID;
        id.type = SceneObjectIDType.Mount;
        if (!m_objects.ContainsKey(id) || m_objects[id] == null)
            return false;

        return (m_objects[id] as SceneMount).IsMoved();
    }

    public void SyncSelfPos()
    {
        SceneObjectID id = new SceneObjectID();
        id.rid = CAccMgr.Instance.RID;
        id.type = SceneObjectIDType.Mount;
        if (!m_objects.ContainsKey(id))
            return;

        (m_objects[id] as SceneMount).SyncPos();
    }

    /// <summary>
    /// Unknown ids are ignored; a known mount receives pos through AddPos.
    /// </summary>
    public override void PlayerMove(SceneObjectID id, Vector3 pos)
    {
        if (!m_objects.ContainsKey(id)) return;


        SceneMount player = (SceneMount)m_objects[id];
        if (player != null)
        {
            player.AddPos(pos);
        }
    }

    /// <summary>
    /// Returns null when the mount resource id is 0 or MountSys yields no GameObject. An existing
    /// non-null entry for the same ID is returned as is.
    /// </summary>
    public SceneObject CreateObject(SceneObjectData objectData, Transform rootTrans, Transform targetTrans, SceneType type = SceneType.MainCity)
    {
        if (((SceneMountData)objectData).m_mountInfo.m_resID == 0)
            return null;

        SceneObjectID sceneObjectId = new SceneObjectID();
        sceneObjectId.rid = objectData.m_ID;
        sceneObjectId.type = objectData is SceneMountData ? (objectData as SceneMountData).m_ObjectIdType : SceneObjectIDType.Mount;

        // A key mapped to null counts as stale: it is removed and the mount is created anew.
        if (m_objects.ContainsKey(sceneObjectId))
        {
            CDebug.LogWarning("already had object");
            SceneObject exitObject = m_objects[sceneObjectId];
            if (exitObject != null)
                return exitObject;

            m_objects.Remove(sceneObjectId);
        }

        SceneMountData data = objectData as SceneMountData;
        GameObject go = MountSys.CreateMountObject(data.m_mountInfo.m_resID, data.m_mountInfo.m_ownerRid, targetTrans.gameObject).m_selfGB;
        if(go == null)
        {
            return null;
        }

        CharacterController cc = go.GetComponent<CharacterController>();
        if (cc != null)
        {
            cc.enabled = true;
        }

        CapsuleCollider capsuleCollider = go.GetComponent<CapsuleCollider>();
        if (capsuleCollider != null)
        {
            capsuleCollider.enabled = true;
        }


        //player object tag
        go.tag = "Enemy";

        //children add shadercontroller
        Transform t = TortaDorUITools.GetTrans(go.transform, "MeshRenderer");

        go.GetOrAddComponent<ShaderController>();
        go.GetOrAddComponent<AnimMgr>();

        SceneMount sp = go.GetOrAddComponent<SceneMount>();


        TortaDorTools.InitMountAnimator(go, MountSys.GetAnimalControllerName(data.m_mountInfo.m_resID), PlayerAnimatorType.All);

        //init Player
        sp.Init(data, sceneObjectId);

        // Five behaviors get slot values. The only transition registered moves MountMove on to
        // MountIdle.
        sp.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>() {
            { SceneObjectBehaviorType.MountEnter, 1 },
            { SceneObjectBehaviorType.MountMove, 4 },
            { SceneObjectBehaviorType.MountIdle, 3 },
            { SceneObjectBehaviorType.MountLeave, 1},
            { SceneObjectBehaviorType.MountStandBy, 2},
        });
        //将各动作排序插入动作队列
        sp.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>() {
            { new List<SceneObjectBehaviorType> {SceneObjectBehaviorType.MountMove }, SceneObjectBehaviorType.MountIdle },
        });

        //动作
        sp.SetCanBeClicked(false);
        // The mount is registered before visibility and the enter behavior are applied, so it is
        // already in m_objects when those run.
        AddObject(sceneObjectId, sp);
        // Visibility follows SceneManager's IsShowPlayer, both for ShowOrHidenMount here and for
        // EnableSelf at the end.
        sp.ShowOrHidenMount(SceneManager.Instance.IsShowPlayer());
        sp.ActivationBehavior(SceneObjectBehaviorType.MountEnter, () =>
            {
                sp.AddShaderController();
                sp.SetCanBeClicked(false);
            });

        sp.EnableSelf(SceneManager.Instance.IsShowPlayer());
        return sp;
    }

    /// <summary>
    /// Creates from a fresh SceneMountData with the MainCity scene type. Whether anything spawns
    /// depends on that data's mount resource id.
    /// </summary>
    public SceneObject CreateObject(Transform rootTrans, Transform targetTrans, SceneBornType type = SceneBornType.Common)
    {
        SceneMountData data = new SceneMountData();
        return CreateObject(data, rootTrans, targetTrans, SceneType.MainCity);
    }

    /// <summary>
    /// Unknown ids only log a warning.
    /// </summary>
    public override void DestroyObject(SceneObjectID id)
    {
        if (!m_objects.ContainsKey(id))
        {
            CDebug.LogWarning("no this object");
            return;
        }

        ReadyForReleaseObject(id);
    }

    private void ReadyForReleaseObject(SceneObjectID id)
    {
        SceneObject p = m_objects[id];
        // A null entry returns here and stays in m_objects.
        if (p == null)
        {
            return;
        }

        // The SceneObject is released and unregistered first. Then its GameObject, if still
        // present, is destroyed through the resource adapter as a mount resource.
        p.Release();
        DelObject(id);
        if (p.gameObject != null)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Mount, p.gameObject);
        }
    }

    public void ShowOrHidenMounts(bool state)
    {
        m_showOrHiden = state;

        Dictionary<SceneObjectID, SceneObject>.Enumerator e = m_objects.GetEnumerator();
        SceneMount player = null;
        while (e.MoveNext())
        {
            player = e.Current.Value as SceneMount;
            // The local player's own mount is skipped, so only other players' mounts change
            // visibility.
            if (null != player && player.GetID().rid != CAccMgr.Instance.RID)
            {
                player.ShowOrHidenMount(state);
            }
        }
    }
}
