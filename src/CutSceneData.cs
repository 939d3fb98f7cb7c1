/*
 * Holds the plain data for a cut scene: each trigger-result class tags itself with a
 * CutSceneTriggeredType through its base constructor and carries its payload in public fields. A
 * CutSceneData owns an ordered list of storyboards, each storyboard owns a list of events, and
 * each event pairs a trigger with a triggered result. Storyboard navigation assumes m_index is
 * one-based and matches list order, so the storyboard numbered k sits at list position k-1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneTriggeredData_CreateBoxCollider : CutSceneTriggeredData
{
    public List<CutSceneBoxColliderData> m_data;

    /// <summary>
    /// The params array is copied element by element into a new list, so calling with no arguments
    /// gives an empty list rather than null; the same pattern is used by the other list-holding
    /// constructors here.
    /// </summary>
    public CutSceneTriggeredData_CreateBoxCollider(params CutSceneBoxColliderData[] pars)
        : base(CutSceneTriggeredType.CreateBoxCollider)
    {
        m_data = new List<CutSceneBoxColliderData>();
        for (int i = 0; i < pars.Length; i++)
        {
            m_data.Add(pars[i]);
        }
    }
}

public class CutSceneTriggeredData_CreateMonster : CutSceneTriggeredData
{
    public List<CutSceneMonsterData> m_data;

    public CutSceneTriggeredData_CreateMonster(params CutSceneMonsterData[] pars)
        : base(CutSceneTriggeredType.CreateMonster)
    {
        m_data = new List<CutSceneMonsterData>();
        for (int i = 0; i < pars.Length; i++)
        {
            m_data.Add(pars[i]);
        }
    }

    public void AddMonster(CutSceneMonsterData md)
    {
        // m_data is public and can be set to null from outside, so the list is recreated here
        // before the monster is added.
        if(m_data==null)
        {
            m_data = new List<CutSceneMonsterData>();
        }
        m_data.Add(md);
    }
}

public class CutSceneTriggeredData_Transform : CutSceneTriggeredData
{
    public List<CutSceneTransformData> m_data;

    public CutSceneTriggeredData_Transform(params CutSceneTransformData[] pars)
        : base(CutSceneTriggeredType.Transform)
    {
        m_data = new List<CutSceneTransformData>();
        for (int i = 0; i < pars.Length; i++)
        {
            m_data.Add(pars[i]);
        }
    }

    public void AddData(CutSceneTransformData data)
    {
        // Same lazy recreation as AddMonster, since the public list may have been replaced with
        // null.
        if (m_data == null)
        {
            m_data = new List<CutSceneTransformData>();
        }
        m_data.Add(data);
    }
}

public class CutSceneTriggeredData_Combat : CutSceneTriggeredData
{
    public bool m_combat;

    public CutSceneTriggeredData_Combat(bool combat)
        : base(CutSceneTriggeredType.Combat)
    {
        m_combat = combat;
    }
}

public class CutSceneTriggeredData_NextStoryboard : CutSceneTriggeredData
{
    public CutSceneTriggeredData_NextStoryboard()
        : base(CutSceneTriggeredType.NextStoryboard)
    {

    }
}

public class CutSceneTriggeredData_SetGameState : CutSceneTriggeredData
{
    public GameState.ELevelStateType m_state;
    public CutSceneTriggeredData_SetGameState(GameState.ELevelStateType state)
        : base(CutSceneTriggeredType.SetGameState)
    {
        m_state = state;
    }
}

public class CutSceneTriggeredData_NewPlayerGuide : CutSceneTriggeredData
{
    public int m_id;
    public CutSceneTriggeredData_NewPlayerGuide(int id)
        : base(CutSceneTriggeredType.NewPlayerGuide)
    {
        m_id = id;
    }
}

public class CutSceneTriggeredData_CloseWindow : CutSceneTriggeredData
{
    public TortaDorWindowEnum m_window;
    public CutSceneTriggeredData_CloseWindow(TortaDorWindowEnum window)
        : base(CutSceneTriggeredType.CloseWindow)
    {
        m_window = window;
    }
}

public class CutSceneTriggeredData_BulletTime : CutSceneTriggeredData
{
    public CutSceneBulletTimeData m_data;
    public CutSceneTriggeredData_BulletTime(CutSceneBulletTimeData btd)
        : base(CutSceneTriggeredType.BulletTime)
    {
        m_data = btd;
    }
}

/// <summary>
/// 每个Storyboard的事件组
/// </summary>
public class CutSceneStoryboardEvent
{
    public int m_index;
    public CutSceneTriggerData m_td;
    public CutSceneTriggeredData m_tdd;

    public CutSceneStoryboardEvent(int index)
    {
        m_index = index;
    }
}

/// <summary>
/// CutScene的Storyboard
/// </summary>
public class CutSceneStoryboardData
{
    public int m_index;
    public string m_animName;
    public bool m_fade;
    public List<CutSceneStoryboardEvent> m_ses;
    public int m_curMonsterCount;
    /// <summary>
    /// The delegate receives an Action as its argument.
    /// </summary>
    public Action<Action> m_beforeCB;

    public CutSceneStoryboardData(int index, string animName, bool fade, int curMonsterCount, Action<Action> beforeCB,params CutSceneStoryboardEvent[] pars)
    {
        m_index = index;
        m_animName = animName;
        m_fade = fade;
        m_curMonsterCount = curMonsterCount;
        m_beforeCB = beforeCB;
        // Events keep the order they were passed in.
        m_ses = new List<CutSceneStoryboardEvent>();
        for (int i = 0; i < pars.Length; i++)
        {
            m_ses.Add(pars[i]);
        }
    }
}

/// <summary>
/// CutScene的Storyboard集合
/// </summary>
public class CutSceneData
{
    public int m_startTime;
    public List<CutSceneStoryboardData> m_storyboardData;
    public CutSceneData()
    {
        // The start is stored as the unscaled game time, in the same units GetCurTime subtracts.
        m_startTime = (int)GameRoot.m_gameTime;
        m_storyboardData = new List<CutSceneStoryboardData>();
    }

    public int GetCurTime()
    {
        // The elapsed difference is cast to int before scaling by 10, so when m_gameTime is
        // fractional, a start of 10 and a game time of 12.7 gives (int)2.7 * 10 = 20, and any
        // fraction of a unit is dropped rather than kept as tenths.
        return (int)(GameRoot.m_gameTime - m_startTime) * 10;
    }

    public CutSceneStoryboardData GetNextStoryboard(CutSceneStoryboardData sd)
    {
        // With no current storyboard the first entry is returned, and this indexing throws if the
        // list is empty.
        if(sd==null)
        {
            return m_storyboardData[0];
        }
        // Because m_index is one-based, the storyboard after number k is at position k: m_index 3
        // returns m_storyboardData[3], the fourth entry, and the last storyboard (m_index equal to
        // Count) yields null.
        if(sd.m_index<m_storyboardData.Count)
        {
            return m_storyboardData[sd.m_index];
        }
        return null;
    }

    public CutSceneStoryboardData GetPrevStoryboard(CutSceneStoryboardData sd)
    {
        if (sd == null)
        {
            return m_storyboardData[0];
        }
        // The storyboard before number k is at position k-2: m_index 3 returns
        // m_storyboardData[1], while m_index 1 yields null.
        if(sd.m_index-2>=0)
        {
            return m_storyboardData[sd.m_index-2];
        }
        return null;
    }
}
