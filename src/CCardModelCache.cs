/*
 * Keeps loaded card models and their sounds in a static dictionary keyed by card state id, holding
 * at most MAX_STORE_NUM entries. GetCardModelByID returns a cached CCardCache and refreshes its
 * use time. On a miss it builds a new entry, whose constructor loads the monster prefab, card
 * audio and skill sounds through ResourceMgr. When the cache is full, an existing entry is taken
 * out and handed to ClearCardCache, which releases only the assets that no remaining entry still
 * names. ClearAll empties the cache the same way and then asks Unity to unload unreferenced
 * assets.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

public class CCardModelCache
{


    /// <summary>
    /// Pairs a skill sound name with its loaded object; m_audioSource is null when that object
    /// carries no AudioSource.
    /// </summary>
    public class CCardModelSound
    {
        public string m_name;
        public AudioSource m_audioSource;
        public GameObject m_gb;

        public CCardModelSound(string name, GameObject gb)
        {
            m_name = name;
            m_gb = gb;
            m_audioSource = m_gb.GetComponent<AudioSource>();
        }
    }

    /// <summary>
    /// One cached card: its monster model, card audio by asset name, the skill sounds loaded for
    /// it, and the skill sound lists keyed by animation name.
    /// </summary>
    public class CCardCache
    {
        public string m_name;
        /// <summary>
        /// Realtime seconds at creation or at the last cache hit, compared when picking an entry to
        /// evict.
        /// </summary>
        public float m_lastUseTime;
        public int m_modelScale;
        public GameObject m_modelGB;
        public Dictionary<string, List<CSound>> m_soundDic = new Dictionary<string, List<CSound>>();
        public List<CCardModelSound> m_soundsLs = new List<CCardModelSound>();
        public Dictionary<string, AudioSource> m_cardAudioDic = new Dictionary<string, AudioSource>();
        public CCardCache(int id)
        {

            // 根据卡牌状态获取当前状态表里的卡牌
            CardState CardState = (CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResCardStateList>(id);
            ResMonster ResMonster = (ResMonster)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResMonsterList>(CardState.monsterID);
            m_name = ResMonster.modelPath;
            m_lastUseTime = Time.realtimeSinceStartup;
            // A missing or non-positive scale falls back to 1000, e.g. 0 or -5 gives 1000 while
            // 800 stays 800.
            m_modelScale = ResMonster.modelScale <= 0 ? 1000 : ResMonster.modelScale;
            //加载3d模型
            m_modelGB = (GameObject)ResourceMgr.InitAsset(RessType.RT_MonsterPrefab, m_name, RessStorgeType.RST_Never);

            //卡牌声音组件

            for (int count = 0; count < CardState.cardaudio.Count; count++)
            {
                // If any listed card audio fails to load, the constructor returns here, so the
                // skill sound collections below stay empty for this card.
                if (ResourceMgr.InitAsset(RessType.RT_UICardSound, CardState.cardaudio[count], RessStorgeType.RST_Never) == null)
                {
                    return;
                }
                GameObject cardAudio = (GameObject)ResourceMgr.InitAsset(RessType.RT_UICardSound, CardState.cardaudio[count], RessStorgeType.RST_Never);
                if (cardAudio != null)
                {
                    AudioSource audio = cardAudio.GetComponent<AudioSource>();
                    if (audio != null)
                    {
                        // Keyed by asset name, so a name listed twice keeps its first AudioSource.
                        if (!m_cardAudioDic.ContainsKey(CardState.cardaudio[count]))
                        {
                            m_cardAudioDic.Add(CardState.cardaudio[count], audio);
                        }
                    }
                }
            }

            // 初始化技能表,得到技能动作和技能音效，要重置初始化
            m_soundDic.Clear();
            // Gathers distinct sound names from three skills in this order: skill 101, the
            // monster's first skill, then the card state's skill.
            List<string> soundsName = new List<string>();
            InitSound(ref soundsName, 101);
            InitSound(ref soundsName, ResMonster.skill[0]);
            InitSound(ref soundsName, CardState.skillID);
            m_soundsLs.Clear();
            for (int j = 0; j < soundsName.Count; j++)
            {
                //基本攻击
                string basicName = soundsName[j];
                Object _AudioResE = ResourceMgr.InitAsset(RessType.RT_SkillSounds, basicName, RessStorgeType.RST_Never);
                if (_AudioResE != null)
                {
                    GameObject audioGameObject = (GameObject)_AudioResE;
                    // Skips names already wrapped, so a sound shared by several skills is stored
                    // once.
                    if (m_soundsLs.Find(findValue => findValue.m_name == basicName) == null)
                    {
                        m_soundsLs.Add(new CCardModelSound(basicName, audioGameObject));
                    }
                }

                // Also probes numbered variants, e.g. base name X tries X_1 through X_5; each one
                // that loads is added and missing ones are skipped.
                for (int count = 1; count <= 5; count++)
                {
                    string randomName = basicName + "_" + count;
                    _AudioResE = ResourceMgr.InitAsset(RessType.RT_SkillSounds, randomName, RessStorgeType.RST_Never);
                    if (_AudioResE != null)
                    {
                        GameObject audioGameObject = (GameObject)_AudioResE;
                        if (m_soundsLs.Find(findValue => findValue.m_name == randomName) == null)
                        {
                            m_soundsLs.Add(new CCardModelSound(randomName, audioGameObject));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 每个卡牌模型上都有多个声音，声音有不同类型，镜头上可配置播相应类型声音，运行时播响应声音
        /// </summary>
        /// <param name="skillID"></param>
        void InitSound(ref List<string> soundsName, int skillID)
        {
            CSkill cSkill = GetSkill(skillID);
            // current skill Sound
            for (int count = 0; count < cSkill.m_sound.Count; count++)
            {
                if (!soundsName.Contains(cSkill.m_sound[count].m_soundName))
                {
                    soundsName.Add(cSkill.m_sound[count].m_soundName);
                }
            }
            // The first skill registered for an animation name keeps that slot; later skills with
            // the same animation do not replace its list, though their sound names were still
            // collected above.
            if (!m_soundDic.ContainsKey(cSkill.m_animName))
            {
                m_soundDic.Add(cSkill.m_animName, cSkill.m_sound);
            }
        }

        public CSkill GetSkill(int skillID)
        {
            return CComboMgr.GetOrAddCSkillValue(skillID, 0);
        }
    }


    /// <summary>
    /// With a value of 1 the cache holds a single card, so every new id replaces the one before it.
    /// </summary>
    const int MAX_STORE_NUM = 1;        //最大缓存模型的数量

    static Dictionary<int, CCardCache> m_cacheDic = new Dictionary<int, CCardCache>();


    public static CCardCache GetCardModelByID(int id)
    {
        CCardCache db;
        if (m_cacheDic.ContainsKey(id))
        {
            db = m_cacheDic[id];
            db.m_lastUseTime = Time.realtimeSinceStartup;
            m_cacheDic[id] = db;
            return db;
        }
        db = new CCardCache(id);
        if (m_cacheDic.Count < MAX_STORE_NUM)
        {
            m_cacheDic.Add(id, db);
        }
        else
        {
            // The new entry is added before the old one is removed, so ClearCardCache sees the new
            // card and keeps what it shares, e.g. two cards with the same model path leave that
            // prefab loaded.
            int removeID = 0;
            float time = float.MaxValue;
            foreach (KeyValuePair<int, CCardCache> pair in m_cacheDic)
            {
                if (pair.Value.m_lastUseTime < time)
                {
                    time = pair.Value.m_lastUseTime;
                    removeID = pair.Key;
                    break;
                }
            }
            m_cacheDic.Add(id, db);
            CCardCache db1 = m_cacheDic[removeID];
            m_cacheDic.Remove(removeID);
            ClearCardCache(db1);
        }
        return db;
    }

    public static void ClearAll()
    {
        // Each card is taken out of the dictionary before it is cleared, so an asset shared between
        // cached cards is removed with the last card that holds it; UnloadUnusedAssets afterwards
        // frees whatever is no longer referenced.
        List<int> ids = new List<int>(m_cacheDic.Keys);
        foreach (int cardID in ids)
        {
            CCardCache card = m_cacheDic[cardID];
            m_cacheDic.Remove(cardID);
            ClearCardCache(card);
        }
        m_cacheDic.Clear();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Releases a card's model and sounds unless another cached card still names them; the card
    /// must already be out of m_cacheDic, or it would match itself and nothing would be removed.
    /// </summary>
    static void ClearCardCache(CCardCache cardCache)
    {
        bool isFind = false;
        foreach (KeyValuePair<int, CCardCache> pair in m_cacheDic)
        {
            if (pair.Value.m_name == cardCache.m_name)
            {
                isFind = true;
                break;
            }
        }
        if (!isFind)
        {
            ResourceMgr.Remove(RessType.RT_MonsterPrefab, cardCache.m_name, cardCache.m_modelGB);
        }
        for (int i = 0; i < cardCache.m_soundsLs.Count; i++)
        {
            isFind = false;
            string soundName = cardCache.m_soundsLs[i].m_name;
            foreach (KeyValuePair<int, CCardCache> pair in m_cacheDic)
            {
                if (!isFind)
                {
                    // A sound is kept if any remaining card holds a sound entry with the same
                    // name.
                    if (pair.Value.m_soundsLs.Find(findValue => findValue.m_name == soundName) != null)
                    {
                        isFind = true;
                    }
                }
            }
            if (!isFind)
            {
                ResourceMgr.Remove(RessType.RT_SkillSounds, soundName);
            }
        }
    }
}
