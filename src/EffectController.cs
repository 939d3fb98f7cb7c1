/*
 * Ties a skill effect's lifetime and pause state to game events. Start registers three handlers
 * with the event system. The QTE skill start and QTE end events both hand the whole effect to
 * ResourceAdaptImp for destruction, and the game pause event pauses or resumes every child
 * particle system. OnDestroy removes the handlers through GameRoot.
 */
using UnityEngine;

public class EffectController : MonoBehaviour
{
    private EventSys m_eventSys;
    private Creature m_fromCreature;
    private Transform m_trans;

    void Start()
    {
        m_trans = transform;
        m_eventSys = GameRoot.GetGameSystem<EventSys>();

        m_eventSys.AddHander(EEventType.QTESkillStart,
            delegate(EEventType eventId, object p1, object p2) { HandleQTESkill(); });

        m_eventSys.AddHander(EEventType.QTEEnd,
            delegate(EEventType eventId, object p1, object p2) { HandleQTEEnd(); });

        // The pause event's first argument must be a bool: true pauses, false plays again.
        m_eventSys.AddHander(EEventType.GamePause, (eventId, p1, p2) => HandleQtePause((bool)p1));
    }

    public void Init(Creature creature)
    {
        m_fromCreature = creature;
    }

    protected void OnDestroy()
    {
        GameRoot.RemoveHandle(this);
    }

    protected void DisableSelf()
    {
        Transform trans = m_trans;
        // Climbs from this object to the nearest object tagged Fx, itself included, so the whole
        // effect root is released rather than just this child. An Fx-tagged object must exist
        // somewhere above.
        while (trans.tag != "Fx")
        {
            trans = trans.parent;
        }

        ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, trans.gameObject);
    }

    //切换技能时
    private void HandleQTESkill()
    {
        DisableSelf();
    }

    //技能结束时
    private void HandleQTEEnd()
    {
        DisableSelf();
    }

    private void HandleQtePause(bool isPause)
    {
        ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();

        if (isPause == true)
        {
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].Pause();
            }
        }
        else
        {
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].Play();
            }
        }
    }
}
