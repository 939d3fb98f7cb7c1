/*
 * Times out a warning marker. Init records the start game time, the lifetime and the owning
 * creature, and tags the object "Warning". On each Update the marker is removed once the lifetime
 * passes or the owner is dead or being attacked. It also pauses and resumes its child particle
 * systems on the GamePause event registered in Start.
 */
using UnityEngine;

public class WarningController : MonoBehaviour 
{
    EventSys m_eventSys;

    Transform m_trans;
    public float m_startTime;
    public float m_duration;

	void Start () 
    {
		m_trans = transform;
        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        //设置游戏暂停监听
        m_eventSys.AddHander(EEventType.GamePause, (EEventType eventId, object p1, object p2) =>
        {
            HandlePause((bool)p1);
        });
	}

    public Creature m_parentCreature;
    //创建时，调用
    public void Init(float duration,Creature creature)
    {
       m_duration = duration;
       m_startTime = GameRoot.m_gameTime;
       m_parentCreature = creature;
       if(m_trans == null)
       {
           m_trans = transform;
       }
       if(m_trans.tag != "Warning")
       {
           m_trans.tag = "Warning";
       }
    }
	
	//每帧刷新
	void Update () 
    {
       DisableWhenTimeEnd();
	}

    //时间到，关闭
    void DisableWhenTimeEnd()
    {
       // Measured in GameRoot.m_gameTime: with start 10 and duration 2 the marker closes once game
       // time exceeds 12.
       if(GameRoot.m_gameTime - m_startTime > m_duration)
       {
           DisableSelf();
       }
       if(m_parentCreature != null)
       {
           if(m_parentCreature.CreatureState == Creature.CreatureGameState.CGS_Death ||
              m_parentCreature.CreatureState == Creature.CreatureGameState.CGS_Attacked)
           {
               DisableSelf();
           }
       }

    }

    //当预警被销毁时候，移除相关句柄
    protected void OnDestroy()
    {
        GameRoot.RemoveHandle(this);
    }


    //自身预销毁
    protected void DisableSelf()
    {
        Transform trans = m_trans;
        // Climbs to the nearest object tagged "Warning", itself included, so the whole warning is
        // released even when this script sits on a child.
        while(trans.tag != "Warning")
        {
            trans = trans.parent;
        }

        ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem,trans.gameObject);
    }

    private void HandlePause(bool isPause)
    {
        ParticleSystem[] psyList = GetComponentsInChildren<ParticleSystem>();
        if (true == isPause)
        {
            for (int i = 0; i < psyList.Length; ++i)
            {
                psyList[i].Pause();
            }
        }
        else
        {
            for (int i = 0; i < psyList.Length; ++i)
            {
                psyList[i].Play();
            }
        }
    }
}
