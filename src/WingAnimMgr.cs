/*
 * Plays a wing model's idle or move animation on its Animator. Init finds the Animator on the
 * object itself or else in its children, and SetWingMoveAnim picks the move clip name by model sex
 * and weapon type. PlayWingAnim maps every state other than CGS_Move to idle, then plays a clip
 * only when that state differs from the last one it recorded.
 */
using UnityEngine;

public class WingAnimMgr : TortaDorMonoBehaviour
{

    string wingMoveAnimName = "male_run_01";
    private Animator m_animator;
    Creature.CreatureGameState m_wingAnimState = Creature.CreatureGameState.CGS_Idle;

    public Animator wingAnimator { get { return m_animator; } }

    void Start()
    {

    }

    public void Init(SceneObject so)
    {
        m_animator = GetComponent<Animator>();
        if (m_animator == null)
        {
            m_animator = GetComponentInChildren<Animator>();
        }
    }

    public void Init(Creature creature)
    {
        m_animator = GetComponent<Animator>();
        if (m_animator == null)
        {
            m_animator = GetComponentInChildren<Animator>();
        }
    }

    public void SetAnimator(Animator anim)
    {
        m_animator = anim;
    }

    public void SetWingMoveAnim(int modelSex, int weaponType)
    {
        // Female models always use the female run clip, whatever the weapon type.
        if (modelSex == (int)WEAPON_DRESS_TYPE.SEX_E_FEMALE)
        {
            wingMoveAnimName = "female_run_01";
            return;
        }

        // Weapon type 1 selects male_run_02, and every other type falls back to male_run_01.
        if (weaponType == 1)
        {
            wingMoveAnimName = "male_run_02";
        }
        else
        {
            wingMoveAnimName = "male_run_01";
        }
    }


    public void PlayWingAnim(Creature.CreatureGameState state)
    {
        if (state != Creature.CreatureGameState.CGS_Move)
        {
            state = Creature.CreatureGameState.CGS_Idle;
        }
        // Because the recorded state starts as CGS_Idle, the first idle request plays nothing. A
        // new move clip chosen while already moving is not played until the state changes.
        if (m_wingAnimState != state)
        {
            PlayAnim(state);
            m_wingAnimState = state;
        }
    }



    public void PlayWingIdle()
    {
        PlayAnimator("idle");
    }

    public void PlayWingMove()
    {
        PlayAnimator(wingMoveAnimName);
    }

    private void PlayAnimator(string animName)
    {
        if (m_animator == null)
        {
            return;
        }
        // Plays the named state on animator layer 0, and does nothing if no Animator was found.
        m_animator.Play(animName, 0);
    }



    private void PlayAnim(Creature.CreatureGameState state)
    {
        switch (state)
        {
            case Creature.CreatureGameState.CGS_Idle:
                PlayWingIdle();
                break;
            case Creature.CreatureGameState.CGS_Move:
                PlayWingMove();
                break;
            default:
                {
                    PlayWingIdle();
                }
                break;
        }
    }
}
