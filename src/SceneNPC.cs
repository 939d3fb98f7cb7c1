/*
 * Represents an NPC in the scene: Init registers click-effect handlers and then, unless the NPC's
 * system ID is 501 or 502, hands its model to LoadModelSys, preloads sound sources and in border
 * battles hides its shadow. The other members expose NPC data to shared SceneObject code, attach
 * extra action components by ID, reparent the object and play one of the loaded sounds at random
 * without overlap.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using zenrelin;

public class SceneNPC : SceneObject
{
    protected SceneNPCData m_data;
    /// <summary>
    /// Renderer materials saved by InitClickMaterial before the highlight is built.
    /// </summary>
    private Material[] m_defaultMat = new Material[1];
    /// <summary>
    /// Two-slot set built by InitClickMaterial: the original first material followed by a rim-lit
    /// copy.
    /// </summary>
    private Material[] m_clickMat = new Material[2];
    private Renderer m_renderer;
    private Material m_mat;
    private Shader m_clickShader;
    private bool m_isClick = false;
    bool fxOn = false;
    /// <summary>
    /// Real time at which the last clip started by PlayAudioRandomly ends.
    /// </summary>
    private float m_audioEndTime = 0f;
    private List<AudioSource> m_audio = new List<AudioSource>();
    private Transform m_trans;
    /// <summary>
    /// 初始化方法
    /// </summary>
    /// <param name="data"></param>
    /// <param name="objId"></param>
    public void Init(SceneNPCData data, SceneObjectID objId)
    {
        base.Init(objId);
        m_type = SceneObjectType.NPC;
        m_data = data;
        m_trans = transform;
        // Registered before the early return below, so every NPC gets both handlers.
        EventSys.Instance.AddHander(EEventType.ShowNpcClickFx, delegate(EEventType eventId, System.Object p1, System.Object p2) { ShowNpcClickFx(); });

        EventSys.Instance.AddHander(EEventType.CloseNpcClickFx, delegate(EEventType eventId, System.Object p1, System.Object p2) { CloseNpcClickFx(); });

        // NPCs of system 501 or 502 stop here, with no model, sound or shadow setup.
        if (data.m_openSys == 501 || data.m_openSys == 502)
        {
            return;
        }

        // The model request passes the negated data ID; an ID of type WorldBossFirst skips the
        // load here.
        LoadModelData loadModelData = new LoadModelData(data.m_ID * -1, base.transform, -1, 1000, this);
        if (null != objId && SceneObjectIDType.WorldBossFirst == objId.type)
        {   //世界boss需要在动画完成后动态显示模型
        }
        else
        {
            LoadModelSys.Instance.AddPlayerModel(loadModelData);
        }
        m_audio.Clear();
        // A null sound list ends Init, which also skips the shadow check below.
        if (m_data.m_sound == null)
            return;
        for(int i = 0, cnt = m_data.m_sound.Count; i < cnt; ++i)
        {
            // Each named sound asset is instantiated and kept only if it carries an AudioSource.
            GameObject goaudio = (GameObject)ResourceMgr.InitAsset(RessType.RT_UICardSound, m_data.m_sound[i], RessStorgeType.RST_Never);
            if (goaudio != null)
            {
                AudioSource audio = goaudio.GetComponent<AudioSource>();
                if (audio != null)
                    m_audio.Add(audio);
            }
        }

        // Hiding the shadow needs all three: a CountryWarSys instance, its guard HP title check,
        // and a country-border scene.
        if(CountryWarSys.Instance!=null&&
            CountryWarSys.Instance.CheckShowGuardHPTitle(true)&&
            RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            //隐藏阴影
            Transform shadow=m_trans.GetTrans("shadow");
            if(shadow!=null)
                shadow.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化点击Npc的高光效果
    /// </summary>
    private void InitClickMaterial()
    {
        if (m_data.m_needClickFx)
        {
            // Only NPCs flagged for the click effect get a highlight, built from the first skinned
            // mesh renderer found among the children.
            m_renderer = this.transform.GetComponentInChildren<SkinnedMeshRenderer>();
            if (m_renderer != null)
            {
                m_defaultMat = m_renderer.materials;

                m_mat = m_renderer.materials[0];

                // The copy keeps the original's properties and main texture but switches to the
                // rim shader, with rim colour (1, 0.86, 0, 1), power 1.3 and a fixed light
                // direction.
                Material newMaterial = new Material(m_mat);
                m_clickShader = Shader.Find("TortaDor/SideRim");
                newMaterial.shader = m_clickShader;
                newMaterial.SetTexture("_MainTex", m_mat.GetTexture("_MainTex"));
                newMaterial.SetColor("_RimColor", new Color(255f / 255, 0.86f, 0f / 255, 255f / 255));
                newMaterial.SetFloat("_RimPower", 1.3f);
                newMaterial.SetVector("_LightDirection", new Vector4(0f, 24.99f, 15.53f, 0f));

                m_clickMat[0] = m_mat;
                m_clickMat[1] = newMaterial;
                m_isClick = false;
            }
        }
    }


    public override SceneObjectID GetID()
    {
        return base.GetID();
    }

    public int GetMonsterID()
    {
        return m_data.m_monsterID;
    }
    public override string GetName()
    {
        return m_data.m_name;
    }

    public string GetModelName()
    {
        return m_data.m_model;
    }

    public override string GetGuildName()
    {
        return m_data.m_guildName;
    }
    public override int GetVipLevel()
    {
        return m_data.m_VIP;
    }
    public override ResChengHao GetTitleData()
    {
        return CPlayerTitleSys.GetResChengHaoByID(m_data.m_titleID);
    }

    public override bool GetHideTitleFlag()
    {
        return m_data.m_isHideTitle;
    }
    public int GetSys()
    {
        return m_data.m_openSys;
    }

    public override void OnClicked()
    {
        base.OnClicked();
        // base.OnClicked runs even when clicking is disabled; only the click event is suppressed.
        if (!m_canBeClicked)
            return;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SceneObjectClicked, m_type, this.m_data.m_ID);
    }

    /// <summary>
    /// 展示点击NPC的高光效果
    /// </summary>
    public void ShowNpcClickFx()
    {
    }
    /// <summary>
    /// 关闭点击NPC的高光效果
    /// </summary>
    public void CloseNpcClickFx()
    {
    }

    protected override void InitSceneObjectAdditionalAction(int id)
    {
        base.InitSceneObjectAdditionalAction(id);

        // IDs above 100 are rounded down to whole hundreds, so 523 becomes 500 and adds
        // SceneCangJingGeAction, 22 and 23 stay as they are and add SceneQizhiAction, and 150
        // becomes 100 and adds nothing.
        if(id>100)
        {
            id = id - id % 100;
        }

        switch (id)
        {
            case 22:
            case 23:
                gameObject.GetOrAddComponent<SceneQizhiAction>();
                break;
            case 500:
                gameObject.GetOrAddComponent<SceneCangJingGeAction>();
                break;
            default:
                break;
        }
    }

    public void ChangeSelfParentRoot(Transform parent,bool isReset = false)
    {
        if(transform != null)
        {
            transform.parent = parent;
            // Assigning transform.parent keeps the world position; isReset then snaps the NPC to
            // the parent's origin with no rotation.
            if(isReset)
            {
                transform.localPosition = Vector3.zero;
                transform.localRotation = Quaternion.identity;
            }
        }
    }

    /// <summary>
    /// 随机播放音频
    /// </summary>
    public void PlayAudioRandomly()
    {
        // Uses unscaled real time, so pauses and time scale do not shorten the wait.
        float curTime = Time.realtimeSinceStartup;
        if (m_audioEndTime < curTime && m_audio.Count > 0)
        {
            // Integer Random.Range excludes the upper bound, so the index stays inside the list; a
            // null clip leaves the end time unchanged so the next call can try again.
            AudioSource audio = m_audio[UnityEngine.Random.Range(0, m_audio.Count)];
            if(audio != null && audio.clip != null)
            {
                // A 3-second clip started at time 10 blocks further playback until 13.
                m_audioEndTime = curTime + audio.clip.length;
                CCardSys.Instance.PlayCardSound(audio);
            }
        }
    }
}
