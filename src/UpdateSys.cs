/*
 * Runs the startup update flow for a Unity client. On first mobile runs it copies and decompresses
 * bundled asset bundles, then waits for any resource unpack, downloads a version config from
 * Constants.UPDATE_URL and decides whether the app needs a store update or resource modules need
 * patching. Resource patches become CUpdateManager entries that are filtered against MD5 records
 * kept in ress.cf, sorted by version and run one at a time through UpdateBase components
 * registered by module name. The flow finishes in EndResUpdate, which saves the versions reached,
 * destroys the module components and calls the callback given to Init. Dialogs are driven through
 * static fields on HandleErrorWindow, so each step sets text and callbacks before opening the
 * window.
 */
using System;   
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

using UnityEngine;

using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

using LitJson;

using tortador;

public class UpdateSys : TortaDorMonoBehaviour
{
    /// <summary>
    /// Static so other code can see whether the update flow is still running; set in InitUpdate and
    /// cleared in EndResUpdate.
    /// </summary>
    public static bool m_isUpdating = false;

    /// <summary>
    /// Position in m_updateMgrLs of the module being updated; it only advances when a module
    /// reports success, nothing to do, or restart.
    /// </summary>
    private int m_currentUpdateIndex = 0;
    /// <summary>
    /// Server version config parsed in GetVersionInfoFile and read by CheckIsNeedUpdateGame; it
    /// stays at its default if the download failed.
    /// </summary>
    public static XGameUpdateData.UpdateStruct m_versionInfo;
    
    /// <summary>
    /// Module handlers keyed by the names the server config uses in UpdateInfo.name; an update
    /// entry whose name has no key here is skipped.
    /// </summary>
    private Dictionary<string, UpdateBase> m_updateMgr = new Dictionary<string, UpdateBase>();
    private Action<bool> m_onEndUpdate;
    /// <summary>
    /// Queue of resource patches to apply, rebuilt by CheckIsNeedUpdateRes and then replaced by the
    /// filtered list from CheckMD5.
    /// </summary>
    private List<CUpdateManager> m_updateMgrLs = new List<CUpdateManager>();
    /// <summary>
    /// Counts failed config download attempts; with a maximum of 2, the config is fetched at most
    /// twice before giving up.
    /// </summary>
    private int m_downloadRetryTimes = 0;
    private const int m_downloadRetryMaxCount = 2;
    /// <summary>
    /// Starts true and is cleared as soon as any used platform update entry is not marked ignore,
    /// which turns the resource prompt from optional into mandatory.
    /// </summary>
    private bool m_ignoreRessUpdate = true;

    /// <summary>
    /// The "list" array from ResUpdateTxtList.json, holding the ID/text pairs that GetUpdateTxt
    /// searches.
    /// </summary>
    private static LitJson.JsonData m_updateJson = null;

    public static string[] UpdateFileSuffix = new string[] { "bytes", "assetbundle", "tortador", "lua", "mapFile" };

    /// <summary>
    /// Set when any module reports Restart and passed to the end callback.
    /// </summary>
    private bool m_needRestart = false;

    /// <summary>
    /// Version-module to MD5 map loaded from ress.cf; CheckMD5 reads it and SetLocalMD5 writes it.
    /// </summary>
    private LitJson.JsonData m_localMD5Json;

    private string m_nextResVersion;

    /// <summary>
    /// App update entries matching the running game version and app, with at most one entry per
    /// version.
    /// </summary>
    private List<XGameUpdateData.AppUpdateInfo> m_platformUpdateInfoLs = new List<XGameUpdateData.AppUpdateInfo>();

    /// <summary>
    /// Set by LZ4UnCompressFile once the bundled assets are decompressed; GetVersionInfoFile polls
    /// it.
    /// </summary>
    private bool m_copyABDown;

    private Thread m_unGzipFileThread;

    public CUnCompressThread m_unCompressThread;

    /// <summary>
    /// Expected decompressed size, read from asset_length.txt; it stays 1 until
    /// LoadAssetPackageLength parses that file.
    /// </summary>
    private long m_assetTotalSize = 1L;

    public string m_gameVersion
    {
        get;
        private set;
    }

    public string m_resVersion
    {
        get;
        private set;
    }

    public string m_publishAppVersion
    {
        get;
        private set;
    }

    /// <summary>
    /// Loads the update texts first, because every dialog afterwards takes its text from
    /// GetUpdateTxt.
    /// </summary>
    public void Init(Action<bool> OnEndUpdate)
    {
        GameRoot.PrintConfig();
        
        InitUpdateJson();
        
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.update_ui_window, RessType.RT_LoadingUI, true, 0);

        // On Android with the ESP_idn_RalviLor SDK platform, the update only starts after
        // CGoogleObbSys reports success; on failure a tip window is shown and the callback never
        // runs.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_idn_RalviLor &&
            Application.platform == RuntimePlatform.Android)
        {
            GoogleObbFileDetect(OnEndUpdate);
            return;
        }

        InitUpdate(OnEndUpdate);
    }

    /// <summary>
    /// Registers the five module handlers as components on this object, keeps the screen awake
    /// while downloading, and starts the coroutine that drives the rest of the flow.
    /// </summary>
    void InitUpdate(Action<bool> OnEndUpdate)
    {
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, RessStorgeType.RST_Always);

        m_isUpdating = true;
        m_onEndUpdate = OnEndUpdate;

        m_gameVersion = Version.Instance.GetVersion(VersionType.App);
        m_resVersion = Version.Instance.GetVersion(VersionType.Resource);

        m_updateMgr.Add("Table", gameObject.AddComponent<UpdateConfig>());
        m_updateMgr.Add("AssetsBundle", gameObject.AddComponent<UpdateStreamingAssets>());
        m_updateMgr.Add("DLL", gameObject.AddComponent<UpdateDLL>());
        m_updateMgr.Add("Lua", gameObject.AddComponent<UpdateLua>());
        m_updateMgr.Add("MapFile", gameObject.AddComponent<UpdateMapFile>());
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        StartCoroutine(GetVersionInfoFile());
    }

    private void GoogleObbFileDetect(Action<bool> OnEndUpdate)
    {
        CGoogleObbSys.Instance.Init("",  () => InitUpdate(OnEndUpdate), 
            ()=>ShowNoObbTip()) ;
    }
    
    void ShowNoObbTip()
    {
        HandleErrorWindow.m_contentStr = "[ffffff]Data game anda terverifikasi kurang lengkap, coba uninstal dan download lagi ya~";
        HandleErrorWindow.m_okCallBack = (p1, p2) =>
        {
            RalviLorSDKSys.ralvilorOpenURL(RalviLorSDKSys.URLType.ES_URL_Facebook_Fans);
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)HandleErrorWindow.EnumState.error_need_update);
    }
    
    private void InitUpdateJson()
    {
        string path = UnityEngine.Application.streamingAssetsPath + "/TableData/ResUpdateTxtList.json";
        byte[] data = TortaDorTools.ReadFile(path);
        JsonData json = JsonMapper.ToObject(System.Text.Encoding.UTF8.GetString(data));
        if (json != null)
        {
            m_updateJson = json["list"];
        }
    }

    /// <summary>
    /// Linear search over the loaded list, comparing IDs as strings, so an ID of 7 matches the JSON
    /// value 7 or "7". Literal backslash-n sequences in the text become real newlines. It returns
    /// an empty string when the list is missing or no ID matches.
    /// </summary>
    public static string GetUpdateTxt(int id)
    {
        if (m_updateJson == null)
        {
            return "";
        }
        for (int i = 0; i < m_updateJson.Count; ++i)
        {
            JsonData each = m_updateJson[i];
            if (each["ID"].ToString() == id.ToString())
            {
                return each["text"].ToString().Replace("\\n", "\n");
            }
        }
        return "";
    }
    
    /// <summary>
    /// PlayerPrefs returns 0 for a missing key, so a fresh install always compares below the
    /// current resource version and asks CABLoadSys whether to unpack. Either way m_unpackWin is
    /// set and, when no unpack is needed, m_unpackDone is set at once so GetVersionInfoFile can
    /// continue.
    /// </summary>
    void CheckNeedShowUnpackWin()
    {
        if (PlayerPrefs.GetInt("LocalAssetsBundleVersition") < Version.Instance.GetRessVersion() && CABLoadSys.Instance != null)
        {
            if (CABLoadSys.Instance.CheckNeedUnpack())
            {
                m_needUnpack = true;
                CABLoadSys.Instance.UnpackResources();
                ShowUI();
                m_unpackWin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.update_ui_window) as HandleUpdateWindow;

                StartCoroutine(UnpackWinCoroutine());
                return;
            }
        }
        m_unpackWin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.update_ui_window) as HandleUpdateWindow;
        m_needUnpack = false;
        m_unpackDone = true;
    }

    private bool m_unpackDone;

    private bool m_needUnpack;

    private HandleUpdateWindow m_unpackWin;

    /// <summary>
    /// Polls until the unpack rate is within 0.001 of 1, then stores the resource version in
    /// PlayerPrefs so later launches skip the unpack.
    /// </summary>
    IEnumerator UnpackWinCoroutine()
    {
        while (Mathf.Abs(CABLoadSys.Instance.m_unpackRate - 1.0f) >= 0.001f)
        {
            m_unpackWin.SetProgress(CABLoadSys.Instance.m_unpackRate);
            yield return new WaitForSeconds(Time.deltaTime);
        }
        PlayerPrefs.SetInt("LocalAssetsBundleVersition", Version.Instance.GetRessVersion());

        ShowUI(false);

        m_unpackDone = true;
    }

    /// <summary>
    /// Main coroutine, with steps in this order: bundled asset copy on Android or iOS, unpack, a
    /// waiting dialog, then the config download. Each step waits for the previous one through a
    /// flag polled about once per frame.
    /// </summary>
    IEnumerator GetVersionInfoFile()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Only when client data exists and flags that local asset bundles still need
            // initializing; the flag is cleared only after m_copyABDown is set.
            if (ClientDataSys.Instance.m_data != null && ClientDataSys.Instance.IsNeedInitLocalAB())
            {
                ShowUI();
                CheckNeedMoveUnCompressAB();

                while (!m_copyABDown)
                {
                    yield return new WaitForSeconds(Time.deltaTime);
                }

                ClientDataSys.Instance.SetiInitLoadABState(false);
            }
        }
        yield return new WaitForSeconds(Time.deltaTime);

        CheckNeedShowUnpackWin();
        while (!m_unpackDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        yield return new WaitForSeconds(Time.deltaTime);

        HandleErrorWindow.m_contentStr = GetUpdateTxt(7);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)HandleErrorWindow.EnumState.error_wait);
        while (m_needUnpack && Mathf.Abs(CABLoadSys.Instance.m_unpackRate - 1.0f) >= 0.1f)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        bool isDownloadSuc = false;
        string url = Constants.UPDATE_URL + Constants.UPDATE_CONFIG_FILE;
        // Each attempt waits at most 15 seconds of real time. A timeout or a WWW error counts as a
        // failure, and any success parses the body into m_versionInfo and stops retrying.
        while (m_downloadRetryTimes < m_downloadRetryMaxCount)
        {
            WWW www = new WWW(url);
            float beginTime = Time.realtimeSinceStartup;
            bool timeOut = false;
            while (!www.isDone && !timeOut)
            {
                timeOut = (Time.realtimeSinceStartup - beginTime) >= 15.0f;
                yield return new WaitForEndOfFrame();
            }

            if (www.error == null && !timeOut)
            {
                isDownloadSuc = true;
                m_versionInfo = JsonMapper.ToObject<XGameUpdateData.UpdateStruct>(www.text);
                www.Dispose();
                break;
            }
            m_downloadRetryTimes++;
        }

        // Without a config, on an over-sea small platform with no network, the player gets a retry
        // dialog that resets the counter and restarts this whole coroutine; all other failures
        // skip the update and finish.
        if (isDownloadSuc)
        {
            CheckIsNeedUpdateGame();
        }
        else if(Version.Instance.IsOverSeaSmallPlatform() && Application.internetReachability == NetworkReachability.NotReachable)
        {
            HandleErrorWindow.m_contentStr = GetUpdateTxt(12);
            HandleErrorWindow.m_okCallBack = (p1, p2) => {
                m_downloadRetryTimes = 0;
                StartCoroutine(GetVersionInfoFile());
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)HandleErrorWindow.EnumState.error_null);
        }
        else
        {
            EndResUpdate();
        }
    }

    /// <summary>
    /// Decides between an app store update and resource patching using m_versionInfo, then ends the
    /// flow, opens a dialog, or moves on to CheckIsNeedUpdateRes.
    /// </summary>
    void CheckIsNeedUpdateGame()
    {
        // Picks the server-published app version. An entry for this publish platform wins and
        // stops the search, while an appNameIndex of -1 acts as a fallback that later -1 entries
        // overwrite.
        for (int i = 0; i < m_versionInfo.svr_info.Count; ++i)
        {
            var svrInfo = m_versionInfo.svr_info[i];
            if (svrInfo.appNameIndex == (int) Version.Instance.GetPublishSDKPlatform())
            {
                m_publishAppVersion = svrInfo.version;
                break;
            }
            else if (svrInfo.appNameIndex == -1)
            {
                m_publishAppVersion = svrInfo.version;
            }
        }

        CDebug.LogError(Version.GetVersion(m_publishAppVersion)+"   "+Version.GetVersion(Version.Instance.GetVersion(VersionType.PackageVersion)));
        // If the published version is older than the installed package, this build is ahead of the
        // server: updating continues only in prepublish mode, otherwise the flow ends here.
        if (Version.GetVersion(m_publishAppVersion) < Version.GetVersion(Version.Instance.GetVersion(VersionType.PackageVersion)))
        {
            if (Version.Instance.CheckCanUpdateWhenPrepublish())
            {
                Version.Instance.SetIsPrePublish(true);
            }
            else
            {
                EndResUpdate();
                return;
            }
        }

        bool resUpdateEnd = true;
        bool appUpdateEnd = true;
        bool gameUpdate = false;
        bool ignoreGameUpdate = false;
        string updateStoreURL = "";
        string updateDesc = "";
        bool beginAppUpdate = false;
        // Only the first package entry for this platform is used. If package.version is newer than
        // the installed package the update is forced; if only m_maxVersion is newer, the player
        // may skip it. For example, with installed 1.2, version 1.1 and max 1.3, the update is
        // optional.
        for (int i = 0; i < m_versionInfo.package_url.Count; ++i)
        {
            var package = m_versionInfo.package_url[i];
            if (package.platform == (int) Version.Instance.GetPublishSDKPlatform())
            {
                if (Version.GetVersion(package.version) > Version.GetVersion(Version.Instance.GetVersion(VersionType.PackageVersion)))
                {
                    beginAppUpdate = true;
                    ignoreGameUpdate = false;
                }
                else if (Version.GetVersion(package.m_maxVersion) > Version.GetVersion(Version.Instance.GetVersion(VersionType.PackageVersion)))
                {
                    beginAppUpdate = true;
                    ignoreGameUpdate = true;
                }
                if (!beginAppUpdate)
                {
                    break;
                }
                resUpdateEnd = false;
                appUpdateEnd = false;
                gameUpdate = true;
                updateDesc = package.m_updateDesc;
                // For platform 10044 a download URL is built from the channel name only under the
                // ESP_IPAY SDK; otherwise the app update is dropped, although resUpdateEnd and
                // appUpdateEnd have already been cleared.
                if (package.platform == 10044)
                {
                    if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IPAY)
                    {
                        updateStoreURL = package.update_url + Version.Instance.GetLantaVexChannel() + ".apk";
                    }
                    else
                    {
                        beginAppUpdate = false;
                        gameUpdate = false;
                        break;
                    }
                }
                else
                {
                    updateStoreURL = package.update_url;
                }
                break;
            }
        }

        ResourceSys.InitCry();
        CDLoginData data = CNetSys.GetLocalLoginData();
        m_platformUpdateInfoLs.Clear();

        // Collects app update entries for the running game version. An entry applies when its test
        // server ID is 0 or equals the local login zid, and when its app index matches this app or
        // is 0.
        for (int i = 0; i < m_versionInfo.update_package_info.Count; ++i)
        {
            var updateInfo = m_versionInfo.update_package_info[i];
            if (updateInfo.version.Equals(m_gameVersion))
            {
                resUpdateEnd = false;
                for (int j = 0; j < updateInfo.app_update_info.Count; ++j)
                {
                    var appInfo = updateInfo.app_update_info[j];
                    if (appInfo.m_testSvrID == 0 || data != null && appInfo.m_testSvrID == data.zid)
                    {
                        string appNameStr = appInfo.appNameIndex.ToString();
                        string curAppNameStr = Version.Instance.GetAppNameIndex();
                        // Besides an exact enum match, an index of three or more digits matches
                        // when its text contains the current index, so appNameIndex 1203 matches a
                        // current index of "12".
                        if (appInfo.appNameIndex == (int)Version.Instance.GetAppNameEnum() || (appNameStr.Length > 2 && curAppNameStr.Length > 1 && appNameStr.Contains(Version.Instance.GetAppNameIndex())))
                        {
                            appUpdateEnd = false;
                            AddPlatformUpdateInfo(appInfo);
                        }
                        if (appInfo.appNameIndex == 0)
                        {
                            appUpdateEnd = false;
                            AddPlatformUpdateInfo(appInfo);
                        }
                    }
                }
            }
        }
        // A pending app update shows its dialog. Resource patching starts only when both a
        // matching game version and a matching app entry were found. If either is missing, the
        // flow ends at once.
        if (gameUpdate)
        {
            HandleIgnoreGameUpdate(ignoreGameUpdate, updateStoreURL, updateDesc);
        }
        else if(!resUpdateEnd && !appUpdateEnd)
        {
            CheckIsNeedUpdateRes();
        }
        if (resUpdateEnd)
        {
            EndResUpdate();
        }
        else if(appUpdateEnd)
        {
            EndResUpdate();
        }
    }

    /// <summary>
    /// Keeps one entry per version; an entry for a specific app replaces a generic index-0 entry of
    /// the same version, but never the reverse.
    /// </summary>
    private void AddPlatformUpdateInfo(XGameUpdateData.AppUpdateInfo platInfo)
    {
        var exist = m_platformUpdateInfoLs.Find(findValue => findValue.version == platInfo.version);
        if (exist == null)
        {
            m_platformUpdateInfoLs.Add(platInfo);
            return;
        }
        if (platInfo.appNameIndex != 0 && exist.appNameIndex == 0)
        {
            m_platformUpdateInfoLs.Remove(exist);
            m_platformUpdateInfoLs.Add(platInfo);
        }
    }

    /// <summary>
    /// An entry whose ipack flag is set is used only when client data is missing or an update pack
    /// download is required.
    /// </summary>
    private void CheckIsNeedUpdateRes()
    {
        ReadLocalMD5();
        for (int j = 0; j < m_platformUpdateInfoLs.Count; ++j)
        {
            var platInfo = m_platformUpdateInfoLs[j];
            if (platInfo == null || !platInfo.ipack || ClientDataSys.Instance.m_data == null || ClientDataSys.Instance.IsNeedDownLoadUpdatePack())
            {
                for (int i = 0; i < platInfo.UpdateInfo.Count; ++i)
                {
                    var updateInfo = platInfo.UpdateInfo[i];
                    if (m_updateMgr.ContainsKey(updateInfo.name))
                    {
                        AddUpdateInfo(new CUpdateManager(m_updateMgr[updateInfo.name], updateInfo, platInfo.version, platInfo.appNameIndex), updateInfo.name == "DLL");
                    }

                    if (!platInfo.ignore)
                    {
                        m_ignoreRessUpdate = false;
                    }
                }
            }
        }

        // Sorted ascending by version so patches are applied oldest first; the comparer subtracts
        // the values that Version.GetVersion returns.
        m_updateMgrLs.Sort((x, y) => Version.GetVersion(x.m_version) - Version.GetVersion(y.m_version));

        CheckMD5();
        CheckUpdate();
    }

    /// <summary>
    /// Entries with an empty name are dropped. Entries flagged mutex (the DLL module) keep only the
    /// highest version per name, so an older or equal duplicate is discarded. All other modules
    /// simply append, duplicates included.
    /// </summary>
    private void AddUpdateInfo(CUpdateManager updateMgr, bool mutex)
    {
        if (string.IsNullOrEmpty(updateMgr.m_updateInfo.name))
        {
            return;
        }

        if (mutex)
        {
            CUpdateManager exist = m_updateMgrLs.Find(findValue => findValue.m_updateInfo.name == updateMgr.m_updateInfo.name);
            if (exist == null)
            {
                m_updateMgrLs.Add(updateMgr);
                return;
            }
            else if (Version.GetVersion(exist.m_version) < Version.GetVersion(updateMgr.m_version))
            {
                m_updateMgrLs.Remove(exist);
                m_updateMgrLs.Add(updateMgr);
                return;
            }
        }
        else
        {
            m_updateMgrLs.Add(updateMgr);
        }
    }

    /// <summary>
    /// With no store URL, choosing update falls back to resource patching instead of opening a
    /// page.
    /// </summary>
    void OpenGameUpdateURL(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
        else
        {
            CheckIsNeedUpdateRes();
        }
    }

    /// <summary>
    /// An empty queue after MD5 filtering means nothing to patch, so the flow ends without a
    /// prompt.
    /// </summary>
    void CheckUpdate()
    {
        if (m_updateMgrLs.Count <= 0)
        {
            EndResUpdate();
            return;
        }
        HandleIgnoreResUpdate();
    }

    /// <summary>
    /// When the update can be ignored, the dialog offers a choice and declining goes on to resource
    /// patching. Otherwise only the update button is wired, and it opens the store URL. Text 6 or 5
    /// is used when the server sends no description.
    /// </summary>
    void HandleIgnoreGameUpdate(bool ignore, string url, string updateDesc)
    {
        if (ignore)
        {
            if (string.IsNullOrEmpty(updateDesc))
            {
                HandleErrorWindow.m_contentStr = GetUpdateTxt(6);
            }
            else
            {
                HandleErrorWindow.m_contentStr = updateDesc;
            }
            HandleErrorWindow.m_okCallBack = (p1, p2) => {
                OpenGameUpdateURL(url);
            };
            HandleErrorWindow.m_noCallBack = (p1, p2) => {
                CheckIsNeedUpdateRes();
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)HandleErrorWindow.EnumState.error_need_update_choose);
        }
        else
        {
            if (string.IsNullOrEmpty(updateDesc))
            {
                HandleErrorWindow.m_contentStr = GetUpdateTxt(5);
            }
            else
            {
                HandleErrorWindow.m_contentStr = updateDesc;
            }
            HandleErrorWindow.m_okCallBack = (p1, p2) => {
                OpenGameUpdateURL(url);
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)HandleErrorWindow.EnumState.error_need_update);
        }
    }

    /// <summary>
    /// Sums the queued sizes and finds the highest queued version for the prompt text. For example,
    /// 5242880 bytes shows "5.00MB", and anything under 0.01 MB shows "0.01MB".
    /// </summary>
    void HandleIgnoreResUpdate()
    {
        int totalSize = 0;
        string maxVersion = "";
        for (int i = 0; i < m_updateMgrLs.Count; ++i)
        {
            totalSize += m_updateMgrLs[i].m_updateInfo.size;
            if (string.IsNullOrEmpty(maxVersion) || 
                Version.GetVersion(m_updateMgrLs[i].m_version) > Version.GetVersion(maxVersion))
            {
                maxVersion = m_updateMgrLs[i].m_version;
            }
        }
        
        float mbSize = totalSize * 1.0f / 1024 / 1024;
        if (mbSize < 0.01f)
        {
            mbSize = 0.01f;
        }
        string sizeStr = mbSize.ToString("0.00") + "MB";
        // When every used update entry was ignorable, the player may decline and the flow ends;
        // otherwise the prompt only offers to start.
        if (m_ignoreRessUpdate)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(GetUpdateTxt(3), new string[] { maxVersion, sizeStr });
            HandleErrorWindow.m_okCallBack = (p1, p2) => {
                BeginResUpdate();
            };
            HandleErrorWindow.m_noCallBack = (p1, p2) => {
                EndResUpdate();
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)HandleErrorWindow.EnumState.error_res_update_choose);
        }
        else
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(GetUpdateTxt(2), new string[] { maxVersion, sizeStr });
            HandleErrorWindow.m_okCallBack = (p1, p2) => {
                BeginResUpdate();
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)HandleErrorWindow.EnumState.error_res_update);
        }
    }

    void BeginResUpdate()
    {
        ShowUI();

        BeginResModuleUpdate();
    }

    /// <summary>
    /// Saves m_resVersion, which holds the last module version that succeeded, or the stored value
    /// after a failure. The published app version falls back to the installed package version. It
    /// then destroys the module components and calls the end callback with the restart flag.
    /// </summary>
    void EndResUpdate()
    {
        HandleErrorWindow.m_contentStr = GetUpdateTxt(8);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)HandleErrorWindow.EnumState.error_wait);

        Version.Instance.SetVersion(VersionType.Resource, m_resVersion);
        //写上更新后的大版本号
        if (string.IsNullOrEmpty(m_publishAppVersion))
        {
            m_publishAppVersion = Version.Instance.GetVersion(VersionType.PackageVersion);
        }
        Version.Instance.SetVersion(VersionType.PublishedAppVersion, m_publishAppVersion);

        foreach (var up in m_updateMgr)
        {
            Destroy(up.Value);
        }
        m_isUpdating = false;
        ShowUI(false);

        m_onEndUpdate(m_needRestart);
    }

    /// <summary>
    /// Runs the module at m_currentUpdateIndex and, once the index passes the end, finishes the
    /// flow. The URL takes the form base + gameVersion/gameEnum/version/, for example base +
    /// "1.0/3/1.0.7/". The base is the CDN when one is configured and GameRoot.UsePre is off.
    /// </summary>
    void BeginResModuleUpdate()
    {
        if (m_currentUpdateIndex < m_updateMgrLs.Count)
        {
            var updateManager = m_updateMgrLs[m_currentUpdateIndex];
            string versionUrl = "";

            if (!GameRoot.UsePre)
            {
                versionUrl = string.IsNullOrEmpty(Constants.CDN_UPDATE_URL) ? Constants.UPDATE_URL : Constants.CDN_UPDATE_URL;
            }
            else
            {
                versionUrl = Constants.UPDATE_URL;
            }

            string url = versionUrl + m_gameVersion + "/" + updateManager.m_gameEnum + "/" + updateManager.m_version + "/";
            updateManager.m_updateBase.Init(m_currentUpdateIndex + 1, m_updateMgrLs.Count, updateManager.m_version, url);
            updateManager.m_updateBase.BeginUpdate(updateManager.m_updateInfo, EndResModuleUpdate);
        }
        else
        {
            EndResUpdate();
        }
    }

    /// <summary>
    /// Callback from UpdateBase.BeginUpdate, with updateResult treated as bit flags checked in
    /// priority order: Failed, then Restart, then Success or exactly Nothing. A failure restores
    /// the stored resource version and ends the flow on OK, skipping the remaining modules.
    /// </summary>
    void EndResModuleUpdate(int type, int updateResult, string version, string md5)
    {
        if ((updateResult & (int)UpdateResultCode.Failed) != 0)
        {
            m_resVersion = Version.Instance.GetVersion(VersionType.Resource);
            if ((updateResult & (int)UpdateResultCode.NotEnoughSpace) != 0)
            {
                HandleErrorWindow.m_contentStr = GetUpdateTxt(10);
            }
            else
            {
                HandleErrorWindow.m_contentStr = GetUpdateTxt(9);
            }
            HandleErrorWindow.m_okCallBack = (p1, p2) => {
                EndResUpdate();
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)HandleErrorWindow.EnumState.error_res_update);
        }
        else if ((updateResult & (int)UpdateResultCode.Restart) != 0)
        {
            m_currentUpdateIndex += 1;
            // Records the MD5 under "version-TypeName". CheckMD5 finds it later only when the
            // UpdateType name equals the module's name in the config.
            SetLocalMD5(version + "-" + ((UpdateType)type).ToString(), md5);
            m_needRestart = true;
            m_resVersion = version;
            BeginResModuleUpdate();
        }
        else if ((updateResult & (int)UpdateResultCode.Success) != 0 || updateResult == (int)UpdateResultCode.Nothing)
        {
            m_currentUpdateIndex += 1;
            SetLocalMD5(version + "-" + ((UpdateType)type).ToString(), md5);
            m_resVersion = version;
            BeginResModuleUpdate();
        }
    }

    void ShowUI(bool show = true)
    {
        HandleUpdateWindow.Instance.ShowUI(show);
    }

    /// <summary>
    /// Loads the module MD5 records from ress.cf in the update save path; a missing file gives an
    /// empty record so every candidate counts as new.
    /// </summary>
    private void ReadLocalMD5()
    {
        string filePath = TortaDorTools.GetUpdateFileSavePath() + "/ress.cf";
        if (File.Exists(filePath))
        {
            using (Stream fileStream = File.OpenRead(filePath))
            {
                byte[] data = new byte[fileStream.Length];
                fileStream.Read(data, 0, data.Length);
                fileStream.Close();
                
                m_localMD5Json = JsonMapper.ToObject(System.Text.Encoding.UTF8.GetString(data));
            }
        }
        else
        {
            m_localMD5Json = new JsonData();
        }
    }

    /// <summary>
    /// Keeps a patch only if its version is above Constants.RESS_VERSION, or equal to it when an
    /// update pack download is required. It also must have no matching MD5 in ress.cf. With
    /// RESS_VERSION 1.0.5, 1.0.4 is dropped, and 1.0.6 "Lua" is dropped only if "1.0.6-Lua" already
    /// holds the same MD5.
    /// </summary>
    private void CheckMD5()
    {
        List<CUpdateManager> needUpdate = new List<CUpdateManager>();
        for (int i = 0; i < m_updateMgrLs.Count; ++i)
        {
            string key = m_updateMgrLs[i].m_version + "-" + m_updateMgrLs[i].m_updateInfo.name;
            string value = m_updateMgrLs[i].m_updateInfo.md5;
            if (Version.GetVersion(m_updateMgrLs[i].m_version) >= Version.GetVersion(Constants.RESS_VERSION)
                && (Version.GetVersion(m_updateMgrLs[i].m_version) != Version.GetVersion(Constants.RESS_VERSION)
                    || ClientDataSys.Instance.IsNeedDownLoadUpdatePack()))
            {
                if (m_localMD5Json == null || !TortaDorTools.JsonDataContainsKey(m_localMD5Json, key) || m_localMD5Json[key].ToString() != value)
                {
                    needUpdate.Add(m_updateMgrLs[i]);
                }
            }
        }
        m_updateMgrLs.Clear();
        m_updateMgrLs = needUpdate;
    }

    /// <summary>
    /// Rewrites the whole ress.cf after each module, so finished modules are skipped if the update
    /// is interrupted and run again.
    /// </summary>
    private void SetLocalMD5(string name, string md5)
    {
        m_localMD5Json[name] = md5;

        SaveLocalMD5File();
    }
    /// <summary>
    /// Write errors are swallowed, so a failed save only means the module may be downloaded again
    /// next time.
    /// </summary>
    private void SaveLocalMD5File()
    {
        try
        {
            StreamWriter sw = new StreamWriter(TortaDorTools.GetUpdateFileSavePath() + "/ress.cf");
            string str = JsonMapper.ToJson(m_localMD5Json);
            sw.Write(str);
            sw.Close();
        }
        catch (Exception)
        {
        }
    }
    
    /// <summary>
    /// Streams three files out of the package: the bundle map, the size file and the zipped bundle.
    /// The zip callback reads m_assetTotalSize, which is still 1 if the size callback has not run
    /// yet.
    /// </summary>
    void CheckNeedMoveUnCompressAB()
    {
        var callback = new ReadFileCB(LoadABMapEnd);
        CABLoadSys.Instance.StartStreamFile(GetPathForPlatform(Application.platform,AssetPathType.InitiallyAssetsBundlePath) + "abDataStruct.abMap", callback);
        
        var clengthcallback = new ReadFileCB(LoadAssetPackageLength);
        CABLoadSys.Instance.StartStreamFile(GetPathForPlatform(Application.platform,AssetPathType.InitiallyAssetsBundlePath) + "asset_length.txt", clengthcallback);

        var assetcallback = new ReadFileCB(LoadLocalAssetPackageEnd);
        CABLoadSys.Instance.StartStreamFile(GetPathForPlatform(Application.platform,AssetPathType.InitiallyAssetsBundlePath) + "localAB.assetbundle.zip", assetcallback);
    }

    /// <summary>
    /// Replaces any previous bundle with the zip bytes, then decompresses on a CUnCompressThread
    /// while a coroutine reports progress.
    /// </summary>
    void LoadLocalAssetPackageEnd(byte[] abByte)
    {
        string tarPath = GetPathForPlatform(Application.platform, AssetPathType.TargetAssetsBundlPath);
        try
        {
            if(File.Exists(tarPath + "localAB.assetbundle"))
            { File.Delete(tarPath + "localAB.assetbundle"); }

            File.WriteAllBytes(tarPath + "localAB.assetbundle.zip", abByte);
        }
        catch { }

        CUnzipFile unzipFile = new CUnzipFile(tarPath + "localAB.assetbundle.zip", tarPath + "localAB.assetbundle", m_assetTotalSize);
        m_unCompressThread = new CUnCompressThread(unzipFile);
        m_unCompressThread.Run();
        if(m_unCompressThread != null && m_unCompressThread.m_unzipFile != null)
            StartCoroutine(LZ4UnCompressFile());
    }

    /// <summary>
    /// Polls the unzip state about once per frame, feeding progress to the update window, then
    /// closes the thread, deletes the zip and sets m_copyABDown to release GetVersionInfoFile.
    /// </summary>
    IEnumerator LZ4UnCompressFile()
    {
        HandleUpdateWindow window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.update_ui_window) as HandleUpdateWindow;
        window.SetTitle(GetUpdateTxt(1), true);
        string targetPath = GetPathForPlatform(Application.platform, AssetPathType.TargetAssetsBundlPath);
        while (m_unCompressThread.m_unzipFile.m_unzipState == CUnzipFile.UnzipState.Unzipping)
        {
            window.SetProgress(m_unCompressThread.GetUnCompressLength());
            yield return new WaitForSeconds(Time.deltaTime);
        }
        window.SetProgress(m_unCompressThread.GetUnCompressLength());
        yield return new WaitForSeconds(Time.deltaTime);

        m_unCompressThread.Close();

        try
        {
            File.Delete(targetPath + "localAB.assetbundle.zip");
        }
        catch { }
        
        m_copyABDown = true;
    }

    void LoadABMapEnd(byte[] abByte)
    {
        string tarPath = GetPathForPlatform(Application.platform,AssetPathType.TargetAssetsBundlPath);
        if (!System.IO.Directory.Exists(tarPath))
        {
            System.IO.Directory.CreateDirectory(tarPath);
        }        
        try
        {
            if(File.Exists(tarPath + "abDataStruce.abMap"))
            { File.Delete(tarPath + "abDataStruce.abMap"); }
            File.WriteAllBytes(tarPath + "abDataStruct.abMap", abByte);
        }
        catch { }
    }

    /// <summary>
    /// Writes the size file to disk and parses its first line as a 64-bit integer; an empty or
    /// non-numeric first line throws here.
    /// </summary>
    void LoadAssetPackageLength(byte[] abByte)
    {
        string tarPath = GetPathForPlatform(Application.platform,AssetPathType.TargetAssetsBundlPath);
        try
        {
            if(File.Exists(tarPath + "asset_length.txt"))
            { File.Delete(tarPath + "asset_length.txt"); }
            File.WriteAllBytes(tarPath + "asset_length.txt", abByte);
        }
        catch { }

        string[] str = System.IO.File.ReadAllLines(tarPath + "asset_length.txt");        
        m_assetTotalSize = System.Int64.Parse(str[0]);  
    }

    /// <summary>
    /// Source paths point into the build, using a jar:file URL inside the Android package, and
    /// targets point to persistentDataPath. The Windows editor swaps the two, and any other
    /// platform gets null.
    /// </summary>
    public string GetPathForPlatform(RuntimePlatform platformType, AssetPathType pathType)
    {
        string platformPath = null;
        switch (platformType)
        {
            case RuntimePlatform.Android:
                {
                    if (pathType == AssetPathType.InitiallyAssetsBundlePath)
                    {
                        platformPath = "jar:file://" + Application.dataPath + "!/assets/AssetsBundle/";
                    }
                    else if (pathType == AssetPathType.TargetAssetsBundlPath)
                    {
                        platformPath = Application.persistentDataPath + "/AssetsBundle/";
                    }
                    break;
                }

            case RuntimePlatform.IPhonePlayer:
                {
                    if (pathType == AssetPathType.InitiallyAssetsBundlePath)
                    {
                        platformPath = Application.streamingAssetsPath + "/AssetsBundle/";
                    }
                    else if (pathType == AssetPathType.TargetAssetsBundlPath)
                    {
                        platformPath = Application.persistentDataPath + "/AssetsBundle/";
                    }
                    break;
                }

            case RuntimePlatform.WindowsEditor:
                {
                    if (pathType == AssetPathType.InitiallyAssetsBundlePath)
                    {
                        platformPath = Application.persistentDataPath + "/AssetsBundle/";
                    }
                    else if (pathType == AssetPathType.TargetAssetsBundlPath)
                    {
                        platformPath = Application.streamingAssetsPath + "/AssetsBundle/";
                    }
                    break;
                }
        }
        return platformPath;
    }                     
}
