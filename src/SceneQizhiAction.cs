/*
 * Shows the flag variant of the "guoqi" scene object that matches the country of the current map.
 * Init caches the children named "monster_jin", "monster_chi" and "monster_qing". It then reads
 * CCountryBorderPVPSys.Instance.CountryMapID once, shows the matching child and hides the other
 * two; for any other ID the whole object is hidden. SetEventHandler is not overridden, so no event
 * changes the choice until Init runs again.
 */
using UnityEngine;
using zenrelin;

public class SceneQizhiAction : SceneObjectActionBase
{
    private GameObject m_jin = null;
    private GameObject m_chi = null;
    private GameObject m_qing = null;
    public override void Init()
    {
        base.Init();

        // If the object is absent, nothing is cached or shown.
        GameObject json = GameObject.Find("guoqi");
        
        if (null == json)
        {
            return;
        }

        {
            Transform child;
            // Children are matched by exact name; a missing child stays null, and showing or
            // hiding it is passed on to TortaDorTools.SetActive.
            for (int i = 0, length = json.transform.childCount; i < length; i++)
            {
                // Only direct children are scanned; if two children share a name, the later one in
                // child order is kept.
                child = json.transform.GetChild(i);

                if (child != null)
                {
                    if (child.name == "monster_jin")
                    {
                        m_jin = child.gameObject;
                    }
                    else if (child.name == "monster_chi")
                    {
                        m_chi = child.gameObject;
                    }
                    else if (child.name == "monster_qing")
                    {
                        m_qing = child.gameObject;
                    }
                }
            }
        }

        int currentCountryID = CCountryBorderPVPSys.Instance.CountryMapID;

        // For example, a CountryMapID equal to (int)MAPTYPE.Chi shows m_chi and hides m_jin and
        // m_qing.
        switch (currentCountryID)
        {
            case (int)MAPTYPE.Jin:
                {
                    TortaDorTools.SetActive(m_jin, true);
                    TortaDorTools.SetActive(m_chi, false);
                    TortaDorTools.SetActive(m_qing, false);
                }
                break;

            case (int)MAPTYPE.Chi:
                {
                    TortaDorTools.SetActive(m_jin, false);
                    TortaDorTools.SetActive(m_chi, true);
                    TortaDorTools.SetActive(m_qing, false);
                }
                break;

            case (int)MAPTYPE.Qing:
                {
                    TortaDorTools.SetActive(m_jin, false);
                    TortaDorTools.SetActive(m_chi, false);
                    TortaDorTools.SetActive(m_qing, true);
                }
                break;

            default:
                {
                    // Deactivating the parent hides all of its children at once, so no per-child
                    // call is needed here.
                    TortaDorTools.SetActive(json, false);
                }
                break;
        }
    }
}
