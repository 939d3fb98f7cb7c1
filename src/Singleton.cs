using UnityEngine;

/// <summary>
/// Singleton&lt;T&gt;.Instance: the one T of the game. For a component (a game system GameRoot added)
/// it is the one under GameRoot, or null before there is one; any other T is made on first use.
/// </summary>
public static class Singleton<T> where T : class, new()
{
    private static T ms_instance = null;

    public static T Instance
    {
        get
        {
            if (typeof(Component).IsAssignableFrom(typeof(T)))
            {
                if (GameRoot.Instance == null)
                {
                    return null;
                }
                return GameRoot.Instance.GetComponentInChildren(typeof(T), true) as T;
            }
            if (ms_instance == null)
            {
                ms_instance = new T();
            }
            return ms_instance;
        }
    }
}
