/*
 * Controls the Animators under a stone-thrower object without holding any game data. Init gathers
 * child Animators and ParticleSystems, and it must run before the pause, resume or cut-scene
 * methods, which index the cached array. Pausing and resuming set every Animator's speed to 0 or
 * 1. A cut-scene play starts a named state on all of them when this object's name contains one of
 * the given names.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 表示石头人辅助角色管理器，表现逻辑，不存储数据，不操作数据
/// </summary>
public class StonThrowerFxController : MonoBehaviour
{
    EventSys m_eventSys = null;

    Transform m_trans;
    Animator[] m_animator;
    ParticleSystem[] m_particleSystem;

    bool m_isCutSceneCreatureAnim = false;
    float m_isCutSceneStartTime;
    void Start()
    {
        m_trans = transform;
        Init();
    }

    public void Init()
    {
        // Lets Init be called before Start has cached the transform.
        if (m_trans == null)
        {
            m_trans = transform;
        }
        m_animator = m_trans.GetComponentsInChildren<Animator>();
        m_particleSystem = m_trans.GetComponentsInChildren<ParticleSystem>();
    }

    void StopAnim()
    {
        for (int i = 0; i < m_animator.Length; i++)
        {
            m_animator[i].speed = 0;
        }
    }

    void StartAnim()
    {
        for (int i = 0; i < m_animator.Length; i++)
        {
            m_animator[i].speed = 1;
        }
    }

    void HandleCutSceneAnim(string name, List<string> targetNameList)
    {
        for (int i = 0; i < targetNameList.Count; i++)
        {
            // Uses substring matching. Each matching name restarts the state on layer 0 at time 0
            // and stamps the start time.
            if (gameObject.name.Contains(targetNameList[i]))
            {
                m_isCutSceneCreatureAnim = true;
                m_isCutSceneStartTime = GameRoot.m_gameTime;
                for (int j = 0; j < m_animator.Length; j++)
                {
                    m_animator[j].Play(name, 0, 0f);
                }
            }
        }
    }

    void HandlStopStoneThrowAnim(bool isStop)
    {
        // Speed 0 holds the current frame rather than resetting it, so StartAnim resumes from that
        // point.
        if (isStop)
        {
            StopAnim();
        }
        else
        {
            StartAnim();
        }
    }
}
