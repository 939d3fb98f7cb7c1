/*
 * Static pool shared across the whole program that keeps reusable objects in one stack per runtime
 * type. PopObject hands back a pooled object or a new one, and PushObject returns an object to its
 * type's stack. Objects come back exactly as they were pushed; the pool never resets their state.
 */
using System;
using System.Collections.Generic;

public class ObjectPool
{
    private static Dictionary<Type, Stack<object>> m_objStack = new Dictionary<Type, Stack<object>>();
    private const int maxCapacity = 100;

    /// <summary>
    /// Looks up typeof(T) while PushObject uses GetType(), so a pushed subclass instance only comes
    /// back from PopObject of that exact subclass.
    /// </summary>
    public static T PopObject<T>() where T : new()
    {
        Type type = typeof(T);
        if (m_objStack.ContainsKey(type))
        {
            Stack<object> st = m_objStack[type];
            if (st.Count > 0)
            {
                return (T)st.Pop();
            }
        }
        return new T();
    }

    public static void PushObject(object p_obj)
    {
        if (p_obj == null) return;
        Type type = p_obj.GetType();
        if (!m_objStack.ContainsKey(type))
        {
            Stack<object> st = new Stack<object>();
            m_objStack.Add(type, st);
        }
        // Once a type's stack holds more than maxCapacity objects, further pushes are dropped.
        if (m_objStack[type].Count <= maxCapacity)
        {
            m_objStack[type].Push(p_obj);
        }
    }

    public static void Clear()
    {
        // Empties every type's stack; later pops create new objects.
        m_objStack.Clear();
    }
}
