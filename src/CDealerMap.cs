using System.Collections.Generic;

/// <summary>
/// Handlers of network messages by key (a command name or a request sequence number). Each key
/// holds a list of distinct handlers, in the order they were added.
/// </summary>
public class CDealerMap<TKey, TDealer> where TDealer : CDealerCB
{
    public Dictionary<TKey, List<TDealer>> m_dealerMap = new Dictionary<TKey, List<TDealer>>();

    public void AddHandle(TKey key, TDealer dealer)
    {
        List<TDealer> list;
        if (!m_dealerMap.TryGetValue(key, out list))
        {
            list = new List<TDealer>();
            m_dealerMap.Add(key, list);
        }
        // A handler already there (the same method of the same object: RealTimePVPSys registers the PvP
        // pushes on every connect) is not added again, so it runs once a message.
        if (list.Exists(d => d.cb.Equals(dealer.cb)))
        {
            return;
        }
        list.Add(dealer);
    }

    /// <summary>The handlers of the key, or null when it has none.</summary>
    public List<TDealer> GetDealer(TKey key)
    {
        List<TDealer> list;
        if (m_dealerMap.TryGetValue(key, out list) && list.Count > 0)
        {
            return list;
        }
        return null;
    }

    public void RemoveHandleById(TKey key)
    {
        m_dealerMap.Remove(key);
    }

    /// <summary>
    /// Removes every handler whose callback belongs to target; keys left without handlers go too.
    /// </summary>
    public void RemoveHandleByTarget(object target)
    {
        List<TKey> emptyKeys = new List<TKey>();
        foreach (KeyValuePair<TKey, List<TDealer>> kvp in m_dealerMap)
        {
            kvp.Value.RemoveAll(dealer => dealer.EqualsTarget(target));
            if (kvp.Value.Count == 0)
            {
                emptyKeys.Add(kvp.Key);
            }
        }
        for (int i = 0; i < emptyKeys.Count; i++)
        {
            m_dealerMap.Remove(emptyKeys[i]);
        }
    }

    public void RemoveAllHandler()
    {
        m_dealerMap.Clear();
    }
}
