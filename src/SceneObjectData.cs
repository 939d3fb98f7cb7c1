using UnityEngine;

/// <summary>
/// Data of one main-city scene object (self, players, NPCs, buildings, collection points, mounts):
/// its id, name, model and position. The kinds derive from it and add their own fields.
/// </summary>
public class SceneObjectData
{
    /// <summary> Scene an NPC, building or collection point belongs to (table column scenetype); SceneManager.GetSceneObjectDataType maps the current scene onto it. The table's numbers are those the scenes build their objects by (SceneManager: 0 main city, 1 guild territory, 2 border, 3 own capital, 4 enemy capital, 7 own monster map, 8 enemy monster map, 9 NanTianMen); the rest no table names. </summary>
    public enum SceneType
    {
        None = -1,
        MainCity = 0,
        GuildTerritory = 1,
        CountryBorder = 2,
        CountryWangCheng = 3,
        CountryEnemyWangCheng = 4,
        CountryMonsterMap = 7,
        CountryEnumyMonsterMap = 8,
        CountryNanTianMen = 9,
        CountryTargetWangCheng = 10,
        CountryMainCamp = 11,
        CountryElseCamp = 12,
        MonsterMainCamp = 13,
        MonsterElseCamp = 14,
        WorldBoss = 15,
        TeamFubenMap = 16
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
