/*
 * Shows one of three variants of the "cangjingge" scene object, "low", "mid" or "high", according
 * to a CangJingGeState. Init first runs the base Init, which registers OnChangeCangjinggeQuality
 * for UI_Msg_ChangeCangjinggeState. It then caches the three children and applies the state held
 * for the current country map by calling that same handler directly. The first display and every
 * later state event therefore go through one path.
 */
using UnityEngine;
using zenrelin;

public class SceneCangJingGeAction : SceneObjectActionBase
{
    private GameObject m_broken = null;
    private GameObject m_normal = null;
    private GameObject m_grand = null;

    public override void Init()
    {
        base.Init();

        GameObject json = GameObject.Find("cangjingge");

        // Without the scene object the method stops before caching children or applying a state,
        // but the event handler has already been registered by base.Init.
        if (null == json)
        {
            return;
        }

        m_broken = json.transform.FindChild("low").gameObject;
        m_normal = json.transform.FindChild("mid").gameObject;
        m_grand = json.transform.FindChild("high").gameObject;

        CangJingGeState state = CCountrySys.Instance.GetCountryCangjinggeState(CCountryBorderPVPSys.Instance.CountryMapID);

        // Passing the state as p1 reuses the event handler for the first display; the handler
        // reads neither the event ID nor p2.
        OnChangeCangjinggeQuality(EEventType.UI_Msg_ChangeCangjinggeState, state, null);

    }

    protected override void SetEventHandler()
    {
        base.SetEventHandler();
        EventSys.Instance.AddHander(EEventType.UI_Msg_ChangeCangjinggeState, OnChangeCangjinggeQuality);
    }

    public override string GetTaskAdditionalStr()
    {
        return base.GetTaskAdditionalStr();
    }

    
    private void OnChangeCangjinggeQuality(EEventType eventId, object p1, object p2)
    {
        // p1 must be a boxed CangJingGeState; unboxing a null p1 throws a NullReferenceException.
        CangJingGeState state = (CangJingGeState)p1;

        switch (state)
        {
            case CangJingGeState.CS_BROKEN:
                {
                    TortaDorTools.SetActive(m_broken, true);
                    TortaDorTools.SetActive(m_normal, false);
                    TortaDorTools.SetActive(m_grand, false);
                }
                break;

            // CS_NON is handled like CS_NORMAL, so a map whose state is CS_NON still shows "mid".
            case CangJingGeState.CS_NON:
            case CangJingGeState.CS_NORMAL:
                {
                    TortaDorTools.SetActive(m_broken, false);
                    TortaDorTools.SetActive(m_normal, true);
                    TortaDorTools.SetActive(m_grand, false);
                }
                break;

            case CangJingGeState.CS_GRAND:
                {
                    TortaDorTools.SetActive(m_broken, false);
                    TortaDorTools.SetActive(m_normal, false);
                    TortaDorTools.SetActive(m_grand, true);
                }
                break;

            // Any other value leaves the current visibility of all three children unchanged.
            default:
                return;
        }

      
    }
}
