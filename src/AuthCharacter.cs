using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using zenrelin;

/// <summary>
/// Character-creation data: one CharacterData per row of the character-create table, found by
/// profession, and the character currently chosen in the creation window. The last initialised
/// component is the shared Instance.
/// </summary>
public class AuthCharacter : MonoBehaviour
{
    public static AuthCharacter Instance;

    /// <summary>The character chosen in the creation window.</summary>
    public CharacterData CharacterData;

    private Dictionary<int, CharacterData> m_characterDic = new Dictionary<int, CharacterData>();

    /// <summary>Makes this component the shared instance and loads the characters.</summary>
    public void InitInstance()
    {
        Instance = this;
        LoadCharacters();
    }

    /// <summary>
    /// Creation mode: like InitInstance, and the character of defaultProfession is chosen unless
    /// keepChoice is set and one is already chosen.
    /// </summary>
    public void Init(bool keepChoice, int defaultProfession)
    {
        InitInstance();
        if (!keepChoice || CharacterData == null)
        {
            CharacterData = GetCharacterData(defaultProfession);
        }
    }

    public void Release()
    {
        m_characterDic.Clear();
        CharacterData = null;
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>The character of the profession, or null when the table has none.</summary>
    public CharacterData GetCharacterData(int profession)
    {
        if (m_characterDic.Count == 0)
        {
            LoadCharacters();
        }
        CharacterData data;
        m_characterDic.TryGetValue(profession, out data);
        return data;
    }

    /// <summary>The model shown for the profession, or "" when the table has none.</summary>
    public string GetCharacterModel(int profession)
    {
        CharacterData data = GetCharacterData(profession);
        return data != null ? data.m_showModel : "";
    }

    private void LoadCharacters()
    {
        m_characterDic.Clear();
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        if (resSys == null)
        {
            return;
        }
        foreach (KeyValuePair<object, IExtensible> entry in resSys.GetTable<ResCharacterCreateList>())
        {
            ResCharacterCreate row = entry.Value as ResCharacterCreate;
            if (row == null)
            {
                continue;
            }
            CharacterData data = new CharacterData(row);
            if (!m_characterDic.ContainsKey(data.m_profession))
            {
                m_characterDic.Add(data.m_profession, data);
            }
        }
    }
}
