/*
 * Plain data holder with version strings, an announcement, a platform number, an app name, two
 * dictionaries and questionnaire state; the constructor gives every field an empty or default
 * value, so none starts null.
 */
using UnityEngine;
using System.Collections.Generic;

public class VersionData
{
    public List<string> versions;
    public string announce;
    public int platform;
    public EnumAppName m_appName;
    public Dictionary<string, int> act_pop_versions;
    public Dictionary<string, string> m_packageInfo;

    public int m_questionnaireBeginTime;
    public bool m_questionnaireClicked;

    public VersionData()
    {
        this.versions = new List<string>();
        this.announce = "";
        this.platform = 0;
        this.m_appName = EnumAppName.xiyou;
        act_pop_versions = new Dictionary<string, int>();
        m_packageInfo = new Dictionary<string, string>();
        m_questionnaireBeginTime = 0;
        m_questionnaireClicked = false;
    }
}
