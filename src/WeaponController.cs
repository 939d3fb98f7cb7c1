/*
 * Animates a weapon model's own Animator in response to broadcast events and, for set 2 weapons,
 * to the holder's movement. Start caches the child Animator and subscribes handlers for weapon
 * timing, skill animations, charge end, resets, pause, cutscene, fishing and weapon change. Init
 * supplies the weapon set, whether the weapon belongs to the local player, and the controller or
 * scene object it follows. The skill, charge and reset handlers first call IsCurrentWeaponSet, so
 * only a weapon whose set matches the owner's equipped weapon reacts. Update returns set 4 weapons
 * to idle after a skill clip and switches set 2 weapons between "open" and "close".
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponController : TortaDorMonoBehaviour
{
    /// <summary>
    /// Payload of SkillWeaponAnim: a clip name and the creature it is meant for.
    /// </summary>
    public class WeaponAnimInfo
    {
        public string animName;
        public Creature targetCreature;

        public WeaponAnimInfo(string name, Creature creature)
        {
            animName = name;
            targetCreature = creature;
        }

        public WeaponAnimInfo()
        {
        }
    }

    private Animator m_animator;
    private float m_animSpeed;
    /// <summary>
    /// Duration of the last WeaponAnim window; PlayAnimator uses it to scale speed.
    /// </summary>
    private float m_time;
    /// <summary>
    /// Game time when the last skill clip started; Update compares against it.
    /// </summary>
    private float m_animHasPlayTime;
    private bool m_isChargeSkillAnim;
    private EventSys m_eventSys;
    private bool m_bSelf = true; //是否自己
    private int m_weaponSet; //武器
    public long m_PlayerId;//角色的ID
    private bool b_resetAnim;
    private PlayerControllerBase playerController;
    private SceneObject m_so;//NPC脚本

    void Start()
    {
        // Every handler here receives broadcasts for all weapons, so each relies on its own
        // filter, and the casts assume the payload types of each event.
        m_animator = GetComponentInChildren<Animator>();
        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        m_eventSys.AddHander(EEventType.WeaponAnim, (EEventType eventId, object p1, object p2) =>
        {
            HandleWeaponAnimator((Vector2)p1, (int)p2);
        });
        m_eventSys.AddHander(EEventType.SkillWeaponAnim, (EEventType eventid, object p1, object p2) =>
        {
            PlayAnimator((WeaponAnimInfo)p1, (bool)p2);
        });
        m_eventSys.AddHander(EEventType.ChargeSkillEnd, (EEventType eventId, object p1, object p2) =>
        {
            ResetChargeSkillAnim();
        });
        //攻击动作重置
        m_eventSys.AddHander(EEventType.ResetWeaponAnim, (EEventType eventId, object p1, object p2) =>
        {
            ResetAnimator();
        });
        //暂停监听
        m_eventSys.AddHander(EEventType.GamePause, (EEventType eventId, object p1, object p2) =>
        {
            HandlePause((bool)p1);
        });
        //cutscene动作监听
        m_eventSys.AddHander(EEventType.CutSceneCretureAnim, (EEventType eventId, object p1, object p2) =>
        {
            HandleCutSceneAnim((string)p1,(List<string>)p2);
        });
        m_eventSys.AddHander(EEventType.Dradera_Msg_ChangeAnim, HandleFishAnim);
        m_eventSys.AddHander(EEventType.WeaponChange, (EEventType eventId, object p1, object p2) =>
        {
            HandleWeaponChange();
        });
    }

    private void HandleWeaponChange()
    {
        // Destroys the weapon on change only when it has no parent transform.
        if (transform.parent == null)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Weanpon, gameObject.transform.gameObject);
        }
    }

    private void HandleFishAnim(EEventType eventId, object p1, object p2)
    {
        // Ignores payloads of the wrong types and messages for other player ids.
        if (!(p1 is long) || !(p2 is string))
        {
            return;
        }
        long targetPlayerId = (long)p1;
        if (m_PlayerId != targetPlayerId)
        {
            return;
        }
        string animName = (string)p2;
        // These four clips cross-fade over 0.2; any other clip restarts from its beginning on
        // layer 0.
        if (animName == "male_stopstand" || animName == "male_cast" || animName == "male_Risetothebait" || animName == "male_stand")
        {
            m_animator.CrossFade(animName, 0.2f);
        }
        else
        {
            m_animator.Play(animName, 0, 0);
        }
    }

    private void HandlePause(bool isPause)
    {
        if (null == m_animator)
        {
            return;
        }
        // Resuming sets speed to 1, not back to the last m_animSpeed.
        if (true == isPause)
        {
            m_animator.speed = 0f;
        }
        else
        {
            m_animator.speed = 1f;
        }
    }

    /// <summary>
    /// Until this runs, m_weaponSet is 0 and m_bSelf is true, which the set check uses.
    /// </summary>
    public void Init(int weaponSet, bool isSelf, PlayerControllerBase controller = null, SceneObject so = null)
    {
        m_weaponSet = weaponSet;
        m_bSelf = isSelf;
        playerController = controller;
        m_so = so;
    }

    private void HandleWeaponAnimator(Vector2 playTime, int state)
    {
        // For playTime (0.2, 0.7) m_time becomes 0.5. State 1 plays "open", 2 plays "close", and
        // any other state only updates m_time.
        m_time = playTime.y - playTime.x;
        //开启武器动作
        if (state == 1)
        {
            //开启枪械武器 动作
            PlayAnimator("open", 1.0f);
        }
        else if(state == 2)
        {
            //关机枪械武器动作
            PlayAnimator("close", 1.0f);
        }
    }

    void Update()
    {
        if (m_animator == null)
        {
            return;
        }
        AnimatorStateInfo currentStateInfo = m_animator.GetCurrentAnimatorStateInfo(0);

        // Outside victory, victoryidle and idle, a set 4 weapon returns to idle once more time has
        // passed since the last skill clip than the current state's length, unless a charge skill
        // clip is playing.
        if (!currentStateInfo.IsName("victory") && !currentStateInfo.IsName("victoryidle") && !currentStateInfo.IsName("idle"))
        {
            if (GameRoot.m_gameTime - m_animHasPlayTime > currentStateInfo.length
                && !m_isChargeSkillAnim && m_weaponSet == 4)
            {
                ResetAnimator();
            }
        }
        if (m_weaponSet == 2)//枪械的武器，需要处理开启和关闭两个动作
        {
            // A player controller takes precedence over a scene object; Move opens, Idle closes,
            // and other states leave the clip as it is.
            if (playerController != null)
            {
                //如果是移动
                if (playerController.m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
                {
                    if (!currentStateInfo.IsName("open"))
                    {
                        //动作重置
                        PlayAnimator("open", 1.0f);
                    }
                }
                else if (playerController.m_creature.CreatureState == Creature.CreatureGameState.CGS_Idle)
                {
                    if (!currentStateInfo.IsName("close"))
                    {
                        PlayAnimator("close", 1.0f);
                    }

                }
            }
            else if (m_so != null)//是NPC 脚本 
            {
                //可能是有开启的动作
                if (m_so.m_curExcuteObj.type == SceneObjectBehaviorType.SelfMove1
                                  || m_so.m_curExcuteObj.type == SceneObjectBehaviorType.PlayerMove1)
                {
                    if (!currentStateInfo.IsName("open"))
                    {
                        //动作重置
                        PlayAnimator("open", 1.0f);
                    }
                }
                else if (m_so.m_curExcuteObj.type == SceneObjectBehaviorType.SelfIdle1
                      || m_so.m_curExcuteObj.type == SceneObjectBehaviorType.PlayerIdle1)
                {
                    if (!currentStateInfo.IsName("close"))
                    {
                        PlayAnimator("close", 1.0f);
                    }

                }
            }
        }
    }

    private void PlayAnimator(string name, float speed)
    {
        // Acts only for a set 2 weapon matching the owner's equipped set.
        if (false == IsCurrentWeaponSet())
        {
            return;
        }
        if(m_weaponSet !=2)
        {
            return;//不是枪械，无视
        }

        if (m_animator != null)
        {
            AnimatorStateInfo currentStateInfo = m_animator.GetCurrentAnimatorStateInfo(0);

            // Update(0f) applies the Play immediately so the following read sees the new state.
            m_animator.Play(name, 0, 0);
            m_animator.Update(0f);
            currentStateInfo = m_animator.GetCurrentAnimatorStateInfo(0);


            // The state info is read again after Play, so the length is that of the new clip.
            // With a length of 1.0 and m_time of 0.5 the speed becomes 2. If m_time is not
            // positive the given speed is used.
            float animLength = currentStateInfo.length;
            m_animSpeed = m_time > 0f ? animLength / m_time : speed;
            m_animator.speed = m_animSpeed;
        }
    }

    /// <summary>
    /// 播放武器动画
    /// </summary>
    /// <param name="animInfo"></param>
    /// <param name="isChargeSkill"></param>
    private void PlayAnimator(WeaponAnimInfo animInfo, bool isChargeSkill)
    {
        if (false == IsCurrentWeaponSet())
        {
            return;
        }
        // Only the target creature check depends on a player controller; without one, any target
        // plays. Unlike the string overload, this one plays for any set.
        if ((null != playerController)
            && (animInfo.targetCreature != playerController.m_creature))
        {
            return;
        }

        if (m_animator != null)
        {
            m_animator.Play(animInfo.animName, 0, 0);

            // The start time and charge flag feed the set 4 reset in Update and
            // ResetChargeSkillAnim.
            m_animHasPlayTime = GameRoot.m_gameTime;
            m_isChargeSkillAnim = isChargeSkill;
        }
    }

    private bool IsCurrentWeaponSet()
    {
        int currentWeaponSet = -1;
        // For the local player this is the normal main weapon. Otherwise it is the enemy weapon in
        // PVP, or the CRTPVPPlayer's weapon in real-time PVP.
        if (m_bSelf)
        {
            EquipData equip = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
            if (null != equip && null != equip.m_tableData)
            {
                currentWeaponSet = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal).m_tableData.set;
            }
        }
        else
        {
            if (GameState.GetGameType() == GameType.TYPE_PVP)
            {
                EquipData pvpEquipData = GameRoot.GetGameSystem<PVPSys>().GetEnemyWeapon();
                if (null != pvpEquipData && null != pvpEquipData.m_tableData)
                {
                    currentWeaponSet = pvpEquipData.m_tableData.set;
                }
            }
            else if (true == RealTimePVPSys.Instance.CheckIsRTPVPState() && null != playerController && null != playerController.m_creature)
            {
                CRTPVPPlayer pvpUser = playerController.m_creature as CRTPVPPlayer;
                if (null != pvpUser && null != pvpUser.m_weapon && null != pvpUser.m_weapon.m_tableData)
                {
                    currentWeaponSet = pvpUser.m_weapon.m_tableData.set;
                }
            }
        }

        // If no source gives a set, -1 is compared, so the check fails unless m_weaponSet is also
        // -1.
        if (currentWeaponSet != m_weaponSet)
        {
            return false;
        }

        return true;
    }

    private void ResetChargeSkillAnim()
    {
        if (false == IsCurrentWeaponSet())
        {
            return;
        }

        // Returns to idle only when the last skill clip played was a charge skill.
        if (m_isChargeSkillAnim)
        {
            m_isChargeSkillAnim = false;
            m_animator.Play("idle", 0, 0);
        }
    }

    private void ResetAnimator()
    {
        if (false == IsCurrentWeaponSet())
        {
            return;
        }

        if (m_animator != null)
        {
            m_animator.Play("idle", 0, 0);
        }
    }

    private void HandleCutSceneAnim(string name,List<string> targetNameList)
    {
        if (m_animator != null)
        {
            // Matches by substring of this object's name and plays once per matching entry; a name
            // matching two entries restarts the clip twice.
            for (int i = 0;i < targetNameList.Count;i++)
            {
                if(this.gameObject.name.Contains(targetNameList[i]))
                {
                    m_animator.Play(name, 0, 0);
                }
            }
        }
    }
}
