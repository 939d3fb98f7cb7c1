/*
 * Turns a guild collection mineral on or off once per second, matching its clickable state and
 * effect to whether guild collecting is currently allowed.
 */
using UnityEngine;
using tortador;
using zenrelin;


public class RTGuildCollection : RTMineral
{
    /// <summary>
    /// Starts at 1.0 so the first Update checks at once. Subtracting 1.0 instead of resetting keeps
    /// the leftover time.
    /// </summary>
    private float m_updateTime = 1.0f;

    private void Update()
    {
        m_updateTime += Time.deltaTime;

        if (m_updateTime >= 1.0f)
        {
            m_updateTime -= 1.0f;

            UpdateGuildCollectEnable();
        }
    }
    private void UpdateGuildCollectEnable()
    {
        if (CanSetActive() != m_canClick)
        {
            // Here !m_canClick equals the CanSetActive result, so the state flips to match it.
            SetActive(!m_canClick);
        }
    }

    public void SetActive(bool isAct)
    {
        if (isAct != m_canClick)
        {
            SetCanClick(isAct);
            if (m_fxTrans != null)
            {
                TortaDorTools.SetActive(m_fxTrans.gameObject, isAct);
            }
        }
    }

    public override bool CanSetActive(TaskStateType taskstatus = TaskStateType.TST_Unknow)
    {
        // The argument is ignored. The guild must allow joining, collection must be open and the
        // collect task must be accepted.
        return GuildSys.Instance.CanJoinGuildCollect() && GuildSys.Instance.IsGuildCollectOpen() 
                                                        && TaskSys.Instance.GetGuildCollectLine().m_state == TaskStateType.TST_Accepted;
    }

}
