/*
 * Keeps a bow effect's particles paused and attaches extra timed skill effects to it. Start caches
 * the child Animators, particle systems and the event system, then pauses all particles through
 * Init. AddFx instantiates a skill-item prefab by name and parents it at the given local position
 * with zero rotation and unit scale. It then passes the time to an AttackItemCtrl on it, adding
 * one if none exists.
 */
using UnityEngine;

public class BowController : MonoBehaviour
{
    private Animator[] m_animtors;
    private ParticleSystem[] m_particles;
    private Transform m_trans;
    private EventSys m_eventSys;

    void Start()
    {
        m_trans = transform;
        m_animtors = m_trans.GetComponentsInChildren<Animator>();
        m_particles = m_trans.GetComponentsInChildren<ParticleSystem>();
        m_eventSys = GameRoot.GetGameSystem<EventSys>();

        Init();
    }

    public void Init()
    {
        // Relies on Start having filled m_particles first.
        PasueParticles();
    }

    private void PasueParticles()
    {
        for (int i = 0; i < m_particles.Length; i++)
        {
            m_particles[i].Pause();
        }
    }

    private void PlayParticles()
    {
        for (int i = 0; i < m_particles.Length; i++)
        {
            m_particles[i].Play();
        }
    }

    public void AddFx(string name, float time, Transform parent, Vector3 postion)
    {
        GameObject obj = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name, RessStorgeType.RST_Never, false) as GameObject;
        obj.SetActive(true);
        Transform trans = obj.transform;
        trans.parent = parent;

        trans.localPosition = postion;
        trans.localEulerAngles = Vector3.zero;
        trans.localScale = Vector3.one;

        TortaDorTools.SetActive(obj, true);
        AttackItemCtrl controller = trans.GetComponent<AttackItemCtrl>();
        if (controller == null)
        {
            controller = obj.AddComponent<AttackItemCtrl>();
        }
        controller.Init(null, time);
    }
}
