/*
 * Keeps the wing animator in step with the parent creature: while the creature moves it plays
 * "run" from the start, otherwise it plays "idle" at normal speed.
 */
using UnityEngine;

public class WingController : TortaDorMonoBehaviour 
{
    public Creature m_creature;
    public Animator m_animator;
    //移动的加速值
    private const float MoveSpeedAdd = 0.2f;
    // Use this for initialization
    void Start()
    {
        base.Start();
        m_animator = gameObject.GetComponent<Animator>();
        m_creature = gameObject.GetComponentInParent<Creature>();
        
    }

    // Update is called once per frame
    void Update()
    {
        AnimatorStateInfo info = m_animator.GetCurrentAnimatorStateInfo(0);
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
        {
            if (!(info.IsName("run")))
            {
                // Speed grows by 0.2 each time run is restarted and returns to 1 only on switching
                // to idle, so 1.0 becomes 1.2.
                m_animator.speed += MoveSpeedAdd;
                m_animator.Play("run", 0, 0);
            }
        }
        else
        {
            if (!(info.IsName("idle")))
            {
                m_animator.speed = 1.0f;
                m_animator.Play("idle", 0, 0);
            }
        }
    }
}
