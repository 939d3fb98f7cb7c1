/*
 * Wraps List<T> so that Add, Remove, RemoveAt and Clear report each item they add or take out to
 * the callbacks given at construction.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A list that tells its owner of each item added or removed (either call back may be null).
/// </summary>
public class TortaDorList<T> : List<T>
{
    private Action<T> m_onAdd;
    private Action<T> m_onRemove;

    public TortaDorList()
    {
    }

    public TortaDorList(Action<T> onAdd, Action<T> onRemove)
    {
        m_onAdd = onAdd;
        m_onRemove = onRemove;
    }

    /// <summary>
    /// These methods hide List&lt;T&gt;'s members instead of overriding them. Calls through a
    /// List&lt;T&gt; reference, and members such as AddRange or Insert, raise no callback.
    /// </summary>
    public new void Add(T item)
    {
        base.Add(item);
        if (m_onAdd != null)
        {
            m_onAdd(item);
        }
    }

    public new bool Remove(T item)
    {
        bool removed = base.Remove(item);
        if (removed && m_onRemove != null)
        {
            m_onRemove(item);
        }
        return removed;
    }

    public new void RemoveAt(int index)
    {
        // The item is read first, so a bad index throws before anything changes.
        T item = this[index];
        base.RemoveAt(index);
        if (m_onRemove != null)
        {
            m_onRemove(item);
        }
    }

    public new void Clear()
    {
        if (m_onRemove != null)
        {
            // Copied first, so each item is reported after the list is already empty.
            T[] items = ToArray();
            base.Clear();
            for (int i = 0; i < items.Length; ++i)
            {
                m_onRemove(items[i]);
            }
            return;
        }
        base.Clear();
    }
}
