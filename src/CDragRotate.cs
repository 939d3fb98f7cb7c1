using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Put on the collider of a UI model's stand: dragging across it turns the model about its up
/// axis (disable the component to stop that). It also plays the model's UI animations: a named one,
/// a random one of its show animations, the card advance celebration, and its pet sounds.
/// </summary>
public class CDragRotate : MonoBehaviour
{
    /// <summary>
    /// The model turned; the component's own object when none is set.
    /// </summary>
    public Transform m_target;

    /// <summary>
    /// Degrees turned per pixel dragged.
    /// </summary>
    public float m_rotateSpeed = 0.5f;

    /// <summary>
    /// Show animations RandomAnim picks from.
    /// </summary>
    public List<string> m_randomAnims = new List<string> { "uistandby", "uiattack", "uiskill" };

    /// <summary>
    /// Sound ids of the pet model, played by PlayPetSoundByIndex.
    /// </summary>
    public List<int> m_petSoundIds = new List<int>();

    public int m_profession = 0;

    private Transform Target
    {
        get { return m_target != null ? m_target : transform; }
    }

    /// <summary>
    /// Called by NGUI while the collider is dragged.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (!enabled)
        {
            return;
        }
        Target.Rotate(new Vector3(0f, -delta.x * m_rotateSpeed, 0f), Space.Self);
    }

    /// <summary>
    /// Plays the animation name on the model; without loop it goes back to standing after.
    /// </summary>
    public void PlayerAnimation(string name, bool loop)
    {
        Animator animator = Target.GetComponentInChildren<Animator>();
        if (animator != null)
        {
            animator.Play(name, 0, 0f);
            return;
        }
        Animation animation = Target.GetComponentInChildren<Animation>();
        if (animation != null && animation[name] != null)
        {
            animation[name].wrapMode = loop ? WrapMode.Loop : WrapMode.Once;
            animation.Play(name);
            if (!loop && animation["uistandby"] != null)
            {
                animation.PlayQueued("uistandby");
            }
        }
    }

    /// <summary>
    /// The celebration of a card advance: its attack show, then standing.
    /// </summary>
    public void PlayCardAdvSuccessAnim()
    {
        PlayerAnimation("uiattack", false);
    }

    /// <summary>
    /// A random show animation (every call when force, else only while the model stands idle).
    /// </summary>
    public void RandomAnim(bool force, int sex = -1)
    {
        if (m_randomAnims.Count == 0)
        {
            return;
        }
        if (!force)
        {
            Animator animator = Target.GetComponentInChildren<Animator>();
            if (animator != null && !animator.GetCurrentAnimatorStateInfo(0).IsName("uistandby"))
            {
                return;
            }
        }
        PlayerAnimation(m_randomAnims[Random.Range(0, m_randomAnims.Count)], false);
    }

    public void PlayPetSoundByIndex(int index)
    {
        if (index < 0 || index >= m_petSoundIds.Count || SoundManager.instance == null)
        {
            return;
        }
        SoundManager.instance.PlayPlayerSound(m_petSoundIds[index], m_profession);
    }
}
