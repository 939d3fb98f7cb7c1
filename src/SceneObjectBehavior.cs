/*
 * Base class for behaviors run on a scene object. Init binds the behavior to the object in m_so.
 * Execute starts the animation that m_behaviorType maps to. Update, EndExecute and LastExcute are
 * hooks that subclasses override to decide when m_isEnd becomes true. m_so must be assigned before
 * Init, because Init copies its gameObject and transform.
 */
using UnityEngine;

public abstract class SceneObjectBehavior
{
    protected bool m_canExecute;
    public int m_priority;
    /// <summary>
    /// Set to true by EndExecute, or by subclasses each frame. Init resets it to false, so a
    /// subclass that should start out ended must set it after base.Init.
    /// </summary>
    public bool m_isEnd;
    public bool m_isLateUpdate;
    public SceneObjectBehaviorType m_behaviorType;
    /// <summary>
    /// Must be set before Init. Release clears it, and IsAnimationStop dereferences it without a
    /// check.
    /// </summary>
    internal SceneObject m_so;
    protected GameObject gameObject;
    protected Transform transform;
    protected bool m_InWithout;

    public SceneObjectBehavior()
    {
    }

    public virtual void Init()
    {
        this.m_canExecute = true;
        this.m_isEnd = false;
        this.m_isLateUpdate = false;
        this.gameObject = this.m_so.gameObject;
        this.transform = this.m_so.transform;
    }

    public virtual void Release()
    {
        this.m_so = null;
    }

    public virtual void Execute()
    {
        this.PlayAnimation();
    }

    protected virtual void PlayAnimation()
    {
        Creature.CreatureGameState sceneObjectAnimType = SceneObjectBehaviorTypeUtil.GetSceneObjectAnimType(this.m_behaviorType);
        // Nothing plays when the type maps to CGS_None, when no animation manager exists, or when
        // that state is already active. This means repeated Execute calls don't restart the clip.
        if (sceneObjectAnimType != Creature.CreatureGameState.CGS_None && this.m_so != null && this.m_so.m_animMgr != null && this.m_so.m_animMgr.AnimState != sceneObjectAnimType)
        {
            bool isMountAutoRunAni = false;
            // In the move state, a ScenePlayer with m_prefession 3 and m_weaponSet 5 passes true
            // as the third argument.
            if ((sceneObjectAnimType == Creature.CreatureGameState.CGS_Move) && (this.m_so is ScenePlayer))
            {
                ScenePlayer player = this.m_so as ScenePlayer;
                isMountAutoRunAni = (player.m_data.m_prefession == 3) && (player.m_data.m_weaponSet == 5);
            }
            this.m_so.m_animMgr.PlayAnimation(sceneObjectAnimType, 1f, isMountAutoRunAni);
            if (this.m_so.m_wingMgr != null)
            {
                this.m_so.m_wingMgr.PlayWingAnim(sceneObjectAnimType);
            }
        }
    }

    public virtual void Update()
    {
    }

    public bool IsAnimationStop()
    {
        return this.m_so.m_animMgr.IsStop(0f);
    }

    public virtual bool CanExecute()
    {
        return this.m_canExecute;
    }

    protected virtual void EndExecute()
    {
        this.m_isEnd = true;
    }

    public virtual void LastExcute()
    {
    }

    public virtual void ForceEndExecute()
    {
        this.EndExecute();
    }

    protected bool CheckHitCollider(Vector3 pos)
    {
        var resuslt = false;
        // Objects on the SkillIngoreBlock layer are never blocked. Otherwise a sphere of radius
        // 0.65, centred one unit ahead along the unit-length forward axis, is tested while
        // ignoring the Ground layer. The first ColliderBox-tagged hit whose Collider component is
        // not a trigger counts as blocked.
        if (transform.gameObject.layer != LayerMask.NameToLayer("SkillIngoreBlock"))
        {
            Collider[] arrayColiders = Physics.OverlapSphere(transform.position + transform.forward, 0.65f, ~(1 << LayerMask.NameToLayer("Ground")));
            for (int i = 0; i < arrayColiders.Length; ++i)
            {
                if ((arrayColiders[i].transform).CompareTag("ColliderBox"))
                {
                    if (!arrayColiders[i].transform.GetComponent<Collider>().isTrigger)
                    {
                        resuslt = true;
                        break;
                    }
                }
            }
        }
        return resuslt;
    }
}
