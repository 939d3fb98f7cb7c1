/*
 * Runs on a skill effect object: it opens its sphere collider only during the skill's attack
 * window and applies the skill's buffs when the effect touches a valid target. Init is called for
 * each use with the owning creature, buff ids and a clone of the attack info, and it stamps the
 * skill start time that Update measures elapsed time from. Start caches the transform, a position
 * tween and the layer indices that the trigger checks compare against. OnEnable arms the effect
 * after a short delay. OnTriggerEnter and OnTriggerStay skip card creatures, filter targets by
 * layer or tag, and then call the virtual HandleSkillDamage, which in this class applies the buff
 * list at most once per activation.
 */
using UnityEngine;
using System.Collections.Generic;

public class FXColliderBase : MonoBehaviour
{
    protected List<int> m_buffIdList = new List<int>();
    protected Creature m_creature;
    /// <summary>
    /// Seconds after enabling before triggers count, e.g. an effect enabled at 5.0 reacts from
    /// about 5.3 on.
    /// </summary>
    protected const float DelayEffectTime = 0.3f;
    protected bool m_isEffect = false;
    protected string m_fxName;
    protected int m_currentSkillAdv = 0;

    protected CAttackedInfo m_attackedInfo;
    protected SphereCollider m_colider;

    Transform m_currentTrans = null;

    string m_selfLayer;
    int m_enemyLayerIndex;
    int m_playerLayerIndex;
    int m_ingoreLayerIndex;
    int m_playerMoveLayerIndex;
    TweenPosition m_isPos = null;

    protected int m_clientKey
    {
        get;
        private set;
    }

    public void Init(Creature creature, List<int> buffid, string name,int skillAdv, CAttackedInfo attackedInfo,int clientKey)
    {
        m_isEffect = false;
        m_creature = creature;
        m_buffIdList = buffid;
        m_fxName = name;
        m_currentSkillAdv = skillAdv;
        // The start time is written on the object returned by Clone, and Update compares the game
        // clock against it.
        m_attackedInfo = attackedInfo.Clone();
        m_attackedInfo.m_SkillStartPlayTime = GameRoot.m_gameTime;
        if (m_colider != null)
        {
            // The collider stays off until Update finds the elapsed time inside the attack window.
            m_colider.enabled = false;
        }

        m_clientKey = clientKey;

        // On an object whose Start has already run, the tween is re-aimed at the current position.
        // On a fresh object the transform is still null here, and Start sets the tween up instead.
        if (m_currentTrans != null && m_isPos != null)
        {
            m_isPos.from = m_currentTrans.localPosition;
            m_isPos.to = m_currentTrans.localPosition + new Vector3(0, 0.01f, 0);
            m_isPos.style = UITweener.Style.Once;
        }
    }
    protected bool m_isTriggerBuff = false;


    protected void Start()
    {
        m_currentTrans = transform;

        m_isPos = m_currentTrans.GetComponentInChildren<TweenPosition>();
        if (m_isPos == null)
        {
            m_isPos = m_currentTrans.gameObject.AddComponent<TweenPosition>();
            m_isPos.from = m_currentTrans.localPosition;
            m_isPos.to = m_currentTrans.localPosition + new Vector3(0,0.01f,0);
            m_isPos.style = UITweener.Style.Once;
        }

        m_isTriggerBuff = false;

        m_selfLayer = LayerMask.LayerToName(m_currentTrans.gameObject.layer);
        m_enemyLayerIndex = LayerMask.NameToLayer("Enemy");
        m_playerLayerIndex = LayerMask.NameToLayer("Player");
        m_ingoreLayerIndex = LayerMask.NameToLayer("SkillIngoreBlock");
        m_playerMoveLayerIndex = LayerMask.NameToLayer(Constants.PLAYER_MOVE_LAYER);
    }

    protected void Update()
    {
        if (m_attackedInfo == null || m_creature == null)
        {
            return;
        }
        // Example: with m_attackTime (0.2, 0.5), the collider is switched on once the elapsed time
        // is between 0.2 and 0.5 seconds inclusive.
        float currentTime = GameRoot.m_gameTime - m_attackedInfo.m_SkillStartPlayTime;

        // For owners not driven by a PlayerController, the start time moves forward by one frame
        // while the owner is in peerless time, so the elapsed time stops growing during that
        // state.
        if (!(m_creature.m_fightLogic != null && m_creature.m_fightLogic is PlayerController))
        {
            if (m_creature.m_isPeerlessTime)
            {
                m_attackedInfo.m_SkillStartPlayTime += Time.deltaTime;
            }
        }

        if (currentTime >= m_attackedInfo.m_attackTime.x && currentTime <= m_attackedInfo.m_attackTime.y
            && m_colider != null)
        {
            m_colider.enabled = true;
        }
    }

    protected void OnEnable()
    {
        // After the delay the effect becomes active and the buff guard is cleared, so each enable
        // allows one more round of buffs.
        TimerSys.Instance.AddTimerEventByLeftTime(delegate
        {
            m_isEffect = true;
            m_isTriggerBuff = false;

        }, DelayEffectTime);
    }

    protected bool CheckIsCardCreature(Transform trans)
    {
        if (trans == null)
        {
            return false;
        }

        // Counts as a card creature if the transform or any parent has a CCardCreture component.
        CCardCreture[] ccreates = trans.GetComponentsInParent<CCardCreture>();
        if (trans.GetComponent<CCardCreture>() != null || 
            ccreates != null && ccreates.Length != 0)
        {
            return true;
        }

        return false;
    }
    
    bool CheckLayerLegal(Collider other)
    {
        int layerIndex  = other.gameObject.layer;
        // A player effect hits the Enemy layer, and an enemy effect hits the Player or player-move
        // layer. Because && binds tighter than ||, either side's tag test applies only to its own
        // effect layer.
        bool isPlayerLayerCheckTure = m_selfLayer == Constants.PLAY_FX_LAYER && layerIndex == m_enemyLayerIndex;
        bool isEnemyLayerCheckTure =  m_selfLayer == Constants.ENEMY_FX_LAYER &&  (layerIndex == m_playerLayerIndex || layerIndex == m_playerMoveLayerIndex);
        bool isIngoreLayerCheckTure = false;

        // Objects on the ignore-block layer pass only when their tag matches the opposing side.
        if (layerIndex == m_ingoreLayerIndex)
        {
            if (m_selfLayer == Constants.PLAY_FX_LAYER && 
                other.gameObject.CompareTag("Enemy") ||
                m_selfLayer == Constants.ENEMY_FX_LAYER && 
                 (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag( Constants.PLAYER_MOVE_LAYER)))
            {
                isIngoreLayerCheckTure = true;
            }
        }
        
        return isPlayerLayerCheckTure || isEnemyLayerCheckTure || isIngoreLayerCheckTure;
    }
    protected void OnTriggerEnter(Collider other)
    {
        if (!m_isEffect)
        {
            return;
        }

        GameRoot.Instance.GetCurStateType();
      
        if (CheckIsCardCreature(other.transform))
        {
            return;
        }
     
        if (CheckLayerLegal(other))
        {
            HandleSkillDamage(other.gameObject);
        }
    }

    protected void OnTriggerStay(Collider other)
    {
        if (!m_isEffect)
        {
            return;
        }
        
        if (m_creature == null || !m_isEffect)
        {
            return;
        }

        bool isPVP = (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState);

        if (CheckIsCardCreature(other.transform))
        {
            return;
        }
        
        // Outside PVP, effects owned by a CPlayer, CCardCreture or CFriend target Enemy-layer
        // creatures; in PVP, an effect on the Player layer does. Any other effect targets
        // Player-layer creatures. A friendly effect touching a non-enemy does nothing and does not
        // fall through to the else branch.
        if ((!isPVP && (m_creature is CPlayer || m_creature is CCardCreture || m_creature is CFriend)) || 
            isPVP && gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            if (other.gameObject.layer == LayerMask.NameToLayer("Enemy")&& other.gameObject.GetComponent<Creature>() != null)
            {
                HandleSkillDamage(other.gameObject);
                return ;
            }
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("Player") && other.gameObject.GetComponent<Creature>() != null)
        {
            HandleSkillDamage(other.gameObject);
            return;
        }
    }
    /// <summary>
    /// Subclasses can override this to add damage; the base version only triggers buffs.
    /// </summary>
    protected virtual void HandleSkillDamage(GameObject targetObject)
    {
        TriggerBuff();
     }

    protected void SelectTriggerBuf()
    {
        if (m_buffIdList!=null)
        {
          
            for (int i = 0; i < m_buffIdList.Count; i++)
            {
                if (m_creature != null)
                {
                    // Each buff is centred on this effect's transform and carries the owner and
                    // client key.
                    CBuffSys.Instance.AddBuffToBuffSys(m_buffIdList[i], transform, m_creature, BuffData.EnumCenterType.ECT_EffectCenter, this.m_clientKey, true);
                }
            }
        }
    }

    protected void TriggerBuff()
    {
        // Without this guard, OnTriggerStay would add the same buffs on every physics step while
        // the target stays inside.
        if (!m_isTriggerBuff)
        {
            SelectTriggerBuf();

            m_isTriggerBuff = true;
        }
    }

}
