/*
 * A scenery crow. It starts idling after a random delay of up to 1 s. When a Player-tagged
 * collider enters its trigger, it takes off with a sound and flies in a random direction,
 * accelerating. After five seconds of flight it destroys its parent object.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class CCrow : TortaDorMonoBehaviour
{
    /// <summary>
    /// Starting flight speed, raised by m_accelerate per second. For example, after 2 s the speed
    /// is 10 + 7 × 2 = 24.
    /// </summary>
    private float m_speed = 10f;
    private float m_accelerate = 7f;
    private Animator m_animator;
    private Vector3 m_direction;
    private bool m_isTrigged;
    private bool m_isOver;
    private bool m_isStartIdle;
    private float m_playTime;
    private float m_startPlayIdleTime;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            this.m_isTrigged = true;
            this.m_animator.Play("take_off");
            SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_CrowFly);
        }
    }

    private void Start()
    {
        this.m_animator = base.GetComponent<Animator>();
        // x and z fall in [-1, 1] and y in [0, 1], so the crow never flies downward. The vector is
        // not normalised, so its length also scales the speed.
        this.m_direction = new Vector3(UnityEngine.Random.Range((float) -1f, (float) 1f), UnityEngine.Random.Range((float) 0f, (float) 1f), UnityEngine.Random.Range((float) -1f, (float) 1f));
        this.m_startPlayIdleTime = GameRoot.m_gameTime + UnityEngine.Random.Range((float) 0f, (float) 1f);
    }

    private void Update()
    {
        if (!this.m_isStartIdle && (GameRoot.m_gameTime >= this.m_startPlayIdleTime))
        {
            this.m_isStartIdle = true;
            this.m_animator.Play("idle");
        }
        if (this.m_isTrigged && !this.m_isOver)
        {
            AnimatorStateInfo currentAnimatorStateInfo = this.m_animator.GetCurrentAnimatorStateInfo(0);
            this.m_playTime += Time.deltaTime;
            this.m_speed += this.m_accelerate * Time.deltaTime;
            // Translate defaults to local space, so the direction is relative to the crow's own
            // rotation.
            base.transform.Translate((this.m_direction * this.m_speed) * Time.deltaTime);
            // Switches to "fly" once flight time passes the current animation state's length.
            if (this.m_playTime >= currentAnimatorStateInfo.length)
            {
                this.m_animator.Play("fly");
            }
            if (this.m_playTime >= 5f)
            {
                this.m_isOver = true;
                // Destroys the parent object, not the crow itself. m_isOver stops further flight
                // updates.
                ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MapElement, base.gameObject.transform.parent.gameObject, null, true);
            }
        }
    }
}
