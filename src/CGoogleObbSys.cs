using System;
using UnityEngine;

/// <summary>
/// Checks that the Google Play expansion file (OBB) of the Android build is in place before the
/// update starts. Other platforms need none. On Android the OBB counts as present when the game's
/// data path is inside it, as it is when the store installed it.
/// </summary>
public class CGoogleObbSys
{
    private static CGoogleObbSys s_instance;

    public static CGoogleObbSys Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new CGoogleObbSys();
            }
            return s_instance;
        }
    }

    public string m_publicKey = "";

    /// <param name="publicKey">The store's licence key, kept for a later download.</param>
    /// <param name="onReady">Called when the expansion file is in place (or none is needed).</param>
    /// <param name="onMissing">Called when it is missing.</param>
    public void Init(string publicKey, Action onReady, Action onMissing)
    {
        m_publicKey = publicKey ?? "";
        bool ready = Application.platform != RuntimePlatform.Android
            || (Application.dataPath != null && Application.dataPath.Contains(".obb"));
        if (ready)
        {
            if (onReady != null)
            {
                onReady();
            }
        }
        else if (onMissing != null)
        {
            onMissing();
        }
    }
}
