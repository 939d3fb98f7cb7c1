using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// 版本: what this build is (its SDK platform, app name, channel, package and resource versions,
/// review build or not) and the small records kept with it (activity pictures seen, questionnaire).
/// The build writes them as VersionData (JSON) to "version.txt" in the streaming assets; the copy
/// in the persistent data folder, saved on every change, is read instead once it exists.
/// </summary>
public class Version
{
    public const string VERSION_FILE = "version.txt";

    private static Version ms_instance = null;

    public static Version Instance
    {
        get
        {
            if (ms_instance == null)
            {
                ms_instance = new Version();
                ms_instance.Load();
            }
            return ms_instance;
        }
    }

    private VersionData m_data = new VersionData();

    // A review build: its package is newer than the one published (set by UpdateSys).
    public bool m_isPrePublish = false;

    // The notice version the server last pushed, and whether customer service has answered.
    private int m_netActivityVersion = 0;
    private bool m_customServiceResponed = false;

    //============================== file ==============================

    private static string PersistentPath
    {
        get { return Application.persistentDataPath + "/" + VERSION_FILE; }
    }

    private void Load()
    {
        string path = PersistentPath;
        if (!File.Exists(path))
        {
            path = Application.streamingAssetsPath + "/" + VERSION_FILE;
        }
        if (!File.Exists(path))
        {
            return;
        }
        try
        {
            VersionData data = JsonMapper.ToObject<VersionData>(File.ReadAllText(path));
            if (data != null)
            {
                m_data = data;
                if (m_data.versions == null) m_data.versions = new List<string>();
                if (m_data.act_pop_versions == null) m_data.act_pop_versions = new Dictionary<string, int>();
                if (m_data.m_packageInfo == null) m_data.m_packageInfo = new Dictionary<string, string>();
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Version: bad " + path + ": " + e.Message);
        }
    }

    private void Save()
    {
        try
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(PersistentPath, JsonMapper.ToJson(m_data));
        }
        catch (Exception e)
        {
            Debug.LogError("Version: cannot save: " + e.Message);
        }
    }

    private string GetPackageInfo(string key)
    {
        string value;
        if (m_data.m_packageInfo != null && m_data.m_packageInfo.TryGetValue(key, out value))
        {
            return value;
        }
        return null;
    }

    //============================== versions ==============================

    /// <summary>
    /// "a.b.c" as a number that orders like the version: 1.6.0 gives 1006000. A missing part is 0.
    /// </summary>
    public static int GetVersion(string version)
    {
        if (string.IsNullOrEmpty(version))
        {
            return 0;
        }
        string[] parts = version.Split('.');
        int value = 0;
        for (int i = 0; i < 3; ++i)
        {
            int part = 0;
            if (i < parts.Length)
            {
                int.TryParse(parts[i].Trim(), out part);
            }
            value = value * 1000 + part;
        }
        return value;
    }

    /// <summary>
    /// A version of the build: the one set (written by the build or by an update), else the one in
    /// Constants.
    /// </summary>
    public string GetVersion(VersionType type)
    {
        int index = (int)type;
        if (m_data.versions != null && index < m_data.versions.Count && !string.IsNullOrEmpty(m_data.versions[index]))
        {
            return m_data.versions[index];
        }
        switch (type)
        {
            case VersionType.PackageVersion:
            case VersionType.App:
                return Constants.APP_VERSION;
            case VersionType.Resource:
                return Constants.RESS_VERSION;
        }
        return "";
    }

    public void SetVersion(VersionType type, string version)
    {
        int index = (int)type;
        while (m_data.versions.Count <= index)
        {
            m_data.versions.Add("");
        }
        m_data.versions[index] = version;
        Save();
    }

    public int GetRessVersion()
    {
        return GetVersion(GetVersion(VersionType.Resource));
    }

    public int GetPackageVersionInt()
    {
        return GetVersion(GetVersion(VersionType.PackageVersion));
    }

    /// <summary>
    /// Whether the installed package is older than version (by default, than the app version the
    /// game's code now is).
    /// </summary>
    public bool CheckIsLowPackage(string version = null)
    {
        if (version == null)
        {
            version = Constants.APP_VERSION;
        }
        return GetPackageVersionInt() < GetVersion(version);
    }

    //============================== platform ==============================

    /// <summary>
    /// The SDK platform the build was made for (ESP_Debug when it names none, or when
    /// Constants.FORCE_DEBUG_PLATFORM is set).
    /// </summary>
    public ENUM_SDK_PLATFORM GetCurrentSdkPlatform()
    {
        if (Constants.FORCE_DEBUG_PLATFORM)
        {
            return ENUM_SDK_PLATFORM.ESP_Debug;
        }
        return GetPublishSDKPlatform();
    }

    /// <summary>
    /// The SDK platform the build was published for.
    /// </summary>
    public ENUM_SDK_PLATFORM GetPublishSDKPlatform()
    {
        if (m_data.platform == 0 || !Enum.IsDefined(typeof(ENUM_SDK_PLATFORM), m_data.platform))
        {
            return ENUM_SDK_PLATFORM.ESP_Debug;
        }
        return (ENUM_SDK_PLATFORM)m_data.platform;
    }

    private string PlatformName
    {
        get { return GetCurrentSdkPlatform().ToString(); }
    }

    public bool IsVNPlatform()
    {
        return PlatformName.StartsWith("ESP_vn_") || PlatformName.StartsWith("ESP_VTC");
    }

    public bool IsTLPlatform()
    {
        return PlatformName.StartsWith("ESP_tl_");
    }

    public bool IsIDNPlatform()
    {
        return PlatformName.StartsWith("ESP_idn_");
    }

    public bool IsTWPlatform()
    {
        return PlatformName.StartsWith("ESP_p1767") || PlatformName.StartsWith("ESP_MIRALIO");
    }

    private bool IsKoreanPlatform()
    {
        return PlatformName.StartsWith("ESP_Korean");
    }

    /// <summary>
    /// Vietnam, Thailand or Indonesia.
    /// </summary>
    public bool IsSoutheastAsia()
    {
        return IsVNPlatform() || IsTLPlatform() || IsIDNPlatform();
    }

    /// <summary>
    /// A build for a market outside China.
    /// </summary>
    public bool IsOverSeaSmallPlatform()
    {
        return IsSoutheastAsia() || IsTWPlatform() || IsKoreanPlatform();
    }

    /// <summary>
    /// Whether a level is written before its number ("Lv 10") rather than after it: in the
    /// markets whose languages do so.
    /// </summary>
    public bool IsLvNumberFormat()
    {
        return IsSoutheastAsia() || IsKoreanPlatform();
    }

    /// <summary>
    /// The Java class of the platform SDK's bridge (Android).
    /// </summary>
    public string getMSDKPlatformName()
    {
        string name = GetPackageInfo("sdk_class");
        return string.IsNullOrEmpty(name) ? "com.unity3d.player.UnityPlayer" : name;
    }

    /// <summary>
    /// The publishing channel of the build (0 when it has none).
    /// </summary>
    public int GetLantaVexChannel()
    {
        int channel;
        return int.TryParse(GetPackageInfo("channel"), out channel) ? channel : 0;
    }

    /// <summary>
    /// The TianTuo channel of the build; the platform itself when it names none.
    /// </summary>
    public int GetTianTuoChannel()
    {
        int channel;
        return int.TryParse(GetPackageInfo("channel"), out channel) ? channel : (int)GetCurrentSdkPlatform();
    }

    public EnumAppName GetAppNameEnum()
    {
        return m_data.m_appName;
    }

    public string GetAppName()
    {
        return m_data.m_appName.ToString();
    }

    public string GetAppNameIndex()
    {
        return ((int)m_data.m_appName).ToString();
    }

    //============================== review build ==============================

    public bool CheckIsPrePublish()
    {
        return m_isPrePublish;
    }

    public void SetIsPrePublish(bool isPrePublish)
    {
        m_isPrePublish = isPrePublish;
    }

    /// <summary>
    /// Whether a review build still takes resource updates (when the build says so).
    /// </summary>
    public bool CheckCanUpdateWhenPrepublish()
    {
        return GetPackageInfo("prepublish_update") == "true";
    }

    //============================== notices ==============================

    /// <summary>
    /// The notice address, once the tables have set Constants.RELEASE_NOTICE_URL.
    /// </summary>
    public void SetNoticeURL()
    {
        Constants.NOTICE_URL = Constants.RELEASE_NOTICE_URL;
    }

    public void SetNetActivityVersion(int version)
    {
        m_netActivityVersion = version;
    }

    public void SetNetActivityVersion(tortador.SCNoticeInfo info)
    {
        if (info == null)
        {
            return;
        }
        SetNetActivityVersion(info.version);
        SetCustomServiceResponed(info.customer_nt);
    }

    /// <summary>
    /// Whether customer service has answered and the player has not read it yet.
    /// </summary>
    public void SetCustomServiceResponed(bool responed)
    {
        m_customServiceResponed = responed;
        if (EventSys.Instance != null)
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshCustomService, responed);
        }
    }

    //============================== activity pictures ==============================

    /// <summary>
    /// Whether activity picture id must be downloaded: the version kept for it is not version.
    /// </summary>
    public bool CheckActivityPopVersion(int id, int version)
    {
        int kept;
        if (m_data.act_pop_versions.TryGetValue(id.ToString(), out kept))
        {
            return kept != version;
        }
        return true;
    }

    public void SetActivityPopVersion(int id, int version)
    {
        m_data.act_pop_versions[id.ToString()] = version;
    }

    public void StoreActivityPopVersion()
    {
        Save();
    }

    //============================== questionnaire ==============================

    public int GetQuestionnaireBegineTime()
    {
        return m_data.m_questionnaireBeginTime;
    }

    /// <summary>
    /// Notes that the questionnaire starts now (server time).
    /// </summary>
    public void SetQuestionnaireBegineTime()
    {
        m_data.m_questionnaireBeginTime = TimerSys.Instance != null ? TimerSys.Instance.GetCurrentDateTime()
            : (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        Save();
    }

    public bool GetQuestionnaireClicked()
    {
        return m_data.m_questionnaireClicked;
    }

    public void SetQuestionnaireClicked(bool clicked)
    {
        m_data.m_questionnaireClicked = clicked;
        Save();
    }
}
