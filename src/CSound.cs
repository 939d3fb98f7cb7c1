/*
 * Holds a sound cue for a skill: name, start time and repeat flag. Clone copies all four fields
 * into an instance taken from ObjectPool.
 */
using UnityEngine;
using zenrelin;

public class CSound
{
    public string m_soundName = "";
    public float m_beginTime;
    public int m_isRepeat = 0;
    public float m_SkillStartPlayTime;

    public CSound(string soundName, float playTime, int isRepeat)
    {
        Init(soundName, playTime, isRepeat);
    }

    public CSound()
    {
         
    }

    public CSound Clone()
    {
        CSound temp = ObjectPool.PopObject<CSound>();
        temp.m_soundName = this.m_soundName;
        temp.m_beginTime = this.m_beginTime;
        temp.m_isRepeat = this.m_isRepeat;
        temp.m_SkillStartPlayTime = this.m_SkillStartPlayTime;
        return temp;
    }

    public void Init(string soundName, float playTime, int isRepeat)
    {
        m_soundName = soundName;
        // playTime is stored as given, with no ratio applied. m_isRepeat stays an int.
        m_beginTime = playTime;
        m_isRepeat = isRepeat;
    }
}
