/*
 * Gates quick-time events through the event system. A QTETrigger event opens a window for one
 * creature and broadcasts QTEStart, and a following QTESkillStart event starts the cooldown.
 * SysUpdate closes a window that stays open past three seconds, and it ends the cooldown once
 * m_cdTime has passed. A new trigger is accepted only when m_qteState is true and no cooldown is
 * running; the peerless and friend-help-fight begin and end events switch m_qteState off and on.
 */
using UnityEngine;

public class CQTESys : ISystem
{
	private EventSys m_eventSys;
	private const float m_duration = 3f;		//持续时间3秒

	public void SetQTEState(bool state)	
	{
		m_qteState = state;
	}

	public Creature GetTriggeredCreature()
	{
		return m_currentCreature;
	}

	private bool m_isInCdTime;			//是否在cd时间内

	private Creature m_currentCreature;
	/// <summary>
	/// The 40-second default is replaced in Init by the EC_QTECD constant.
	/// </summary>
	private float m_cdTime = 40f;
	private float m_startTime;
	private float m_triggererdTime;
	private bool m_qteState = true;	//是否可以进行下一次qte


	#region override
	public override void Init ()
	{
		Instance = GameRoot.GetGameSystem<CQTESys>();
		m_eventSys = GameRoot.GetGameSystem<EventSys>();

		m_eventSys.AddHander(EEventType.QTETrigger,
			(EEventType eventId, object p1,object p2) => HandleQTETrigger((Creature)p1)
		);

		m_eventSys.AddHander(EEventType.QTESkillStart,
			(EEventType eventId, object p1, object p2) =>
			{
                HandleQTEStart();
			});
        //副本十人本：监听开始和结束
        m_eventSys.AddHander(EEventType.UI_Msg_PeerlessBegin,
          (EEventType eventId, object p1, object p2) =>
          {
              HandlePeerlessStart();
          });
        m_eventSys.AddHander(EEventType.UI_Msg_PeerlessEnd,
            (EEventType eventId, object p1, object p2) =>
            {
                HandlePeerlessEnd();
            });
        //侠义十人本
        m_eventSys.AddHander(EEventType.FriendHelpFightBegin,
          (EEventType eventId, object p1, object p2) =>
          {
              HandlePeerlessStart();
          });
        m_eventSys.AddHander(EEventType.FriendHelpFightEnd,
            (EEventType eventId, object p1, object p2) =>
            {
                HandlePeerlessEnd();
            });
        m_cdTime = ConstantsData.GetValue(EnumConstants.EC_QTECD);
        base.Init();
	}
	#endregion

	#region override
	public override void Reset()
	{
		base.Reset ();
		m_qteState = true;
		m_isInCdTime = false;
		m_currentCreature = null;
		m_startTime = 0f;
		m_triggererdTime = 0f;
	}

	public override void SysUpdate()
	{
		base.SysUpdate ();

		// A zero m_triggererdTime means no window is open. Example: a trigger at game time 10.0
		// closes on the first update after 13.0.
		if(GameRoot.m_gameTime - m_triggererdTime > m_duration && m_triggererdTime!=0f)
		{
			m_triggererdTime = 0f;
            m_currentCreature = null;
			m_qteState = true;
			m_eventSys.AddEventNow(EEventType.QTEEnd,m_currentCreature);
		}

		// Example: a cooldown started at 20 with m_cdTime 40 ends on the first update after 60.
		if(m_isInCdTime && GameRoot.m_gameTime - m_startTime > m_cdTime)
		{
			m_isInCdTime = false;
			m_startTime = 0f;
		}
	}
	#endregion

    //QT技能trigger
	void HandleQTETrigger(Creature creature)
	{
        if (m_qteState && !m_isInCdTime)
		{
			m_qteState = false;
			m_triggererdTime = GameRoot.m_gameTime;
			m_currentCreature = creature;
			//发送qte开始
			m_eventSys.AddEventNow(EEventType.QTEStart,m_currentCreature);
		}
	}

	//qte技能触发
	void HandleQTEStart()
	{
		m_isInCdTime = true;
		m_startTime = GameRoot.m_gameTime;
		// Zeroing the trigger time stops SysUpdate's three-second timeout for this window.
		// m_qteState stays false here until SetQTEState, Reset or the peerless-end handler sets it
		// again.
		m_triggererdTime = 0f;
    }
    #region 副本十人本
    void HandlePeerlessStart()
    {
        // Blocks new triggers and announces QTEEnd. m_triggererdTime is left as it is, so an open
        // window can still time out in SysUpdate.
        m_qteState = false;
        m_eventSys.AddEventNow(EEventType.QTEEnd, m_currentCreature);
    }
    void HandlePeerlessEnd()
    {
        m_qteState = true;
    }
    #endregion
    public static CQTESys Instance;
}
