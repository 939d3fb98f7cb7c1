/*
 * Holds a scene-hiding window for a skill, with start and end scaled by Constants.TIME_RATIO, and
 * a type. Clone copies all three fields into a pooled instance.
 */
using UnityEngine;
using zenrelin;

public class SceneDisappear
{
    public Vector2 m_time = Vector2.zero;
    public int m_type;
    public float m_skillStartPlayTime;

    public SceneDisappear(ResSkillSceneDisappear sceneDisapper)
    {
        Init(sceneDisapper);
    }

    public SceneDisappear()
    {

    }

    public SceneDisappear Clone()
    {
        SceneDisappear temp = ObjectPool.PopObject<SceneDisappear>();
        temp.m_type = this.m_type;
        temp.m_time = this.m_time;
        temp.m_skillStartPlayTime = this.m_skillStartPlayTime;
        return temp;
    }

    public void Init(ResSkillSceneDisappear sceneDisapper)
    {
        m_time.x = sceneDisapper.StartTime * Constants.TIME_RATIO;
        m_time.y = sceneDisapper.EndTime * Constants.TIME_RATIO;
        // A resource Type of 0 leaves m_type at its current value, so a new instance keeps 0. Any
        // other type is copied as given.
        if (sceneDisapper.Type != 0)
        {
            m_type = sceneDisapper.Type;
        }
    }
}
