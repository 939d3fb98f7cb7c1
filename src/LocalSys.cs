using UnityEngine;

/// <summary>
/// 本地化: the language and market of this build, worked out from its SDK platform (Version), and
/// the checks the game makes on them (review builds, Vietnam, Taiwan...). GameRoot adds no such
/// system, so it is made on first use.
/// </summary>
public class LocalSys
{
    private static LocalSys ms_instance = null;

    public static LocalSys Instance
    {
        get
        {
            if (ms_instance == null)
            {
                ms_instance = new LocalSys();
                ms_instance.m_language = GetPlatformLanguage();
            }
            return ms_instance;
        }
    }

    private EnumLocalLanguage m_language = EnumLocalLanguage.zn;

    public EnumLocalLanguage Language
    {
        get { return m_language; }
        set { m_language = value; }
    }

    // Platform names by market: ESP_VTC_* and ESP_vn_* Vietnam, ESP_idn_* Indonesia, ESP_tl_*
    // Thailand, ESP_p1767* and ESP_MIRALIO_* Taiwan, ESP_Korean_* Korea; the rest China.
    private static string GetPlatformName()
    {
        return Version.Instance.GetCurrentSdkPlatform().ToString();
    }

    private static EnumLocalLanguage GetPlatformLanguage()
    {
        string name = GetPlatformName();
        if (name.StartsWith("ESP_VTC") || name.StartsWith("ESP_vn_"))
        {
            return EnumLocalLanguage.vn;
        }
        if (name.StartsWith("ESP_idn_"))
        {
            return EnumLocalLanguage.idn;
        }
        if (name.StartsWith("ESP_tl_"))
        {
            return EnumLocalLanguage.tl;
        }
        if (name.StartsWith("ESP_p1767") || name.StartsWith("ESP_MIRALIO"))
        {
            return EnumLocalLanguage.tw;
        }
        if (name.StartsWith("ESP_Korean"))
        {
            return EnumLocalLanguage.kr;
        }
        return EnumLocalLanguage.zn;
    }

    public bool IsVn
    {
        get { return m_language == EnumLocalLanguage.vn; }
    }

    /// <summary>
    /// Published by VTC (Vietnam).
    /// </summary>
    public bool IsVTC
    {
        get { return GetPlatformName().StartsWith("ESP_VTC"); }
    }

    /// <summary>
    /// Published by MIRALIO (Taiwan).
    /// </summary>
    public bool IsMIRALIO
    {
        get { return GetPlatformName().StartsWith("ESP_MIRALIO"); }
    }

    /// <summary>
    /// Whether this is a review (pre-publish) build.
    /// </summary>
    public bool CheckIsPrePublish()
    {
        return Version.Instance.CheckIsPrePublish();
    }

    public bool CheckIsTWPrePublish()
    {
        return CheckIsPrePublish() && m_language == EnumLocalLanguage.tw;
    }

    /// <summary>
    /// A review build of an overseas market on iOS (the small iOS package).
    /// </summary>
    public bool IsOverSeaSmallIOSPrePublish()
    {
        return CheckIsPrePublish() && Constants.M_IS_IOS_PRE && m_language != EnumLocalLanguage.zn
            && Application.platform == RuntimePlatform.IPhonePlayer;
    }

    /// <summary>
    /// Whether the supreme card (至尊卡) is not sold: it is not in review builds.
    /// </summary>
    public bool IsDisableZZCard()
    {
        return CheckIsPrePublish();
    }
}
