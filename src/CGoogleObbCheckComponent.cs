/*
 * Waits each frame until the main expansion (OBB) file path resolves to a non-empty string, then
 * runs a callback once. Create builds a persistent host object, and Update polls
 * GooglePlayDownloader until the file is found.
 */
using System;
using UnityEngine;

public class CGoogleObbCheckComponent : MonoBehaviour {

    bool m_hasCallOKCallBack = false;

    public System.Action m_ObbOKCallBack;

    public static CGoogleObbCheckComponent Create(System.Action obbOKCallBack)
    {
        GameObject go = new GameObject();
        go.name = "GoogleObb";

        CGoogleObbCheckComponent checkOBB = go.AddComponent<CGoogleObbCheckComponent>();
        checkOBB.m_ObbOKCallBack = obbOKCallBack;

        // The host object survives scene loads, so polling continues across level changes until
        // the file appears.
        GameObject.DontDestroyOnLoad(go);

        return checkOBB;
    }

    // Update is called once per frame
    void Update () {
        if (m_hasCallOKCallBack == false && !string.IsNullOrEmpty(GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.GetExpansionFilePath())))
        {
            // The flag is set before the callback runs, so the callback fires at most once. The
            // host is destroyed only when a callback was set.
            m_hasCallOKCallBack = true;
            if(m_ObbOKCallBack!=null)
            {
                m_ObbOKCallBack();
                GameObject.Destroy(gameObject);
            }
        }
	}
}
