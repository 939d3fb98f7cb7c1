/*
 * Caches the colliders, character controller, skinned renderers, animators, AnimMgr components,
 * renderers and particle systems found under one creature object. Virtual LoadLevel* methods,
 * which subclasses can extend, switch groups of these on or off. Assigning CurGB fills every
 * cache, and it must happen first, because the switching methods skip any array that is still
 * null. The model, weapon and object switches also rescan the stored object once when they meet a
 * destroyed cached entry. SetLoadingLevel and the blood-state hook are empty here, so their
 * behaviour comes only from subclasses.
 */
using System;
using UnityEngine;

public class CreatureLoadingController   
{
    /// <summary>
    /// Holds every Renderer under the object, inactive ones included, so it overlaps
    /// m_skinRenderers and a skinned mesh can be toggled by both the model switch and the weapon
    /// switch.
    /// </summary>
    protected Renderer[] m_renderers;
    
    protected InstanceObject m_instanceObject = new InstanceObject();

    public int m_loadingLevel;

    Collider[] m_colliders;

    CharacterController m_charactorController;

    SkinnedMeshRenderer[] m_skinRenderers;

    Animator[] m_animators;

    AnimMgr[] m_animMgrs;
    ParticleSystem[] m_particles;

    public GameObject CurGB
    {
        set
        {
            m_instanceObject.m_GameObject = value;
            // No includeInactive flag is passed here, so only colliders on active objects are
            // cached, while the other lookups include inactive children.
            m_colliders = m_instanceObject.m_GameObject.GetComponentsInChildren<Collider>();
            // Only the root object is searched, so a CharacterController on a child is not cached
            // or switched.
            m_charactorController = m_instanceObject.m_GameObject.GetComponent<CharacterController>();
            m_skinRenderers = m_instanceObject.m_GameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            m_animators = m_instanceObject.m_GameObject.GetComponentsInChildren<Animator>(true);
            m_animMgrs = m_instanceObject.m_GameObject.GetComponentsInChildren<AnimMgr>(true);
            m_renderers = m_instanceObject.m_GameObject.GetComponentsInChildren<Renderer>(true);
            m_particles = m_instanceObject.m_GameObject.GetComponentsInChildren<ParticleSystem>(true);
        }
    }
    /// <summary>
    /// 玩家得到skinnedMeshRenderer
    /// </summary>
    protected SkinnedMeshRenderer GetPlayerSkinnedMeshRenderer(Transform trans)
    {
        // Each match overwrites result, so the last non-weapon skinned renderer in hierarchy order
        // is returned; it is null when there are none or every name contains the case-sensitive
        // "weapon".
        SkinnedMeshRenderer result = null;
        SkinnedMeshRenderer[] renderers = trans.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for (int i = 0; i < renderers.Length; ++i)
        {
            if (!renderers[i].name.Contains("weapon")) // 不显示武器
            {
                result = renderers[i];
            }
        }
        return result;
    }


    public virtual void SetLoadingLevel(int level, bool isForceUpdate = false)
    {

    }

    public void SendUpdateHPMessage()
    {
        // Calls a hook that is empty in this class, so the message has an effect only when a
        // subclass overrides LoadLevelBloodState.
        LoadLevelBloodState(true);
    }

    protected virtual void LoadLevelModelState(bool state)
    {
        if (m_skinRenderers != null)
        {
            // A destroyed entry is skipped this pass; hasDestroyed triggers one rescan so the next
            // call covers the current children.
            bool hasDestroyed = false;
            for (int i = 0; i < m_skinRenderers.Length; ++i)
            {
                if (m_skinRenderers[i] != null)
                {
                    m_skinRenderers[i].enabled = state;
                }
                else
                {
                    hasDestroyed = true;
                }
            }
            if (hasDestroyed)
            {
                m_skinRenderers = m_instanceObject.m_GameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            }
        }
    }

    protected virtual void LoadLevelWeaponState(bool state)
    {
        // Besides animators, this switch covers AnimMgr components and all renderers, so it shows
        // or hides nearly everything visible, not only weapons.
        if (m_animators != null)
        {
            bool hasDestroyed = false;
            for (int i = 0; i < m_animators.Length; ++i)
            {
                if (m_animators[i] != null)
                {
                    m_animators[i].enabled = state;
                }
                else
                {
                    hasDestroyed = true;
                }
            }
            if (hasDestroyed)
            {
                m_animators = m_instanceObject.m_GameObject.GetComponentsInChildren<Animator>(true);
            }
        }

        if (m_animMgrs != null)
        {
            bool hasDestroyed = false;
            for (int i = 0; i < m_animMgrs.Length; ++i)
            {
                if (m_animMgrs[i] != null)
                {
                    m_animMgrs[i].enabled = state;
                }
                else
                {
                    hasDestroyed = true;
                }
            }

            if (hasDestroyed)
            {
                m_animMgrs = m_instanceObject.m_GameObject.GetComponentsInChildren<AnimMgr>(true);
            }
        }

        if (m_renderers != null)
        {
            bool hasDestroyed = false;
            for (int i = 0; i < m_renderers.Length; ++i)
            {
                // Renderers whose name contains this marker are never toggled, and because they
                // are non-null they never count as destroyed either.
                if (m_renderers[i] != null && !m_renderers[i].name.Contains("fx_pian_mo_01"))
                {
                    m_renderers[i].enabled = state;
                }
                else if (m_renderers[i] == null)
                {
                    hasDestroyed = true;
                }
            }

            if (hasDestroyed)
            {
                m_renderers = m_instanceObject.m_GameObject.GetComponentsInChildren<Renderer>(true);
            }
        }
    }

    protected virtual void LoadLevelSkillState(bool state)
    {
        // Only emission is switched, so particles already emitted live out their lifetime; null
        // entries are skipped and, unlike the other switches, no rescan follows.
        if (m_particles != null)
        {
            for (int i = 0; i < m_particles.Length; ++i)
            {
                if (m_particles[i] != null)
                {
                    m_particles[i].enableEmission = state;
                }
            }
        }
    }

    protected virtual void LoadLevelBloodState(bool state)
    {

    }

    protected virtual void LoadLevelObjState(bool state)
    {
        if (m_colliders != null)
        {
            bool hasDestroyed = false;
            for (int i = 0; i < m_colliders.Length; ++i)
            {
                if (m_colliders[i] != null)
                {
                    m_colliders[i].enabled = state;
                }
                else
                {
                    hasDestroyed = true;
                }
            }
            if (hasDestroyed)
            {
                // The rescan passes includeInactive true, so once a destroyed collider is found
                // the cache also picks up inactive colliders that CurGB left out.
                m_colliders = m_instanceObject.m_GameObject.GetComponentsInChildren<Collider>(true);
            }
        }
        // This is null when the root has no CharacterController; in that case only the colliders
        // are switched.
        if (m_charactorController != null)
        {
            m_charactorController.enabled = state;
        }
    }
}
