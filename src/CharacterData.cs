/*
 * Holds one creatable character's display data, copied from a ResCharacterCreate row. The
 * profession is not taken from the row but from the avatar entry that avatarId points to, and
 * EquipData is built from equipId.
 */
using UnityEngine;
using tortador;
using zenrelin;

public class CharacterData
{

    public enum Profession
    {
        None,
        HOUZI,
        LONVNV,
        NIUMO,
        YUHU
    }

    public enum WeponType
    {
        Left,
        Right,
        LeftAndRight
    }

    public int m_id;

    /// <summary>
    /// This default is always overwritten in the constructor by the avatar's profession.
    /// </summary>
    public int m_profession = (int)Profession.HOUZI;

    public int m_avatarId = 1;

    public int m_equipId = 1;

    public string m_showModel = "";

    public string m_weapon = "";

    public string m_feature = "";

    public string m_diffculty = "";

    public string m_describe = "";

    public string m_name;

    public string m_describeIcon;

    public EquipData m_equipData;

    public ResAvatar m_avater;

    public float m_startY;

    public float m_endY;

    public float m_rotationTime;

    public CharacterData(zenrelin.ResCharacterCreate data)
    {
        m_id = data.ID;
        m_name = data.name;
        m_avatarId = data.avatarId;
        m_equipId = data.equipId;
        m_describeIcon = data.describeIcon;
        // The EquipData is built from m_equipId, which was assigned on the line above, so the
        // order of these lines matters.
        m_equipData = new EquipData(m_equipId, 0, 0, 1, 200, 0, null);

        // The `as` cast yields null if the entry is not a ResAvatar, and the next line then throws
        // NullReferenceException.
        m_avater = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_avatarId) as ResAvatar;
        m_profession = m_avater.profession;

        m_showModel = data.showmodel;
        m_weapon = data.weapon;
        m_feature = data.feature;
        m_diffculty = data.diffculty;
        m_describe = data.describe;

        // The Y range and rotation time are copied unchanged from the row.
        m_startY = data.startY;
        m_endY = data.endY;
        m_rotationTime = data.rotationTime;
    }
    
}
