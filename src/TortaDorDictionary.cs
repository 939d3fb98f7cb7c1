/*
 * Entries live in a Dictionary for lookup and in a parallel key list for order, and every add and
 * remove updates both, so Count, index access and enumeration all follow the list. The optional
 * callbacks hear of each entry added or removed. Replacing a value through the indexer counts as a
 * removal of the old value followed by an addition of the new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A dictionary that keeps its entries in the order they were added, so they can also be walked by
/// index (GetKey, GetValue) and sorted by value.
/// </summary>
public class TortaDorDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
{
    private Dictionary<TKey, TValue> m_dic = new Dictionary<TKey, TValue>();
    private List<TKey> m_keys = new List<TKey>();
    // Told of each entry added and removed (either may be null).
    private Action<TKey, TValue> m_onAdd;
    private Action<TKey, TValue> m_onRemove;

    public TortaDorDictionary()
    {
    }

    public TortaDorDictionary(Action<TKey, TValue> onAdd, Action<TKey, TValue> onRemove)
    {
        m_onAdd = onAdd;
        m_onRemove = onRemove;
    }

    public int Count
    {
        get { return m_keys.Count; }
    }

    public TValue this[TKey key]
    {
        get { return m_dic[key]; }
        // Replacing a value keeps the key's place in the order, and the dictionary already holds
        // the new value when onRemove runs. For example, setting "a" from 1 to 2 calls
        // onRemove("a", 1) and then onAdd("a", 2).
        set
        {
            TValue old;
            if (m_dic.TryGetValue(key, out old))
            {
                m_dic[key] = value;
                if (m_onRemove != null)
                {
                    m_onRemove(key, old);
                }
            }
            else
            {
                m_keys.Add(key);
                m_dic[key] = value;
            }
            if (m_onAdd != null)
            {
                m_onAdd(key, value);
            }
        }
    }

    /// <summary>
    /// Keys in order.
    /// </summary>
    public List<TKey> Keys
    {
        // A copy, so a caller can change the returned list without disturbing the order.
        get { return new List<TKey>(m_keys); }
    }

    /// <summary>
    /// Values in the order of their keys.
    /// </summary>
    public List<TValue> Values
    {
        get
        {
            List<TValue> values = new List<TValue>(m_keys.Count);
            for (int i = 0; i < m_keys.Count; ++i)
            {
                values.Add(m_dic[m_keys[i]]);
            }
            return values;
        }
    }

    public void Add(TKey key, TValue value)
    {
        // Dictionary.Add throws on a duplicate key before the key list is touched, so the two stay
        // in step.
        m_dic.Add(key, value);
        m_keys.Add(key);
        if (m_onAdd != null)
        {
            m_onAdd(key, value);
        }
    }

    public bool ContainsKey(TKey key)
    {
        return m_dic.ContainsKey(key);
    }

    public bool TryGetValue(TKey key, out TValue value)
    {
        return m_dic.TryGetValue(key, out value);
    }

    public bool Remove(TKey key)
    {
        TValue old;
        if (m_dic.TryGetValue(key, out old))
        {
            m_dic.Remove(key);
            // List.Remove searches the keys one by one, so a removal costs time in proportion to
            // Count.
            m_keys.Remove(key);
            if (m_onRemove != null)
            {
                m_onRemove(key, old);
            }
            return true;
        }
        return false;
    }

    public void RemoveAt(int index)
    {
        // An index outside 0 to Count-1 makes the list throw.
        Remove(m_keys[index]);
    }

    public void Clear()
    {
        // With a remove callback, each entry goes through Remove so that every one is reported.
        // The keys are copied first because Remove changes m_keys.
        if (m_onRemove != null)
        {
            TKey[] keys = m_keys.ToArray();
            for (int i = 0; i < keys.Length; ++i)
            {
                Remove(keys[i]);
            }
            return;
        }
        m_dic.Clear();
        m_keys.Clear();
    }

    public TKey GetKey(int index)
    {
        return m_keys[index];
    }

    public TValue GetValue(int index)
    {
        return m_dic[m_keys[index]];
    }

    /// <summary>
    /// Reorders the entries by their values.
    /// </summary>
    public void SortByValue(Comparison<TValue> comparison)
    {
        // Only the key order changes. List.Sort is not stable, so entries with equal values may
        // swap places.
        m_keys.Sort(delegate(TKey a, TKey b) { return comparison(m_dic[a], m_dic[b]); });
    }

    public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
    {
        for (int i = 0; i < m_keys.Count; ++i)
        {
            yield return new KeyValuePair<TKey, TValue>(m_keys[i], m_dic[m_keys[i]]);
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
