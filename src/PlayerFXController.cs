/*
 * Limits how many players' skill effects are shown in real-time PVP. It keeps two lists of rids:
 * one for players allowed to show effects and one for players who were refused.
 * CheckOjectCanShowFX admits rids in arrival order until the current cap is reached.
 * HandleControllerShowNum halves or doubles that cap, moves rids between the two lists and sets
 * each moved player's m_canShowFX flag. It does this only while RealTimePVPSys.Instance reports a
 * country border. HandlePlayerLeave frees a slot and promotes the oldest waiting rid, and Reset
 * restores the full cap with both lists empty.
 */
using System.Collections.Generic;
using tortador;
using UnityEngine;
using tortador;

public class PlayerFXController
{

   

    //自己 对玩家 （同队伍玩家 敌方玩家） 施放的技能特效最大显示10个

    const int SHOW_NUM_LIMIT=10;

    /// <summary>
    /// Used only to look up a player's data by rid when its effect flag is switched.
    /// </summary>
    private RealTimePVPSys m_systemInstance;

    /// <summary>
    /// Admitted rids in admission order; DecreaseShowNum trims from the end, so later admissions
    /// lose their slot first.
    /// </summary>
    private List<long> m_showObjectList = new List<long>();

    /// <summary>
    /// Refused rids, oldest first; promotions always take from the front.
    /// </summary>
    private List<long> m_unShowObjectList = new List<long>();

    /// <summary>
    /// Current cap, kept between 0 and SHOW_NUM_LIMIT by the halving and doubling below.
    /// </summary>
    private int m_curShowNum=SHOW_NUM_LIMIT;

    public PlayerFXController(RealTimePVPSys instance)
    {
        m_systemInstance = instance;
    }

    public void Reset()
    {
        m_curShowNum = SHOW_NUM_LIMIT;
        m_unShowObjectList.Clear();
        m_showObjectList.Clear();
    }
	
    /// <summary>
    /// 检查物体是否能产生特效
    /// </summary>
    /// <param name="rid"></param>
    /// <returns></returns>
    public bool	CheckOjectCanShowFX(long rid)
    {
        // An admitted rid keeps answering true until it is removed from the list.
        if (m_showObjectList.Contains(rid))
        {
            return true;
        }
        else
        {
            // For example, with a cap of 10 and 10 rids admitted, an 11th rid is refused and
            // queued.
            if (m_showObjectList.Count < m_curShowNum)
            {
                this.AddShowObject(rid);
                return true;
            }
            else
            {
                // A refused rid is queued once, however often it is checked.
                if (!m_unShowObjectList.Contains(rid))
                {
                    this.AddUnShowObject(rid);
                }
                return false;
            }     
        }
    }

    /// <summary>
    /// 把物体加在需产生特效的列表里
    /// </summary>
    /// <param name="rid"></param>
    private void AddShowObject(long rid)
    {
        m_showObjectList.Add(rid);
    }

    public void DeleteShowObject(long rid)
    {
        m_showObjectList.Remove(rid);
    }
    /// <summary>
    /// 把物体加在不能产生特效的列表里
    /// </summary>
    /// <param name="rid"></param>
    private void AddUnShowObject(long rid)
    {
        m_unShowObjectList.Add(rid);
    }

    public void DeleteUnShowObject(long rid)
    {
        m_unShowObjectList.Remove(rid);
    }

    /// <summary>
    /// 激活物体的特效
    /// </summary>
    /// <param name="rid"></param>
    private void ActivatePlayerShowFX(long rid,bool isActivate = true)
    {
        // A rid with no player data is skipped, and only the flag is changed.
        CRTPVPPlayerData tempData=m_systemInstance.m_data.GetPlayerByRid(rid);
        if (null != tempData)
        {
            tempData.m_canShowFX = isActivate;
        }
    }

    /// <summary>
    ///  控制特效数量--增加或者减少 
    /// </summary>
    /// <param name="isDecrease"></param>
    public void HandleControllerShowNum(bool isDecrease=true)
    {
        if (isDecrease)
        {
            this.DecreaseShowNum();
        }
        else
        {
            this.IncreaseShowNum();
        }
    }

    /// <summary>
    /// 当特效数量显示数目要增加时候
    /// </summary>
    private void IncreaseShowNum()
    {
        // Nothing happens at the full cap, so the pet flag is also left unchanged.
        if (m_curShowNum >= SHOW_NUM_LIMIT)
        {
            return;
        }
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            // Halving reaches 0 (10→5→2→1→0), and doubling 0 would stay at 0, so growth restarts
            // at 2.
            if (0 == m_curShowNum)
            {
                m_curShowNum = 2;
            }
            else
            {     
                // For example, 5*2 = 10 reaches the limit and turns pet effects back on, while 8*2
                // = 16 is clamped to 10.
                m_curShowNum = m_curShowNum * 2;
                if (m_curShowNum >= SHOW_NUM_LIMIT)
                {
                    if (PetSys.Instance != null)
                    {
                        PetSys.Instance.m_petCanShowFX = true;
                    }
                    m_curShowNum=SHOW_NUM_LIMIT;
                }
            }           

            List<long> list = new List<long>();
            // Free slots under the new cap; a value of zero or less promotes nobody.
            int interval = m_curShowNum - m_showObjectList.Count;
            if (interval > 0)
            {
                int back = m_unShowObjectList.Count;
                int length = (back > interval) ? interval : back;
                // Promotes the oldest waiting rids first; with a cap of 8, 4 shown and 3 waiting,
                // all 3 move over.
                for (int i = 0; i < length; i++)
                {
                    ActivatePlayerShowFX(m_unShowObjectList[i]);
                    this.AddShowObject(m_unShowObjectList[i]);
                    list.Add(m_unShowObjectList[i]);
                }
                // Removal runs after the loop so that the indexes into the waiting list do not
                // shift during the loop.
                for (int i = 0; i < list.Count; i++)
                {
                    this.DeleteUnShowObject(list[i]);
                }
            }
        }
    }

    /// <summary>
    /// 当特效显示数量减少的时候
    /// </summary>
    private void DecreaseShowNum()
    {
        // The cap is left unchanged unless the border check passes.
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            if (PetSys.Instance != null)
            {
                PetSys.Instance.m_petCanShowFX = false;
            }
            // Integer division: 5 becomes 2 and 1 becomes 0.
            m_curShowNum = m_curShowNum / 2;
            List<long> list = new List<long>();
            if (m_showObjectList.Count > m_curShowNum)
            {
                // Keeps the first m_curShowNum rids; going from 10 to 5 with 8 shown switches off
                // the rids at indexes 5 to 7.
                for (int i = m_curShowNum; i < m_showObjectList.Count; i++)
                {
                    ActivatePlayerShowFX(m_showObjectList[i],false);
                    list.Add(m_showObjectList[i]);
                }
                for (int i = 0; i < list.Count; i++)
                {
                    this.DeleteShowObject(list[i]);
                    // Demoted rids go to the end of the waiting list, behind the rids already
                    // waiting.
                    this.AddUnShowObject(list[i]);
                }
            }
        }
    }

    public void HandlePlayerLeave(long rid)
    {
        if (m_showObjectList.Contains(rid))
        {
            this.DeleteShowObject(rid);
            // The removal left room, so one slot is filled from the front of the waiting list.
            if (m_showObjectList.Count < m_curShowNum)
            {
                if (m_unShowObjectList.Count>0)
                {
                    long temp=m_unShowObjectList[0];
                    ActivatePlayerShowFX(temp);
                    this.AddShowObject(temp);
                    this.DeleteUnShowObject(temp);
                }
            }
        }
        // Also drops the rid from the waiting list.
        if (m_unShowObjectList.Contains(rid))
        {
            this.DeleteUnShowObject(rid);
        }
    }
}
