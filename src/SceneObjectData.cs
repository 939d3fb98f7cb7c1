using UnityEngine;

/// <summary>
/// Data of one main-city scene object (self, players, NPCs, buildings, collection points, mounts):
/// its id, name, model and position. The kinds derive from it and add their own fields.
/// </summary>
public class SceneObjectData
{
    /// <summary> Scene an NPC, building or collection point belongs to (table column scenetype); SceneManager.GetSceneObjectDataType maps the current scene onto it. </summary>
    public enum SceneType
    {
        None = 0,
        CountryTargetWangCheng = 1,
        CountryBorder = 2,
        CountryMainCamp = 3,
        CountryElseCamp = 4,
        MainCity = 5,
        MonsterMainCamp = 6,
        MonsterElseCamp = 7,
        CountryWangCheng = 8,
        CountryEnemyWangCheng = 9,
        GuildTerritory = 10,
        CountryNanTianMen = 11,
        CountryMonsterMap = 12,
        CountryEnumyMonsterMap = 13,
        WorldBoss = 14,
        TeamFubenMap = 15
    }

    /// <summary>Id of the object: the table id, or the role id for players and mounts.</summary>
    public long m_ID;

    public string m_name;

    /// <summary>Model (prefab) name.</summary>
    public string m_model;

    public Vector3 m_pos;

    /// <summary>Current move speed of the object.</summary>
    public float m_moveSpeed;

    /// <summary>Fixed move speed the object walks at, when it has one.</summary>
    public float m_ConstantSpeed;
}
