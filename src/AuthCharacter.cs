using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using zenrelin;

/// <summary>
/// Character-creation data: one CharacterData per row of the character-create table, found by
/// profession, and the character currently chosen in the creation window. The last initialised
/// component is the shared Instance; it stays so after Release, as the city reads it (EquipSys.GetMainWeapon). In creation mode it answers the creation window: a random name
/// (RandChrName) and the new role (CreateCharacter, sent as CS_LOGIC_CMD_NEW_USER).
/// </summary>
public class AuthCharacter : MonoBehaviour
{
    public static AuthCharacter Instance;

    /// <summary>The character chosen in the creation window.</summary>
    public CharacterData CharacterData;

    private Dictionary<int, CharacterData> m_characterDic = new Dictionary<int, CharacterData>();

    private bool m_handlersAdded = false;

    /// <summary>Makes this component the shared instance and loads the characters.</summary>
    public void InitInstance()
    {
        Instance = this;
        LoadCharacters();
    }

    /// <summary>
    /// Creation mode: like InitInstance, and the character of defaultProfession is chosen unless
    /// keepChoice is set and one is already chosen. Random names are answered from now on; without
    /// keepChoice (a new role, not a window that keeps the role's choice) the creation window opens
    /// and its role request is sent.
    /// </summary>
    public void Init(bool keepChoice, int defaultProfession)
    {
        InitInstance();
        if (!keepChoice || CharacterData == null)
        {
            CharacterData = GetCharacterData(defaultProfession);
        }
        if (!m_handlersAdded)
        {
            m_handlersAdded = true;
            EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
            eventSys.AddHander(EEventType.RandChrName, OnRandChrName);
            if (!keepChoice)
            {
                eventSys.AddHander(EEventType.CreateCharacter, OnCreateCharacter);
            }
        }
        if (!keepChoice)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.hero_creat_ui_window, true);
        }
    }

    public void Release()
    {
        if (m_handlersAdded)
        {
            m_handlersAdded = false;
            EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
            if (eventSys != null)
            {
                eventSys.RemoveHander(this);
            }
        }
        m_characterDic.Clear();
        CharacterData = null;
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

    /// <summary>
    /// A random name made of one random part of each kind in the random-name table, in the order of
    /// the kinds; "" when the table has none.
    /// </summary>
    public string RandomName()
    {
        SortedDictionary<int, List<string>> parts = new SortedDictionary<int, List<string>>();
        foreach (KeyValuePair<object, IExtensible> entry in ResourceSys.Instance.GetTable<ResRandomNameList>())
        {
            ResRandomName row = entry.Value as ResRandomName;
            if (row == null || string.IsNullOrEmpty(row.name))
            {
                continue;
            }
            List<string> list;
            if (!parts.TryGetValue(row.part, out list))
            {
                list = new List<string>();
                parts.Add(row.part, list);
            }
            list.Add(row.name);
        }
        string name = "";
        foreach (List<string> list in parts.Values)
        {
            name += list[Random.Range(0, list.Count)];
        }
        return name;
    }

    // RandChrName: param1 is the window's Action<string> that shows the name.
    private void OnRandChrName(EEventType eventId, object param1, object param2)
    {
        System.Action<string> show = param1 as System.Action<string>;
        if (show != null)
        {
            show(RandomName());
        }
    }

    // CreateCharacter: param1 is the name, param2 the country; the profession is the chosen character's.
    private void OnCreateCharacter(EEventType eventId, object param1, object param2)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.newUserReq = new tortador.CSLogicNewUserReq();
        body.newUserReq.name = param1 as string ?? "";
        body.newUserReq.model = CharacterData != null ? CharacterData.m_profession : 0;
        body.newUserReq.country = param2 is int ? (int)param2 : 0;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_NEW_USER, body, delegate(tortador.SCPackage msg)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.hero_creat_ui_window, false);
            GameRoot.GetGameSystem<LoginAuthSys>().asMgr.OnAccInfo(msg);
            EventSys.Instance.AddEvent(EEventType.CreateCharacterSuc);
        });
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
