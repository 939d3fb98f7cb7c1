/*
 * Drives a collectable scene object. It becomes clickable and shows a "can collect" effect only
 * while both its init-time permission and a task-system condition hold, and it reports clicks as
 * SceneObjectClicked events. After collection it plays a timed effect, fades out and back in, or
 * both. Update runs every frame in a fixed order: first the effect and reappear timers, then the
 * fade, then a task re-check about once a minute. SetActive, CanSetActive and the fade share
 * m_otherTaskCond, m_isShowFx, m_isDisappear and the fade fields, so the show/close and
 * disappear/appear pairs must be kept in step.
 */
using UnityEngine;

/// <summary>
/// 事件id--采集对象
/// </summary>

public class SceneCollection : SceneObject
{
    public System.Action<bool> m_afterCollectCB;

    private SceneCollectionData m_data;

    private Renderer m_renderer;
    /// <summary>
    /// Shader swapped onto the renderer for the fade; m_oldShader holds the one restored when the
    /// fade ends.
    /// </summary>
    private Shader m_transparentShader;
    private Shader m_oldShader;

    /// <summary>
    /// Fade length in seconds; it is static, so every collection shares it.
    /// </summary>
    private static float m_transparentTime = 1F;

    private bool m_isShowFx = false;
    private bool m_isDisappear = false;

    /// <summary>
    /// Fixed at Init; when false the object can never become clickable and the periodic task check
    /// is skipped.
    /// </summary>
    private bool m_canActive = false;
    /// <summary>
    /// Task-side half of the activation condition, written by CanSetActive or by a forced
    /// SetActive.
    /// </summary>
    private bool m_otherTaskCond = false;

    private bool m_isShowCanFx = false;

    /// <summary>
    /// Real-time moment at which the collected effect is closed; each ShowCollectedFx pushes it
    /// forward.
    /// </summary>
    private float m_fxEndTime;
    /// <summary>
    /// Real-time moment after which a vanished object reappears.
    /// </summary>
    private float m_appearTime;
    /// <summary>
    /// Starts at the 60-second threshold so the first Update performs the task check at once.
    /// </summary>
    private float lastCheckTime = 60F;

    // 正在播放transaparent
    private bool m_isPlayTransparent = false;
    // 是正向还是逆向播放
    private bool m_isPlayForward;
    // 迭代时间
    private float m_curTransparentTime;

    public void Init(SceneCollectionData data, SceneObjectID objectId, bool canActive)
    {
        base.Init(objectId);

        m_type = SceneObjectType.Collection;
        m_data = data;
        m_canActive = canActive;

        // Only objects with a model get LOD handling, at a fixed 0.3 scale.
        if (data.m_model != "")
        {
            m_lodScale = 0.3f;
            SceneManager.Instance.InitPlayerLOD(transform, objectId.rid, null, m_lodScale, this, m_type);
        }

        // Must follow setting m_data, since it reads m_needDisappear.
        InitClickMaterial();
    }
    private void InitClickMaterial()
    {
        if (m_data.m_needDisappear)
        {
            // A skinned mesh is preferred, then a plain mesh; with neither, m_needDisappear is
            // cleared so later code never starts a fade without a renderer.
            m_renderer = transform.GetComponentInChildren<SkinnedMeshRenderer>();

            if (m_renderer == null)
            {
                m_renderer = transform.GetComponentInChildren<MeshRenderer>();
            }
            if (m_renderer == null)
            {
                m_data.m_needDisappear = false;
                return;
            }
            m_transparentShader = Shader.Find("TortaDor/Charater-Stealth-Transparent");
        }
    }

    public override SceneObjectID GetID()
    {
        return base.GetID();
    }

    public override string GetName()
    {
        return m_data.m_name;
    }

    public override void OnClicked()
    {
        // Base handling runs even when this object is not clickable.
        base.OnClicked();

        if (!m_canBeClicked)
        {
            return;
        }

        EventSys.Instance.AddEventNow(EEventType.SceneObjectClicked, m_type, m_data.m_ID);
    }

    public bool IsUnlimitCollect()
    {
        return m_data.m_unlimitCollect;
    }

    //在任务系统中才会控制它的显示状态
    public void SetActive(bool isAct, bool bforce = false)
    {
        // Forcing overwrites the task condition; without it, the last value from CanSetActive is
        // used.
        if (bforce)
        {
            m_otherTaskCond = isAct;
        }

        // Activating needs both flags, so a call with isAct true may do nothing, while
        // deactivating is unconditional.
        if (isAct)
        {
            if (m_canActive && m_otherTaskCond)
            {
                SetCanBeClicked(true);
                ShowCanCollectFx();
            }
        }
        else
        {
            SetCanBeClicked(false);
            CloseCanCollectFx();
        }
    }

    public bool CanSetActive()
    {
        // The result is cached in m_otherTaskCond, so a following SetActive(true) passes the task
        // half of its check.
        if (TaskSys.Instance.IsCollectionCanActive((int)m_data.m_ID, m_data.m_unlimitCollect))
        {
            m_otherTaskCond = true;
            return true;
        }
        m_otherTaskCond = false;
        return false;
    }

    public bool HasActivateTask(int taskId)
    {
        // Linear scan of the configured task ids; an empty list gives false.
        for (int i = 0, iMax = m_data.m_taskId.Count; i < iMax; i++)
        {
            if (taskId == m_data.m_taskId[i])
            {
                return true;
            }
        }
        return false;
    }

    public void ShowCollectedFx()
    {
        if (m_data.m_needFx)
        {
            // Only the first call creates or re-shows the effect and disables clicking; repeat
            // calls only extend the timer below.
            if (!m_isShowFx)
            {
                Transform fx = TortaDorUITools.GetTrans(transform, "fx_collected");
                if (fx == null)
                {
                    // The effect is parented to this object at m_effectY height with no rotation;
                    // a failed load leaves no effect but the state is still marked as shown.
                    GameObject fxInstance = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, m_data.m_effectName, RessStorgeType.RST_Never) as GameObject;
                    if (fxInstance != null)
                    {
                        fx = fxInstance.transform;
                        fx.parent = transform;
                        fx.localEulerAngles = Vector3.zero;
                        fx.localPosition = new Vector3(0F, m_data.m_effectY, 0F);
                        fxInstance.SetActive(true);
                    }
                }
                else
                {
                    fx.gameObject.SetActive(true);
                }

                SetActive(false);
                m_isShowFx = true;
            }
            // Example: effectTime 3 at real time 10 gives an end of 13. If the object must
            // disappear, Update starts the fade at 12, one fade length early, and it closes the
            // effect after 13.
            m_fxEndTime = Time.realtimeSinceStartup + m_data.m_effectTime;
        }
        else if (m_data.m_needDisappear)
        {
            // Without a collected effect, disappearing starts right away.
            Disappear();
        }

        // The sound is picked by effect name, independently of the branches above.
        if (m_data.m_effectName == "fx_sharenfanghuo")
            SoundManager.instance.PlaySounds(EnumUISounds.ES_Setfire);
        else
            SoundManager.instance.PlaySounds(EnumUISounds.ES_CollectStuff);
    }

    private void CloseCollectedFx()
    {
        if (m_isShowFx)
        {
            Transform fx = TortaDorUITools.GetTrans(transform, "fx_collected");
            if (fx != null)
            {
                fx.gameObject.SetActive(false);
            }

            // A vanished object stays inactive here; Appear re-checks the task when it returns.
            if (!m_isDisappear)
            {
                if (CanSetActive())
                {
                    SetActive(true);
                }
            }

            m_isShowFx = false;
        }
    }

    private void ShowCanCollectFx()
    {
        if (m_data.m_canCollectFx)
        {
            if (!m_isShowCanFx)
            {
                // Same pattern as the collected effect, under a different child name and asset,
                // with no timer.
                Transform fx = TortaDorUITools.GetTrans(transform, "fx_canCollected");
                if (fx == null)
                {
                    GameObject fxInstance = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, m_data.m_canCollectFxName, RessStorgeType.RST_Never) as GameObject;
                    if (fxInstance != null)
                    {
                        fx = fxInstance.transform;
                        fx.parent = transform;
                        fx.localEulerAngles = Vector3.zero;
                        fx.localPosition = new Vector3(0F, m_data.m_effectY, 0F);
                        fxInstance.SetActive(true);
                    }
                }
                else
                {
                    fx.gameObject.SetActive(true);
                }

                m_isShowCanFx = true;
            }
        }
    }

    private void CloseCanCollectFx()
    {
        if (m_isShowCanFx)
        {
            Transform fx = TortaDorUITools.GetTrans(transform, "fx_canCollected");
            if (fx != null)
            {
                fx.gameObject.SetActive(false);
            }

            m_isShowCanFx = false;
        }
    }

    private void Disappear()
    {
        // Only the first call starts the fade-out and disables clicking; each call resets the
        // reappear time to now plus m_disappearTime.
        if (!m_isDisappear)
        {
            PlayerTransparent(true);
            SetActive(false);
            m_isDisappear = true;
        }

        m_appearTime = Time.realtimeSinceStartup + m_data.m_disappearTime;
    }

    private void Appear()
    {
        // Reverses the fade and re-queries the task before re-enabling clicks.
        if (m_isDisappear)
        {
            PlayerTransparent(false);
            if (CanSetActive())
            {
                SetActive(true);
            }
            m_isDisappear = false;
        }
    }

    /// <summary>
    /// 消失和出现
    /// </summary>
    private void PlayerTransparent(bool isForward)
    {
        // If a fade is already running, the shader is not swapped again and the elapsed time
        // carries on, so only the direction flips.
        if (!m_isPlayTransparent)
        {
            // 未播放，开始新的动效
            if (m_renderer != null)
            {
                m_oldShader = m_renderer.material.shader;
                m_renderer.material.shader = m_transparentShader;
            }

            // With the counter at 0 from the last finished fade, this starts it at -1 for the
            // 1-second length, so UpdateTransparent runs it from -1 up to 1, two seconds in all.
            m_curTransparentTime -= m_transparentTime;//-m_transparentTime，为了实现Appear的时候直接出现
        }

        // A finished fade-out disables the renderer, so fading back in must re-enable it first.
        if (!isForward && m_renderer != null)
        {
            m_renderer.enabled = true;
        }

        m_isPlayTransparent = true;
        m_isPlayForward = isForward;

    }


    public void ShowCollectionClickFx()
    {
    }
    public void CloseCollectionClickFx()
    {
    }

    public CollectionActType GetActType()
    {
        return m_data.m_actType;
    }

    public int GetCollType()
    {
        return m_data.m_collType;
    }

    protected void Update()
    {
        // While the effect shows, reappearing is not checked; Appear can only happen after the
        // effect is closed.
        if (m_isShowFx)
        {
            if (Time.realtimeSinceStartup > m_fxEndTime)
            {
                CloseCollectedFx();
            }
            else if (Time.realtimeSinceStartup > m_fxEndTime - m_transparentTime && !m_isDisappear && m_data.m_needDisappear)
            {
                Disappear();
            }
        }
        else if (m_isDisappear && Time.realtimeSinceStartup > m_appearTime)
        {
            Appear();
        }

        UpdateTransparent();

        UpdateTaskEnable();
    }

    private void UpdateTransparent()
    {
        if (m_isPlayTransparent)
        {
            if (m_renderer != null)
            {
                float alpha = 1.0F;
                // Forward fades out and reverse fades in. With the -1 start, forward alpha is 2 at
                // -1, 1 at 0 and 0 at 1, while reverse alpha is -1, 0 and then 1. Values outside
                // 0..1 reach the shader unchanged.
                if (m_isPlayForward)
                {
                    alpha = 1.0F - Mathf.Min(m_curTransparentTime / m_transparentTime, 1.0F);
                }
                else
                {
                    alpha = Mathf.Min(m_curTransparentTime / m_transparentTime, 1.0F);
                }


                m_renderer.material.SetFloat("_Alpha", alpha);
            }

            // Uses scaled frame time, whereas the effect and reappear timers use real time.
            m_curTransparentTime += Time.deltaTime;
            // On completion the counter returns to 0 and the original shader is restored; a
            // finished fade-out also hides the renderer.
            if (m_curTransparentTime >= m_transparentTime)
            {
                // 播放完成，结束
                m_isPlayTransparent = false;
                m_curTransparentTime = 0.0f;
                if (m_renderer != null)
                {
                    m_renderer.material.shader = m_oldShader;
                    m_oldShader = null;

                    if (m_isPlayForward)
                    {
                        m_renderer.enabled = false;
                    }

                }
            }

        }
    }

    private void UpdateTaskEnable()
    {
        if (!m_canActive)
        {
            return;
        }
        // Accumulates frame time; every 60 seconds the task condition is re-queried, and
        // clickability is toggled only when the two disagree.
        lastCheckTime += Time.deltaTime;
        if (lastCheckTime >= 60F)
        {
            lastCheckTime = 0F;
            if (m_canBeClicked != CanSetActive())
            {
                SetActive(!m_canBeClicked);
            }
        }
    }

    protected override void InitSceneObjectAdditionalAction(int id)
    {
        base.InitSceneObjectAdditionalAction(id);

        // Ids over 100 are rounded down to their hundred, so 317 becomes 300; ids of 100 or less
        // are kept.
        if (id > 100) id -= id % 100;
        if (id == 300)
            TortaDorTools.GetOrAddComponent<SceneCangJingGeAction>(gameObject);
    }
}
