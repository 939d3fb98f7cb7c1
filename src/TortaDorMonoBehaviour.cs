/*
 * Base MonoBehaviour that ties a component's lifetime to game-wide systems. Start routes GamePause
 * events to HandlePause. Subclasses record timer sequence numbers and resource instances as they
 * create them. OnDestroy then detaches from GameRoot, cancels every recorded timer and frees the
 * recorded instances. The StartCoroutine variants hide Unity's and return null without starting
 * anything while the behaviour is inactive.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TortaDorMonoBehaviour : MonoBehaviour
{
	protected EventSys fty;
	protected ResourceSys m_resourceSys;
	protected List<int> m_timerIndexList = new List<int>();
	protected List<int> m_timerFrameIndexList = new List<int>();
	protected TortaDorDictionary< RessKey, List<GameObject> > m_useResDic = new TortaDorDictionary< RessKey, List<GameObject> >();
	public bool m_destroyed = false;
	public TortaDorMonoBehaviour()
	{
	}

	protected void Start()
	{
		if( null!=GameRoot.Instance )
		{
			fty = GameRoot.GetGameSystem<EventSys>();
			m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();

			if (null != fty)
			{
				// The handler casts p1 to bool, so GamePause must be raised with a boolean pause
				// flag as its first argument.
				fty.AddHander(EEventType.GamePause, (EEventType eventId, object p1, object p2) =>
				{
					HandlePause((bool)p1);
				});
			}
		}

		m_destroyed = false;
	}

	protected virtual void HandlePause(bool isPause)
	{

	}

	protected void OnDestroy()
	{
		if (null != GameRoot.Instance)
		{
		    GameRoot.RemoveHandle(this);
		}

		if( null!=TimerSys.Instance )
		{
			for( int i=0; i<m_timerIndexList.Count; i++ )
			{
				TimerSys.Instance.RemoveTimerEvt(m_timerIndexList[i]);
			}

			for( int i=0; i<m_timerFrameIndexList.Count; i++ )
			{
				TimerSys.Instance.RemoveFrameEvtByLeftFrame(m_timerFrameIndexList[i]);
			}

			m_timerIndexList.Clear();
			m_timerFrameIndexList.Clear();
		}

		if( m_useResDic.Count > 0 )
		{
			// While ResourceMgr.m_updateResourceLock is set, nothing is destroyed, yet the records
			// are still cleared below and so are lost.
			if( !ResourceMgr.m_updateResourceLock )
			{
				// The loop walks TortaDorDictionary by position. Only instances whose type
				// IsNeedFreeRessType accepts are passed to ResourceAdaptImp.Destroy.
				for ( int i = 0 , cnt = m_useResDic.Count; i < cnt ; ++i)
				{
					RessKey ressKey = m_useResDic.GetKey( i );
					if( ResourceMgr.IsNeedFreeRessType( ressKey.m_type ) )
					{
						List<GameObject> gbList = m_useResDic.GetValue( i );
						for ( int j = 0 , cntj = gbList.Count; j < cntj ; ++j)
						{
							ResourceAdaptImp.Instance.Destroy(ressKey.m_type, ressKey.m_ressName, gbList[j]);
						}
					}
				}
			}
			m_useResDic.Clear();
		}

		m_destroyed = true;
	}

	new protected Coroutine StartCoroutine(System.Collections.IEnumerator routine)
	{
		// Callers must tolerate a null Coroutine, which is returned whenever this behaviour is
		// inactive.
		if ( NGUITools.GetActive(this) )
		{
			return base.StartCoroutine(routine);
		}
		return null;
	}

	new protected Coroutine StartCoroutine(string methodName)
	{
		if ( NGUITools.GetActive(this) )
		{
			return base.StartCoroutine(methodName);
		}
		return null;
	}

	new protected Coroutine StartCoroutine(string methodName, object value)
	{
		if ( NGUITools.GetActive(this) )
		{
			return base.StartCoroutine(methodName, value);
		}
		return null;
	}

	new protected Coroutine StartCoroutine_Auto(System.Collections.IEnumerator routine)
	{
		if ( NGUITools.GetActive(this) )
		{
			return base.StartCoroutine_Auto(routine);
		}
		return null;
	}

	protected void AddTimerIndex( int timerSeq )
	{
		m_timerIndexList.Add(timerSeq);
	}

	protected void AddTimerFrameIndex( int frameSeq )
	{
		m_timerFrameIndexList.Add(frameSeq);
	}

	public void AddUseResInstance( RessKey ressKey , GameObject gb = null )
	{
		// Recording happens only when ResourceAdaptImp destroys by time. A key is still registered
		// with an empty list when gb is null.
		if ( false == ResourceAdaptImp.Instance.m_destroyByTime )
		{
			return;
		}

		if( false == m_useResDic.ContainsKey(ressKey) )
		{
			m_useResDic.Add(ressKey, new List<GameObject>() );
		}

		if( null != gb )
		{
			m_useResDic[ressKey].Add(gb);
		}
	}

	public void RemoveUseResInstance( RessKey ressKey , GameObject gb = null )
	{
		if( m_useResDic.ContainsKey(ressKey) )
        {
			// Removes the first matching entry, if any. The key stays even after its list empties.
			m_useResDic[ressKey].Remove(gb);
        }
	}
}
