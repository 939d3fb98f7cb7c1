/*
 * Caches loaded assets in a static dictionary keyed by resource type and name, loading each on
 * first request and, for UI types, rewriting label text and applying per-language JSON data to the
 * cached source object once. Instances are handed out in one of two ways: types that
 * IsNeedFreeRessType accepts go through ResourceAdaptImp's InstancePool, while all others are
 * cloned or reused from the item's own instance list. The pool callbacks raise and lower each
 * ResourceItem's ref count. When time-based release is on, ResourceAdaptImp.LateUpdate drives
 * UpdateResource, which ages unreferenced pooled entries and removes them once they pass the time
 * limit. Clear sets a lock that makes UpdateResource skip while it destroys instances and keeps
 * only surviving entries.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using System.Text;
using LitJson;
using Object = UnityEngine.Object;

public class ResourceMgr
{
    /// <summary>
    /// Cache of loaded assets; each ResourceItem carries the source-object container, storage type,
    /// instance list, ref count and unused time. Clear swaps in a new dictionary and clears the old
    /// one, so a reference taken before Clear ends up empty.
    /// </summary>
    public static Dictionary<RessKey, ResourceItem> m_ressDic = new Dictionary<RessKey, ResourceItem>();
    static Dictionary<string, AssetBundle> m_storeABDic = new Dictionary<string, AssetBundle>();
    private const string M_ALL_AB_NAME = "ALLAB";

    static AssetBundle m_allAB = null;
    /// <summary>
    /// Instances registered by AddTempCacheRess are not destroyed by the next Clear, which then
    /// empties this list, so the protection lasts for one Clear only.
    /// </summary>
    static List<Object> m_tempCacheOBLs = new List<Object>();
    /// <summary>
    /// Threshold for Resources.UnloadUnusedAssets: the counter must exceed it, so with 50 the
    /// unload happens on the 51st removal.
    /// </summary>
    public static int Unload_MAX_NUM = 50;
    //用于替换本地化界面中的文本
    static Dictionary<string, int> m_prefabLableDec = new Dictionary<string, int>();
    /// <summary>
    /// Returns the cached container for the key, or loads, prepares and caches the asset; returns
    /// null if both load attempts fail. For a key that is already cached the storage type argument
    /// is ignored, so the first load's storage type stays in effect.
    /// </summary>
    static OBContainer InitContainer(RessType ressType, string ressName,
        RessStorgeType ressStorgeType = RessStorgeType.RST_Never)
    {
        RessKey ressKey = new RessKey(ressType, ressName);
        if (m_ressDic.ContainsKey(ressKey))
        {
            return m_ressDic[ressKey].m_obContainer;
        }
        //load ab
        bool isLoadFromPref = false;
        // The first attempt uses the default last argument; if it yields null, the load is retried
        // once with that flag set to true.
        Object ob = ResourceUtil.LoadRes(ressType, ressName, out isLoadFromPref);
        if (ob == null)
        {
            ob = ResourceUtil.LoadRes(ressType, ressName, out isLoadFromPref, true);
            if (ob == null)
            {
                return null;
            }
        }
        // Only GameObjects that were not loaded from a prefab get this step: one clone is made,
        // activated and destroyed at once, and the loaded object itself is what gets cached.
        if (!isLoadFromPref && (ob as GameObject) != null)
        {
            GameObject temp = Object.Instantiate(ob) as GameObject;
            temp.SetActive(true);
            Object.Destroy(temp);
        }
        // In the editor, UI assets are swapped for a private copy here, so the label rewrite below
        // changes that copy and not the loaded asset.
        ob = HandleEditorUIRessOB(ob, ressType, ressName);

        ResourceItem item = new ResourceItem(ob, ressStorgeType);
        // If the key is already present at this point, the item just built is dropped and the
        // existing entry's container is returned.
        if (!m_ressDic.ContainsKey(ressKey))
        {
            // Labels are rewritten once, on the cached source object, so every later clone already
            // carries the replaced text.
            if (ob is GameObject && CheckIsUI(ressType, ressName))
            {
                ReplaceLabel(ressName, ob);
            }
            m_ressDic.Add(ressKey, item);
        }
        return m_ressDic[ressKey].m_obContainer;
    }

    /// <summary>
    /// Rewrites the text of every UILabel under the object, including labels on inactive children,
    /// using the text-ID lookup, and on the two VTC platforms swaps the original-language font. It
    /// also applies the per-language JSON data for this prefab. The object must be a GameObject,
    /// because the cast result is used without a null check.
    /// </summary>
    public static void ReplaceLabel(string ressName, Object ob)
    {
        GameObject gb = ob as GameObject;
        UILabel[] labels = gb.GetComponentsInChildren<UILabel>(true);
        InitPrefabLableDec();
        // This also refills the shared m_labelIds with this prefab's label IDs.
        InitPrefabUIJsonData(ressName, gb);
        string label = "";
        // True on both VTC platforms, the iOS one included; only then are fonts swapped below.
        bool android_vtc = (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_android||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_ios);
        string androidFont = "";
        bool isReplaceLanguage = false;
        // The replacement font name is set only for these two platforms, so on any other platform
        // androidFont stays empty.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_android || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_ios)
        {
            androidFont = "UTM Cafeta";
        }

        // Text replacement is turned on for the listed platforms, Southeast Asia builds and debug
        // builds; on any other platform it is on only when the language is vn.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_android
            || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_ios
            || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios
            || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_mc
            || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767
            || Version.Instance.IsSoutheastAsia()
            || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Debug
            )
        {
            isReplaceLanguage = true;
        }
        else if (LocalSys.Instance.Language == EnumLocalLanguage.vn)
        {
            isReplaceLanguage = true;
        }
        for (int i = 0; i < labels.Length; i++)
        {
            label = labels[i].text;
            // Real newlines are turned into a backslash followed by n before the lookup, so a
            // two-line label is matched against a key that contains the two characters backslash
            // and n.
            label = label.Replace("\n", "\\n");
            // An exact match is tried first. The label is replaced only if TextData returns
            // non-empty text; otherwise the label keeps its text.
            if (isReplaceLanguage && m_prefabLableDec.ContainsKey(label))
            {
                if (!string.IsNullOrEmpty(TextData.GetText(m_prefabLableDec[label])))
                    labels[i].text = TextData.GetText(m_prefabLableDec[label]);
            }
            else if (isReplaceLanguage)
            {
                // As a fallback, the text is trimmed and each pair of spaces becomes one space in
                // a single pass, so three inner spaces leave two. The fully space-stripped form is
                // then tried, and a hit on it overwrites the first result: " Hello  World " is
                // tried as "Hello World" and then as "HelloWorld".
                string temp = label.Trim().Replace("  ", " ");
                if (m_prefabLableDec.ContainsKey(temp) && !string.IsNullOrEmpty(TextData.GetText(m_prefabLableDec[temp])))
                {
                    labels[i].text = TextData.GetText(m_prefabLableDec[temp]);
                }
                temp = temp.Replace(" ", "");
                if (m_prefabLableDec.ContainsKey(temp) && !string.IsNullOrEmpty(TextData.GetText(m_prefabLableDec[temp])))
                {
                    labels[i].text = TextData.GetText(m_prefabLableDec[temp]);
                }

            }

            // The font swap does not depend on text replacement. It applies only to labels whose
            // TrueType font name contains the original-language font marker.
            if (android_vtc && labels[i].trueTypeFont != null && labels[i].trueTypeFont.name.Contains(Constants.ORGIN_LANGUAGE_FONT))
            {
                labels[i].trueTypeFont = NGUITools.GetFontByName(androidFont);
            }
        }
    }

    /// <summary>
    /// Builds the text-to-ID table only while it is empty and ResourceSys exists; if no text falls
    /// in the ID range, the table stays empty and the scan runs again on the next call. It indexes
    /// the text table by ID and then walks IDs 300000 to 309999 in order. Exact texts overwrite
    /// earlier entries, while space-stripped keys are only added when absent. Example: "A B" at
    /// 300001 adds "A B" and "AB" mapped to 300001, and a later "AB" at 300005 overwrites "AB" with
    /// 300005.
    /// </summary>
    private static void InitPrefabLableDec()
    {
        if (m_prefabLableDec.Count == 0 && ResourceSys.Instance != null)
        {
            var resourceSys = GameRoot.GetGameSystem<ResourceSys>();
            var resTextList = ResourceSys.Instance.GetTable<zenrelin.ResTextList>();
            var resTexts = new Dictionary<int, zenrelin.ResText>();
            foreach (var item in resTextList.Values)
            {
                // If two rows share an ID, the later row wins.
                resTexts[(item as zenrelin.ResText).ID] = item as zenrelin.ResText;
            }
            for (int i = 300000; i < 310000; i++)
            {
                if (resTexts.ContainsKey(i))
                {
                    m_prefabLableDec[resTexts[i].constantText] = i;
                    var rtrim = resTexts[i].constantText.Replace(" ", "");
                    if (!m_prefabLableDec.ContainsKey(rtrim))
                    {
                        m_prefabLableDec[rtrim] = i;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Uses the current language's enum name as the file prefix and fills the shared m_labelIds.
    /// </summary>
    private static void InitPrefabUIJsonData(string ressName, GameObject ob)
    {
        if (ResourceSys.Instance != null)
        {
            var resSys = GameRoot.GetGameSystem<ResourceSys>();
            InitUIJsonData(ressName, ob, LocalSys.Instance.Language.ToString(), resSys, m_labelIds);
        }
    }
    /// <summary>
    /// Loads "&lt;pre&gt;_&lt;ressName&gt;.bytes", for example "vn_SomeWindow.bytes", and applies
    /// the parsed PrefabData to the object's transform. The list is cleared first, so afterwards it
    /// holds only this prefab's label IDs, and it stays empty when no data is found.
    /// </summary>
    public static void InitUIJsonData(string ressName, GameObject ob, string pre, ResourceSys resourceSys,
        List<LabelIDData> m_labelIds)
    {
        string path = string.Format("{0}_{1}.bytes", pre, ressName);
        m_labelIds.Clear();
        // Both paths come from ResourceSys.Instance rather than the resourceSys parameter, so the
        // singleton must exist.
        string basicPath = ResourceSys.Instance.m_basicPath + path;
        string updatePath = ResourceSys.Instance.m_updatePath + path;
        byte[] data = null;
        // A copy in the update path takes precedence over the one in the basic path.
        if (File.Exists(updatePath))
        {
            //如果下载目录存在，直接读取下载好的数据
            data = ResourceSys.ReadFileStream(updatePath);

        }
        else
        {
            data = ResourceSys.ReadFile(basicPath);
        }
        if (data != null)
        {
            // The bytes are read as UTF-8 JSON by LitJson; malformed JSON raises an exception that
            // is not caught here.
            PrefabData prefDa = JsonMapper.ToObject<PrefabData>(Encoding.UTF8.GetString(data));
            if (prefDa != null)
            {
                PrefabDataTools.ApplyPrefabData(prefDa, ob.transform, resourceSys);
                if (prefDa.labelIds != null)
                {
                    m_labelIds.AddRange(prefDa.labelIds);
                }
            }
        }

    }
    /// <summary>
    /// The table is empty until the first ReplaceLabel call fills it.
    /// </summary>
    public static bool CheckPrefabLabelDec(string key)
    {
        return m_prefabLableDec.ContainsKey(key);
    }
    /// <summary>
    /// Throws KeyNotFoundException for an unknown key, so check with CheckPrefabLabelDec first.
    /// </summary>
    public static int GetPrefabLabelDec(string key)
    {
        return m_prefabLableDec[key];
    }

    /// <summary>
    /// Registers an already loaded object under the key and does nothing for null. If the key is
    /// already cached, no entry is added, and label replacement runs only for new keys. UI types
    /// must pass a GameObject, because ReplaceLabel is called here without a type check.
    /// </summary>
    public static void InsertAsset(Object ob, RessType ressType, string ressName,
        RessStorgeType ressStorgeType = RessStorgeType.RST_Never, TortaDorMonoBehaviour parentObj = null)
    {
        if (ob != null)
        {
            RessKey ressKey = new RessKey(ressType, ressName);
            ob = HandleEditorUIRessOB(ob, ressType, ressName);
            ResourceItem item = new ResourceItem(ob, ressStorgeType);
            if (!m_ressDic.ContainsKey(ressKey))
            {
                if (CheckIsUI(ressType, ressName))
                {
                    ReplaceLabel(ressName, ob);
                }
                m_ressDic.Add(ressKey, item);
            }
        }
    }

    /*
	 *初始化assetbundle
	 */

    public static Object InitAsset(RessType ressType, string ressName,
        RessStorgeType ressStorgeType = RessStorgeType.RST_Never, TortaDorMonoBehaviour parentObj = null)
    {
        // Records that the owner uses the key, with no instance yet, then returns the cached
        // source object, or null when loading fails.
        if (parentObj != null)
        {
            parentObj.AddUseResInstance(new RessKey(ressType, ressName), null);
        }
        OBContainer container = InitContainer(ressType, ressName, ressStorgeType);
        if (container != null)
        {
            return container.m_object;
        }
        return null;

    }
    /// <summary>
    /// Same as InitAsset, but returns the container itself and always uses RST_Never storage.
    /// </summary>
    public static OBContainer InitAssetWith2Param(RessType ressType, string ressName,
        TortaDorMonoBehaviour parentObj = null)
    {
        if (parentObj != null)
        {
            parentObj.AddUseResInstance(new RessKey(ressType, ressName), null);
        }
        return InitContainer(ressType, ressName, RessStorgeType.RST_Never);
    }

    //是否编辑器环境中加载ui资源
    private static bool CheckIsEditorUIRess(RessType ressType, string ressName)
    {
        // Only the macOS and Windows editors count; players on any platform return false.
        return (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
            && CheckIsUI(ressType, ressName);
    }
    /// <summary>
    /// For UI loads in the editor, caches a named clone parked under a hidden UITemp node instead
    /// of the loaded asset; in every other case the source object is returned unchanged.
    /// </summary>
    private static Object HandleEditorUIRessOB(Object seourceOB, RessType ressType, string ressName)
    {
        //编辑器中加载ui资源，创建一个我们自己的拷贝
        if (CheckIsEditorUIRess(ressType, ressName))
        {
            Object retVal = Object.Instantiate(seourceOB);
            // Renaming removes Unity's "(Clone)" suffix, so the copy carries the resource name.
            retVal.name = ressName;
            //重新设置到UITemp节点上
            if (m_uiTempGB == null)
            {
                // UITemp is created on first use, moved far from the scene origin, parented under
                // "_GameRoot" (which must exist, because Find's result is used directly) and
                // deactivated, so copies under it stay inactive in the hierarchy.
                m_uiTempGB = new GameObject();
                m_uiTempGB.name = "UITemp";
                m_uiTempGB.transform.position = new Vector3(10000, 10000, 10000);
                m_uiTempGB.transform.parent = GameObject.Find("_GameRoot").transform;
                TortaDorUITools.SetActive(m_uiTempGB.transform, false);
            }
            (retVal as GameObject).transform.parent = m_uiTempGB.transform;
            return retVal;
        }
        return seourceOB;
    }
    /// <summary>
    /// Loads the asset if it is not cached and returns null if it still is not. Pooled types get an
    /// instance from ResourceAdaptImp's pool; all others get an inactive object reused from the
    /// item's list or a new clone. A reused object is returned still inactive, so the caller has to
    /// activate it.
    /// </summary>
    public static Object GetInstantiateAsset(RessType ressType, string ressName,
        RessStorgeType ressStorgeType = RessStorgeType.RST_Never,
        bool forceInit = false, TortaDorMonoBehaviour parentObj = null)
    {
        RessKey ressKey = new RessKey(ressType, ressName);
        if (!m_ressDic.ContainsKey(ressKey))
        {
            // parentObj is not passed on here, so only the registration at the end records this
            // key on the owner.
            InitAsset(ressType, ressName, ressStorgeType);
        }
        if (!m_ressDic.ContainsKey(ressKey))
        {
            return null;
        }
        Object retVal = null;
        //根据ressType分类，多个子系统存放的资源dic有所不同
        if (IsNeedFreeRessType(ressKey.m_type))
        {
            retVal = ResourceAdaptImp.Instance.CreateInstance_OB(ressKey, forceInit);
        }
        else
        {
            ResourceItem item = m_ressDic[ressKey];
            retVal = CreateInstance(ressKey, item, forceInit);
            // The returned object is recorded in the item's list, where Clear, Remove and
            // RemoveObjectInstance find and destroy it.
            item.m_instanceList.Add(retVal);
            m_ressDic[ressKey] = item;
        }

        if (parentObj != null)
        {
            // Records the key and the instance on the owner, which can later release them through
            // RemoveObjectInstanceList or the Destroy methods.
            parentObj.AddUseResInstance(ressKey, retVal as GameObject);
        }
        return retVal;
    }

    /// <summary>
    /// 仅仅用于战斗,别的系统不要用这类方法
    /// </summary>
    public static InstanceObject GetInstanceOfAsset(RessType ressType, string ressName,
        RessStorgeType ressStorgeType = RessStorgeType.RST_Never,
        bool forceInit = false, TortaDorMonoBehaviour parentObj = null)
    {
        RessKey ressKey = new RessKey(ressType, ressName);
        if (!m_ressDic.ContainsKey(ressKey))
        {
            InitAsset(ressType, ressName, ressStorgeType);
        }
        if (!m_ressDic.ContainsKey(ressKey))
        {
            return null;
        }
        InstanceObject retVal = null;
        //根据ressType分类，多个子系统存放的资源dic有所不同
        if (IsNeedFreeRessType(ressKey.m_type))
        {
            // The pool may return null, for example when the key has no cached item, so retVal can
            // be null here.
            retVal = ResourceAdaptImp.Instance.CreateInstance_InstanceOB(ressKey, forceInit);
        }
        else
        {
            ResourceItem item = m_ressDic[ressKey];
            Object ob = CreateInstance(ressKey, item, forceInit);
            item.m_instanceList.Add(ob);
            m_ressDic[ressKey] = item;
            // The wrapper keeps type, name and GameObject together so it can later be handed to
            // ResourceAdaptImp.DestroyInstance.
            retVal = new InstanceObject(ressType, ressName, ob as GameObject);
        }

        if (parentObj != null)
        {
            parentObj.AddUseResInstance(ressKey, retVal.m_GameObject);
        }
        return retVal;
    }

    //从对象池中获取对象，如果对象池中有不活跃的，直接取回；否则创建
    public static Object CreateInstance(RessKey ressKey, ResourceItem ressItem, bool forceInit)
    {
        for (int i = 0; i < ressItem.m_instanceList.Count; i++)
        {
            Object ob = ressItem.m_instanceList[i];
            if (ob is GameObject)
            {
                if (ob == null)
                {
                    ressItem.m_instanceList.RemoveAt(i);
                    i--;
                    continue;
                }
                else
                {
                    if (!(ob as GameObject).activeSelf)
                    {
                        if (!forceInit)
                        {
                            return ob;
                        }
                    }
                }
            }
        }
        // The clone is named after the key, so the Destroy overloads that rebuild the key from
        // gb.name find the same entry.
        Object retVal = Object.Instantiate(ressItem.m_obContainer.m_object) as GameObject;
        retVal.name = ressKey.m_ressName;
        return retVal;
    }

    /// <summary>
    /// When Version reports a low package for "1.5.0", the camera is loaded as RT_CommonUItem,
    /// which RemoveObjectInstance does not skip the way it skips RT_UICamera.
    /// </summary>
    public static RessType GetCameraRessType()
    {
        if (Version.Instance.CheckIsLowPackage("1.5.0"))
            return RessType.RT_CommonUItem;

        return RessType.RT_UICamera;
    }
    /// <summary>
    /// Null and duplicate entries are ignored.
    /// </summary>
    public static void AddTempCacheRess(Object ob)
    {
        if (ob != null && !m_tempCacheOBLs.Contains(ob))
            m_tempCacheOBLs.Add(ob);
    }
    public static int INSTANCE_MAX_NUM = 120;
    private static List<RessKey> m_instanceQueue = new List<RessKey>();
    /// <summary>
    /// Shared buffer refilled by InitUIJsonData; it holds only the label IDs of the most recently
    /// processed prefab.
    /// </summary>
    protected static List<LabelIDData> m_labelIds = new List<LabelIDData>();
    static GameObject m_uiTempGB = null;

    /// <summary>
    /// The lock makes UpdateResource return at once while entries are being destroyed. Entries with
    /// RST_Always survive with their instance lists untouched. All other entries keep only
    /// instances listed in the temp cache and are dropped when none remain.
    /// </summary>
    public static void Clear()
    {
        m_updateResourceLock = true;
        Dictionary<RessKey, ResourceItem> saveRessDic = new Dictionary<RessKey, ResourceItem>();
        foreach (KeyValuePair<RessKey, ResourceItem> pair in m_ressDic)
        {
            ResourceItem item = pair.Value;
            // CheckCanAlwaysStore returns false as written, so only RST_Always entries pass this
            // test.
            if (item.m_storgeType == RessStorgeType.RST_Always || CheckCanAlwaysStore(pair.Key.m_type, pair.Key.m_ressName))
            {
                saveRessDic.Add(pair.Key, item);
                if (item.m_storgeType != RessStorgeType.RST_Always)
                {
                    // For kept entries that are not RST_Always, UI instances other than fight
                    // windows are kept, and every other instance is destroyed.
                    if (!CheckIsUI(pair.Key.m_type, pair.Key.m_ressName)
                        || pair.Key.m_type == RessType.RT_FightWindow)
                    {
                        for (int i = 0; i < item.m_instanceList.Count; i++)
                        {
                            Object.DestroyImmediate(item.m_instanceList[i]);
                        }
                        item.m_instanceList.Clear();
                    }
                }
            }
            else
            {
                //处理下prefab的逻辑
                List<Object> tempSaveInstanceLst = new List<Object>();
                for (int i = 0; i < item.m_instanceList.Count; i++)
                {
                    if (m_tempCacheOBLs.Contains(item.m_instanceList[i]))
                    {
                        tempSaveInstanceLst.Add(item.m_instanceList[i]);
                    }
                    else
                    {
                        // Instances are destroyed immediately, so they are already gone when the
                        // dictionary is rebuilt below.
                        Object.DestroyImmediate(item.m_instanceList[i]);
                    }
                }
                if (tempSaveInstanceLst.Count > 0)
                {
                    item.m_instanceList = tempSaveInstanceLst;
                    saveRessDic.Add(pair.Key, item);
                }
                else
                {
                    item.m_instanceList.Clear();
                    // Outside the editor this call leaves the container's object in place; in the
                    // editor it destroys the UI copy.
                    SetContainerObNull(item.m_obContainer.m_object, pair.Key.m_type, pair.Key.m_ressName);
                }
            }
        }
        m_ressDic.Clear();
        // Rebuilding into a new dictionary avoids changing m_ressDic while it is being enumerated.
        m_ressDic = saveRessDic;
        m_tempCacheOBLs.Clear();
        // Tells the pool which entries survived so its own clearing can use the same set.
        ResourceAdaptImp.Instance.SoftClear(m_ressDic);
        m_updateResourceLock = false;
    }
    /// <summary>
    /// Destroying the editor UI copy is this method's only effect. Assigning null to the parameter
    /// changes only the local copy, so the caller's container keeps its reference.
    /// </summary>
    private static void SetContainerObNull(Object ob, RessType ressType, string ressName)
    {
        if (CheckIsEditorUIRess(ressType, ressName))
        {
            Object.Destroy(ob);
            return;
        }
        ob = null;
    }
    /// <summary>
    /// Destroys every live instance in the item's list (deferred Destroy), clears the list and
    /// drops the key; unknown keys are ignored. Pooled instances held by ResourceAdaptImp are not
    /// touched here.
    /// </summary>
    public static void Remove(RessType ressType, string ressName)
    {
        RessKey ressKey = new RessKey(ressType, ressName);
        if (m_ressDic.ContainsKey(ressKey))
        {
            ResourceItem item = m_ressDic[ressKey];
            for (int i = item.m_instanceList.Count - 1; i >= 0; i--)
            {
                if (item.m_instanceList[i] != null)
                {
                    Object.Destroy(item.m_instanceList[i]);
                }
            }
            item.m_instanceList.Clear();
            SetContainerObNull(item.m_obContainer.m_object, ressType, ressName);

            m_ressDic.Remove(ressKey);
        }
    }

    /// <summary>
    /// Matches names case-insensitively and removes the first RST_Always entry with that name,
    /// whatever its type. Names "uicamera" and "uiroot" in any case are never removed. Returning
    /// right after Remove is required, because changing the dictionary during foreach would make
    /// the next step of the enumeration throw.
    /// </summary>
    public static void RemoveAlwaysTag(string ressName)
    {
        foreach (var item in m_ressDic)
        {
            string tmpName = item.Key.m_ressName;
            tmpName = tmpName.ToLower();
            ressName = ressName.ToLower();
            if (ressName == "uicamera" || ressName == "uiroot")
            {
                continue;
            }
            if (tmpName == ressName && item.Value.m_storgeType == RessStorgeType.RST_Always)
            {
                Remove(item.Key.m_type, item.Key.m_ressName);
                return;
            }
        }
    }
    //释放至ressItem中的指定GB至对象池中;如果当前perfab下已经没有gb
    public static void Remove(RessType ressType, string ressName, GameObject gb)
    {
        RessKey ressKey = new RessKey(ressType, ressName);
        if (m_ressDic.ContainsKey(ressKey))
        {
            ResourceItem item = m_ressDic[ressKey];
            if (item.m_obContainer.m_object == gb)
            {
                if (item.m_instanceList.Count == 0)
                {
                    SetContainerObNull(item.m_obContainer.m_object, ressType, ressName);
                    m_ressDic.Remove(ressKey);
                }
            }
        }
    }

    /// <summary>
    /// Both helpers return false as written, so this returns false.
    /// </summary>
    private static bool CheckCanAlwaysStore(RessType ressType, string ressName)
    {
        bool canStore = CheckAllCanAlwaysStore();
        if (!canStore && CheckIsUI(ressType, ressName))
        {
            if (CheckCanUIAlwaysStore())
            {
                canStore = CheckCanUIAlwaysStore();
            }
        }

        return canStore;
    }

    /// <summary>
    /// 是否为ui资源
    /// </summary>
    private static bool CheckIsUI(RessType ressType, string ressName)
    {
        // Eleven types count as UI; RT_UICamera is not among them, and ressName does not affect
        // the result.
        if (ressType == RessType.RT_HeadIcon ||
            ressType == RessType.RT_UIItem
            || ressType == RessType.RT_FightWindow || ressType == RessType.RT_FightUIItem
           || ressType == RessType.RT_CommonWindow || ressType == RessType.RT_CommonUItem || ressType == RessType.RT_GuideWindow
           || ressType == RessType.RT_GuideUIItem || ressType == RessType.RT_LoadingUI || ressType == RessType.RT_ActivityItem || ressType == RessType.RT_ActivityWindow)
        {
            return true;
        }

        return false;
    }

    private static bool CheckAllCanAlwaysStore()
    {

        return false;
    }

    public static bool CheckCanUIAlwaysStore()
    {
        return false;
    }
    /// <summary>
    /// Returns RST_Never, because CheckCanUIAlwaysStore returns false.
    /// </summary>
    static public RessStorgeType GetCacheStoreType()
    {
        if (CheckCanUIAlwaysStore())
        {
            return RessStorgeType.RST_Always;
        }

        return RessStorgeType.RST_Never;
    }

    /// <summary>
    /// RT_UICamera is skipped entirely. A given gb is removed from the list and destroyed
    /// immediately; destroyed entries are then pruned, and the key is dropped once the list is
    /// empty unless the entry is RST_Always. The source object is not destroyed. Pooled types keep
    /// no instances in this list, so for them a call drops the entry at once.
    /// </summary>
    public static void RemoveObjectInstance(RessType ressType, string ressName, GameObject gb = null)
    {
        if (ressType == RessType.RT_UICamera)
        {
            return;
        }
        RessKey ressKey = new RessKey(ressType, ressName);
        if (m_ressDic.ContainsKey(ressKey))
        {
            if (gb != null)
            {
                m_ressDic[ressKey].m_instanceList.Remove(gb);
                Object.DestroyImmediate(gb);
            }
            //判断当前ressItem是否需要释放
            for (int i = 0; i < m_ressDic[ressKey].m_instanceList.Count; i++)
            {
                if (m_ressDic[ressKey].m_instanceList[i] == null)
                {
                    m_ressDic[ressKey].m_instanceList.RemoveAt(i);
                    i--;
                }
            }
            if (m_ressDic[ressKey].m_instanceList.Count == 0)
            {
                if (m_ressDic[ressKey].m_storgeType != RessStorgeType.RST_Always)
                {
                    m_ressDic.Remove(ressKey);
                }
            }
        }
    }

    /// <summary>
    /// Calls RemoveObjectInstance without a GameObject for each key the owner used, so this only
    /// prunes and may drop entries; the owner's GameObjects are not destroyed here. The count is
    /// read once before the loop.
    /// </summary>
    public static void RemoveObjectInstanceList(TortaDorDictionary<RessKey, List<GameObject>> useResDic = null)
    {
        if (useResDic != null)
        {
            for (int i = 0, count = useResDic.Count; i < count; i++)
            {
                RessKey key = useResDic.GetKey(i);
                RemoveObjectInstance(key.m_type, key.m_ressName);
            }
        }
    }

    /// <summary>
    /// Returns null for an unknown key instead of throwing.
    /// </summary>
    public static ResourceItem GetResourceItem(RessKey key)
    {
        ResourceItem item = null;
        m_ressDic.TryGetValue(key, out item);
        return item;
    }

    //==================================================================================================================
    //新内存管理方式，使用下面几个方法
    //==================================================================================================================
    //根据类型判断
    public static bool IsNeedFreeRessType(RessType ressType)
    {
        // Pooling applies only in the iPhone player and the Windows editor, and there only to
        // types outside the twelve listed, which are the UI types plus the UI camera. For example,
        // RT_FightWindow is never pooled, and on any other platform nothing is pooled.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
               Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (ressType == RessType.RT_CommonWindow
               || ressType == RessType.RT_ActivityWindow
               || ressType == RessType.RT_FightWindow
               || ressType == RessType.RT_HeadIcon
               || ressType == RessType.RT_LoadingUI
               || ressType == RessType.RT_UICamera
               || ressType == RessType.RT_GuideWindow
               || ressType == RessType.RT_UIItem
               || ressType == RessType.RT_GuideUIItem
               || ressType == RessType.RT_ActivityItem
               || ressType == RessType.RT_FightUIItem
               || ressType == RessType.RT_CommonUItem)
            {
                return false;
            }
            return true;
        }
        else
        {
            return false;
        }
    }
    //每帧更新、定时收集长时间不用的资源,
    public static bool m_updateResourceLock = false;
    //删除待删除的资源
    static List<RessKey> m_toUnloadResourceList = new List<RessKey>();
    /// <summary>
    /// checkTime is the time since the previous check. For pooled, non-RST_Always entries with no
    /// references, it is added to the unused time, and an entry is removed once that time reaches
    /// the limit. Example: with checks of about 1.02 seconds and a 30-second limit, an unreferenced
    /// entry is removed on the 30th check. The unused time is reset only by the pool's create
    /// callback.
    /// </summary>
    public static void UpdateResource(float checkTime = 0f, float resourceMaxCacheTime = 30f)
    {
        if (m_updateResourceLock)
            return;
        foreach (var key in m_ressDic.Keys)
        {
            if (ResourceMgr.IsNeedFreeRessType(key.m_type))
            {
                ResourceItem item = m_ressDic[key];
                if (item.m_storgeType != RessStorgeType.RST_Always)
                {
                    if (item.m_refCount <= 0)
                    {
                        item.m_unuseTime += checkTime;
                    }
                    if (item.m_unuseTime >= resourceMaxCacheTime)
                    {
                        m_toUnloadResourceList.Add(key);
                    }
                }
            }
        }
        //删除m_toUnloadResourceList中的资源
        for (int i = 0, j = m_toUnloadResourceList.Count; i < j; i++)
        {
            // The counter keeps growing across calls until UnloadAssets resets it.
            m_unloadResourceNum++;
            ResourceMgr.Remove(m_toUnloadResourceList[i].m_type, m_toUnloadResourceList[i].m_ressName);
        }
        m_toUnloadResourceList.Clear();
        UnloadAssets();
    }
    public static int m_unloadResourceNum = 0;
    /// <summary>
    /// Calls Resources.UnloadUnusedAssets only after more than Unload_MAX_NUM removals in total,
    /// and then resets the counter.
    /// </summary>
    private static void UnloadAssets()
    {
        if (m_unloadResourceNum > Unload_MAX_NUM)
        {
            m_unloadResourceNum = 0;
            Resources.UnloadUnusedAssets();
        }
    }
}

/// <summary>
/// Owns the InstancePool for pooled resource types. Its callbacks clone source objects from
/// ResourceMgr's cache, raise and lower ref counts, and park recycled objects under a persistent
/// root.
/// </summary>
public class ResourceAdaptImp
{
    //对象池中GameObject的父节点
    protected GameObject m_cachedRootGameObj;
    public int m_instanceMaxCacheNum = 0;
    public float m_instanceMaxCacheTime = 30; //30秒
    public float m_resourceCheckInterval = 1; //1秒检查一次
    public float m_resourceMaxCacheTime = 30; //30秒
    private float m_resourceLazyUpdateTime = 0;
    /// <summary>
    /// While false, LateUpdate does nothing, so neither timed instance destruction nor
    /// UpdateResource is driven from here.
    /// </summary>
    public bool m_destroyByTime = false;   //是否开启延迟释放

    private InstancePool m_instancePool = new InstancePool();
    static ResourceAdaptImp _instance = null;
    /// <summary>
    /// The static settings are read once, when Instance first builds the singleton; changing them
    /// afterwards has no effect on it.
    /// </summary>
    public static bool Destroy_Resource_By_Time = false;
    public static int Instance_Max_Cache_Num = 0;//最大实例缓存数量
    public static int Instance_Max_Cache_Time = 30;
    public static int ResourceCheckInterval = 1;
    /// <summary>
    /// Instance passes this value as resourceMaxCacheTime, so by default an unreferenced resource
    /// is removed after 60 seconds of accumulated unused time.
    /// </summary>
    public static int Resource_Max_Cache_Num = 60;   //内存中缓存最多资源数

    /// <summary>
    /// The first access creates and initializes the singleton, which creates a GameObject, so it
    /// has to happen on Unity's main thread.
    /// </summary>
    public static ResourceAdaptImp Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ResourceAdaptImp();
                _instance.Init("_Recyle_Root", Instance_Max_Cache_Num, Instance_Max_Cache_Time, ResourceCheckInterval, Resource_Max_Cache_Num, Destroy_Resource_By_Time);
            }
            return _instance;
        }
    }

    /// <summary>
    /// Creates the recycle root, kept across scene loads, stores the timing settings and hands the
    /// pool its four callbacks.
    /// </summary>
    public void Init(string cacheRootNodeName,
        int instanceMaxCacheNum = 30,
        float instanceMaxCacheTime = 30,
        float resourceCheckInterval = 1,
        float resourceMaxCacheTime = 30,
        bool isDestroyByTime = false)
    {
        m_cachedRootGameObj = new GameObject(cacheRootNodeName);
        GameObject.DontDestroyOnLoad(m_cachedRootGameObj);
        m_destroyByTime = isDestroyByTime;
        m_instanceMaxCacheNum = instanceMaxCacheNum;
        m_instanceMaxCacheTime = instanceMaxCacheTime;
        m_resourceCheckInterval = resourceCheckInterval;
        m_resourceMaxCacheTime = resourceMaxCacheTime;

        m_instancePool.Init(instanceMaxCacheNum, _CreateInstanceCallBack, _DestroyInstanceCallback, _ReuseInstanceCallback, _RecycleInstanceCallback);

    }

    /// <summary>
    /// Returns null when the key is not cached. Otherwise it counts a reference and resets the
    /// unused time, so UpdateResource stops aging the entry, then clones the source object and
    /// names it after the key.
    /// </summary>
    private InstanceObject _CreateInstanceCallBack(RessKey key)
    {
        ResourceItem item = ResourceMgr.GetResourceItem(key);
        if (item != null)
        {
            InstanceObject retVal = new InstanceObject();
            retVal.m_ressKey = key;
            item.m_refCount++;
            item.m_unuseTime = 0;
            retVal.m_GameObject = Object.Instantiate(item.m_obContainer.m_object) as GameObject;
            retVal.m_GameObject.name = key.m_ressName;
            return retVal;
        }
        return null;
    }

    /// <summary>
    /// The reference count is lowered even when the GameObject was already gone. Once the count is
    /// zero or below, UpdateResource starts aging the entry again.
    /// </summary>
    private void _DestroyInstanceCallback(InstanceObject instanceObject, bool Immediate)
    {
        if (instanceObject.m_GameObject != null)
        {
            if (Immediate)
                Object.DestroyImmediate(instanceObject.m_GameObject);
            else
                Object.Destroy(instanceObject.m_GameObject);
            instanceObject.m_GameObject = null;
        }
        var item = ResourceMgr.GetResourceItem(instanceObject.m_ressKey);
        if (item != null)
        {
            item.m_refCount--;
        }
    }

    protected void _ReuseInstanceCallback(InstanceObject instanceObject)
    {
        if (instanceObject.m_GameObject != null)
        {
            instanceObject.m_GameObject.SetActive(true);
            instanceObject.m_state = InstanceObjectState.Active;
        }
    }

    /// <summary>
    /// The object moves under the recycle root, keeping its local transform because
    /// worldPositionStays is false, and is deactivated. The ref count does not change, so a
    /// recycled instance still counts as in use until the pool destroys it.
    /// </summary>
    private void _RecycleInstanceCallback(InstanceObject instanceObject)
    {
        if (instanceObject.m_GameObject != null)
        {
            if (m_cachedRootGameObj != null)
            {
                instanceObject.m_GameObject.transform.SetParent(m_cachedRootGameObj.transform, false);
            }

            instanceObject.m_GameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Unwraps the pooled instance and returns null when the pool yields none.
    /// </summary>
    public GameObject CreateInstance_OB(RessKey ressKey, bool forceInit = false)
    {
        GameObject retVal = null;
        InstanceObject instanceObj = m_instancePool.LoadInstanceObject(ressKey, forceInit);
        if (instanceObj != null)
        {
            retVal = instanceObj.m_GameObject;
        }
        return retVal;
    }
    public InstanceObject CreateInstance_InstanceOB(RessKey ressKey, bool forceInit = false)
    {
        return m_instancePool.LoadInstanceObject(ressKey, forceInit);
    }

    /// <summary>
    /// Null is ignored. The object is marked Inactive before the pool decides, using forceDestroy,
    /// whether to recycle or destroy it.
    /// </summary>
    public void DestroyInstance(InstanceObject instanceObj, bool forceDestroy = false, bool Immediate = false)
    {
        if (instanceObj == null)
        {
            return;
        }
        instanceObj.m_state = InstanceObjectState.Inactive;
        m_instancePool.UnloadInstanceObject(instanceObj.m_ressKey, instanceObj, forceDestroy, Immediate);
    }

    public void SoftClear(Dictionary<RessKey, ResourceItem> saveRessDic)
    {
        m_instancePool.SoftClear(saveRessDic);
    }

    /// <summary>
    /// Must be called once per frame to have any effect. Frame times are summed and passed as
    /// checkTime once they exceed the interval: with a 1-second interval, frames adding up to 1.02
    /// seconds trigger UpdateResource(1.02, max time) and the sum restarts at zero.
    /// </summary>
    public void LateUpdate()
    {
        if (m_destroyByTime)
        {
            m_instancePool.DestroyInstanceObjectByTime(m_instanceMaxCacheTime);
            m_resourceLazyUpdateTime += UnityEngine.Time.deltaTime;
            if (m_resourceLazyUpdateTime > m_resourceCheckInterval)
            {
                ResourceMgr.UpdateResource(m_resourceLazyUpdateTime, m_resourceMaxCacheTime);
                m_resourceLazyUpdateTime = 0;
            }
        }

    }
    //普通的ui道具的销毁方法
    public bool Destroy(RessType ressType, string name, GameObject gb, TortaDorMonoBehaviour parentObj = null)
    {
        if (gb == null)
        {
            return false;
        }
        if (ResourceMgr.IsNeedFreeRessType(ressType))
        {
            InstanceObject instanceObj = new InstanceObject(ressType, name, gb);
            DestroyInstance(instanceObj);
        }
        else
        {
            gb.SetActive(false);
        }

        if (parentObj != null)
        {
            parentObj.RemoveUseResInstance(new RessKey(ressType, name), gb);
        }
        return true;
    }
    /// <summary>
    /// Rebuilds the key from gb.name, which matches only while the instance keeps the name given at
    /// creation.
    /// </summary>
    public bool Destroy(RessType ressType, GameObject gb, TortaDorMonoBehaviour parentObj = null)
    {
        if (gb == null)
        {
            return false;
        }
        if (ResourceMgr.IsNeedFreeRessType(ressType))
        {
            InstanceObject instanceObj = new InstanceObject(ressType, gb.name, gb);
            DestroyInstance(instanceObj);
        }
        else
        {
            gb.SetActive(false);
        }

        if (parentObj != null)
        {
            parentObj.RemoveUseResInstance(new RessKey(ressType, gb.name), gb);
        }
        return true;
    }
    //普通的ui道具的销毁方法(不管gb为激活or未激活)
    public bool DestroyQuick(RessType ressType, GameObject gb, TortaDorMonoBehaviour parentObj = null, bool immediate = true)
    {
        return DestroyQuick(ressType, gb.name, gb, parentObj, immediate);
    }
    //普通的ui道具的销毁方法(不管gb为激活or未激活)
    public bool DestroyQuick(RessType ressType, string ressName, GameObject gb, TortaDorMonoBehaviour parentObj = null, bool immediate = true)
    {
        if (gb == null)
        {
            return false;
        }
        if (parentObj != null)
        {
            parentObj.RemoveUseResInstance(new RessKey(ressType, ressName), gb);
        }
        if (ResourceMgr.IsNeedFreeRessType(ressType))
        {
            InstanceObject instanceObj = new InstanceObject(ressType, ressName, gb);
            DestroyInstance(instanceObj, true, immediate);
        }
        else
        {
            if (immediate)
                Object.DestroyImmediate(gb);
            else
                Object.Destroy(gb);
        }

        return true;
    }
}
