/*
 * Drives a stone explosion effect. Start caches the child Animators and particle systems, then
 * pauses the particles. WaitForStoneExplode restarts every Animator's "baopo" state from its
 * beginning on layer 0 and then plays the particles.
 */
using UnityEngine;

public class ExplodeController : MonoBehaviour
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

    private int m_explodeType;

    public void InitType(int type = -1)
    {
        m_explodeType = type;
    }

    public void Init()
    {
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

    private void WaitForStoneExplode()
    {
        for (int i = 0; i < m_animtors.Length; i++)
        {
            // A normalized time of 0 forces a restart even when the state is already playing.
            m_animtors[i].Play("baopo", 0, 0);
        }
        PlayParticles();
    }
}
