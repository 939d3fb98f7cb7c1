using UnityEngine;

/// <summary>
/// Trigger volume that raises a portal event once for each time the player enters it.
/// </summary>
public class CountryPortal : MonoBehaviour
{
    private int m_portalID;
    private bool _m_can_trigger = false;

    public bool CanTrigger
    {
        get { return _m_can_trigger; }
        set { _m_can_trigger = value; }
    }

    /// <summary>
    /// Sets the map's transfer point id the portal raises and arms it (GameStateTool.InitCountryPortal).
    /// </summary>
    public void Init(int portalID)
    {
        m_portalID = portalID;
        CanTrigger = true;
    }

    private bool is_trigger = true;

    /// <summary>
    /// Nothing fires until CanTrigger is set to true (Init sets it).
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!this.CanTrigger)
        {
            return;
        }

        if (other.GetComponent<CPlayer>() != null && is_trigger)
        {
            EventSys.Instance.AddEventNow(EEventType.Country_Portal_Trigger, m_portalID, null);
            // Blocks repeat events until the player leaves the volume; leaving re-arms it even
            // while CanTrigger is false.
            is_trigger = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<CPlayer>() != null)
        {
            is_trigger = true;
        }
    }
}
