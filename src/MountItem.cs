/*
 * Holds one mount's state, built either from a ResMount config alone, with totalTime set to 0, or
 * from a Mount record whose id is used to fetch the config.
 */
using UnityEngine;
using zenrelin;
using tortador;
public class MountItem
{
    public int mountId;
    public int totalTime;
    public long limitTime;
    public int activeTime;
    public bool islove;
    public ResMount m_mountCfg;

    public MountItem(ResMount mountCfg)
    {
        mountId = mountCfg.ID;
        totalTime = 0;
        m_mountCfg = mountCfg;
    }

    public MountItem(Mount mount)
    {
        mountId = mount.mount_id;
        totalTime = mount.timeown;
        limitTime = mount.timeout;
        activeTime = mount.active_timeown;
        // The as cast leaves m_mountCfg null when the fetched entry is not a ResMount.
        m_mountCfg = ResourceSys.Instance.GetEntry<ResMountList>(mountId) as ResMount;
    }
}
