/*
 * Places a clickable gift box on the field that has no creature data. Start finds the controller,
 * animation and fight components, and Init makes sure an effect child exists and records the born
 * time. A click posts an auto-go event toward the box. HandleDeath marks the box dead once,
 * announces its ID and runs the one-shot m_afterDeathCB.
 */
using System;
using UnityEngine;

public class RTGiftBox : RTObject
{
    public Action m_afterDeathCB; //增加划拉礼盒发送采集后下一个目标

    public RTGiftBoxData m_rtGiftBoxData;

    /// <summary>
    /// Effect child "fx_fanghuowuzi". It is reused if it is already under the box; otherwise it is
    /// loaded and attached at zero offset and unit scale.
    /// </summary>
    Transform m_fxTrans;

    void Start()
    {
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        m_characterController = m_currentTrans.GetComponentInChildren<CharacterController>();
        if (m_characterController != null)
        {
            m_characterController.enabled = true;
        }

        m_animMgr = GetComponentInChildren<AnimMgr>();

        m_fightLogic = GetComponentInChildren<FightLogic>();
    }

    override public void Init(RTObjectData rtObjectData)
    {
        base.Init(rtObjectData);

        m_rtGiftBoxData = rtObjectData as RTGiftBoxData;

        m_rtType = RTObjectMainMgr.RTObjectType.GiftBox;

        // With no creature data, nothing here reads HP or combat stats.
        m_creatureData = null;
        m_canClick = true;

        CreatureState = CreatureGameState.CGS_Idle;

        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        m_bornTime = GameRoot.m_gameTime;

        if (m_fxTrans == null)
        {
            m_fxTrans = TortaDorUITools.GetTrans(transform, "fx_fanghuowuzi");
            if (m_fxTrans == null)
            {
                GameObject go = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_fanghuowuzi", RessStorgeType.RST_Always) as GameObject;
                m_fxTrans = go.transform;
                m_fxTrans.parent = transform;
                m_fxTrans.localPosition = Vector3.zero;
                m_fxTrans.localScale = Vector3.one;
                m_fxTrans.gameObject.SetActive(true);   
            }
        }
    }

    override public void OnClicked()
    {
        // Clicks are ignored while m_canClick is false.
        if (!m_canClick)
        { return; }

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.CGG_AUTO_GO_TO_RTMONSTER, this);
    }

    override public void HandleDeath()
    {
        // The death-state guard makes repeat calls do nothing, so the event and callback fire
        // once.
        if (CreatureState == CreatureGameState.CGS_Death)
            return;
        CreatureState = CreatureGameState.CGS_Death;

        //处理事件
        EventSys.Instance.AddEventNow(EEventType.RTMonsterDeath, m_rtObjectData.m_ID);

        if (m_afterDeathCB != null)
        {
            m_afterDeathCB();
            // Cleared after use, so a reused box does not run the callback again.
            m_afterDeathCB = null;
        }
    }

    public void PlayCollectSucMusic()
    {
        SoundManager.instance.PlaySounds(EnumUISounds.ES_CollectMineral);
    }

    override public void Release()
    {
        // Removes any HP bar entry tied to this box's data before the base release.
        EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterRemoveHP, m_rtObjectData);

        base.Release();
    }
}
