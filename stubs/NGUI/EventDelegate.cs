// Stand-in of the NGUI library: EventDelegate, a callback kept in the lists of widgets (onChange, onFinished, ...),
// either a C# delegate or a method name on a MonoBehaviour; Execute runs a list in order and drops one-shot entries.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A C# callback or the name of a parameterless method on a MonoBehaviour, kept in widget lists;
/// the static helpers replace, add, remove and run whole lists, and Equals decides which entries
/// count as the same.
/// </summary>
public class EventDelegate
{
    public delegate void Callback();

    MonoBehaviour mTarget;
    string mMethodName;
    Callback mCachedCallback;

    public bool oneShot = false;

    public EventDelegate() { }

    public EventDelegate(Callback call) { Set(call); }

    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public MonoBehaviour target { get { return mTarget; } }
    public string methodName { get { return mMethodName; } }

    public bool isValid
    {
        get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
    }

    public void Set(Callback call)
    {
        mCachedCallback = call;
        mTarget = null;
        mMethodName = null;
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        mCachedCallback = null;
        mTarget = target;
        mMethodName = methodName;
    }

    // Calls the delegate; a method name is looked up on the target's class (public or not, no parameters).
    public bool Execute()
    {
        if (mCachedCallback != null)
        {
            mCachedCallback();
            return true;
        }
        if (mTarget != null && !string.IsNullOrEmpty(mMethodName))
        {
            // Only a method that takes no parameters is found here, unlike NGUI, whose
            // EventDelegate can also call methods with parameters, filling them from the
            // delegate's stored parameters.
            for (System.Type t = mTarget.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo mi = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, System.Type.EmptyTypes, null);
                if (mi != null)
                {
                    mi.Invoke(mTarget, null);
                    return true;
                }
            }
        }
        return false;
    }

    public void Clear()
    {
        mCachedCallback = null;
        mTarget = null;
        mMethodName = null;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        if (obj is Callback)
        {
            Callback cb = (Callback)obj;
            return cb.Equals(mCachedCallback);
        }
        EventDelegate del = obj as EventDelegate;
        if (del == null) return false;
        if (ReferenceEquals(del, this)) return true;
        if (mCachedCallback != null || del.mCachedCallback != null)
            return mCachedCallback != null && mCachedCallback.Equals(del.mCachedCallback);
        return mTarget == del.mTarget && mMethodName == del.mMethodName;
    }

    public override int GetHashCode() { return 0; }

    // Runs every valid delegate of the list in order; one-shot delegates are removed after they ran.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null) return false;
        foreach (EventDelegate del in list)
        {
            if (del != null && del.isValid) return true;
        }
        return false;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
        {
            if (d != null && d.Equals(callback)) return d;
        }
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null) return;
        foreach (EventDelegate d in list)
        {
            if (d != null && d.Equals(ev)) return;
        }
        // This stub puts ev itself into the list and overwrites its oneShot flag; NGUI's Add puts
        // a new copy in the list and leaves ev unchanged.
        ev.oneShot = oneShot;
        list.Add(ev);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] != null && list[i].Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] != null && list[i].Equals(ev))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
