using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// 资源加载系统: loads lists of assets a few a frame (so a scene's assets come in without a
/// stall), reads files and web texts and hands them to callbacks on the game thread, and unpacks
/// the shipped resources.
/// </summary>
public class CABLoadSys : ISystem
{
    public static CABLoadSys Instance = null;

    // Assets loaded per frame by StartLoadAync.
    public const int LOAD_PER_FRAME = 4;

    // Progress of UnpackResources, 0 to 1 (1 when there is nothing to unpack).
    public float m_unpackRate = 1.0f;

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
    }

    /// <summary>
    /// Loads the assets, then calls cb.
    /// </summary>
    public void StartLoadAync(List<CABItemLoad> items, LoadDsyncCB cb = null)
    {
        StartCoroutine(LoadItems(items, cb));
    }

    /// <summary>
    /// Loads one asset, then calls cb.
    /// </summary>
    public void StartLoadAync(string ressName, RessType ressType, LoadDsyncCB cb = null)
    {
        List<CABItemLoad> items = new List<CABItemLoad>();
        items.Add(new CABItemLoad(new RessKey(ressType, ressName), RessStorgeType.RST_Never));
        StartLoadAync(items, cb);
    }

    private IEnumerator LoadItems(List<CABItemLoad> items, LoadDsyncCB cb)
    {
        if (items != null)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                CABItemLoad item = items[i];
                if (item != null && item.m_ressKey != null && !string.IsNullOrEmpty(item.m_ressKey.m_ressName))
                {
                    ResourceMgr.InitAsset(item.m_ressKey.m_type, item.m_ressKey.m_ressName, item.m_ressStore);
                    item.m_isLoaded = true;
                }
                if ((i + 1) % LOAD_PER_FRAME == 0)
                {
                    yield return null;
                }
            }
        }
        if (cb != null)
        {
            cb();
        }
    }

    /// <summary>
    /// Reads a file and hands its bytes (null when missing) to cb on the next frame.
    /// </summary>
    public void StartStreamFile(string path, ReadFileCB cb)
    {
        StartCoroutine(ReadStreamFile(path, cb));
    }

    private IEnumerator ReadStreamFile(string path, ReadFileCB cb)
    {
        byte[] data = TortaDorTools.ReadFileStream(path);
        yield return null;
        if (cb != null)
        {
            cb(data);
        }
    }

    /// <summary>
    /// Gets the text at url (a web address or file:// path) and hands it to cb; "-1" when it could
    /// not be got.
    /// </summary>
    public void StartWWW(string url, ReadWWW cb)
    {
        if (string.IsNullOrEmpty(url))
        {
            if (cb != null)
            {
                cb("-1");
            }
            return;
        }
        StartWWW(new WWW(url), cb);
    }

    /// <summary>
    /// Waits for the request and hands its text to cb; "-1" when it failed.
    /// </summary>
    public void StartWWW(WWW www, ReadWWW cb)
    {
        StartCoroutine(GetWWW(www, cb));
    }

    private IEnumerator GetWWW(WWW www, ReadWWW cb)
    {
        yield return www;
        string result = string.IsNullOrEmpty(www.error) ? www.text : "-1";
        if (string.IsNullOrEmpty(www.error) == false)
        {
            CDebug.LogError("StartWWW: " + www.error);
        }
        if (cb != null)
        {
            cb(result);
        }
    }

    /// <summary>
    /// Hands the MD5 (hex) of the file at path to cb ("" when it is not there).
    /// </summary>
    public void GetTargetFileMD5(string path, ReadWWW cb)
    {
        StartStreamFile(path, delegate(byte[] data)
        {
            string md5 = "";
            if (data != null)
            {
                using (MD5 hash = MD5.Create())
                {
                    StringBuilder sb = new StringBuilder();
                    byte[] bytes = hash.ComputeHash(data);
                    for (int i = 0; i < bytes.Length; ++i)
                    {
                        sb.Append(bytes[i].ToString("x2"));
                    }
                    md5 = sb.ToString();
                }
            }
            if (cb != null)
            {
                cb(md5);
            }
        });
    }

    /// <summary>
    /// Whether shipped resources must be unpacked into the update folder: the shipped package is
    /// there and not yet unpacked.
    /// </summary>
    public bool CheckNeedUnpack()
    {
        return File.Exists(GetShippedPackagePath()) && !File.Exists(GetUnpackedMarkPath());
    }

    /// <summary>
    /// Unpacks the shipped resource package into the update folder; m_unpackRate follows it.
    /// </summary>
    public void UnpackResources()
    {
        m_unpackRate = 0f;
        StartCoroutine(Unpack());
    }

    private IEnumerator Unpack()
    {
        string package = GetShippedPackagePath();
        string dest = TortaDorTools.GetUpdateFileSavePath();
        bool done = false;
        System.Threading.ThreadPool.QueueUserWorkItem(delegate(object state)
        {
            try
            {
                using (ICSharpCode.SharpZipLib.Zip.ZipFile zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(package))
                {
                    long count = zip.Count;
                    long i = 0;
                    foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in zip)
                    {
                        ++i;
                        if (entry.IsFile)
                        {
                            string path = Path.Combine(dest, entry.Name);
                            Directory.CreateDirectory(Path.GetDirectoryName(path));
                            using (Stream input = zip.GetInputStream(entry))
                            using (FileStream output = File.Create(path))
                            {
                                input.CopyTo(output);
                            }
                        }
                        m_unpackRate = Math.Min(0.99f, (float)i / Math.Max(1, count));
                    }
                }
                File.WriteAllText(GetUnpackedMarkPath(), Version.Instance.GetRessVersion().ToString());
            }
            catch (Exception e)
            {
                CDebug.LogError("UnpackResources: " + e.Message);
            }
            done = true;
        });
        while (!done)
        {
            yield return null;
        }
        m_unpackRate = 1.0f;
    }

    private static string GetShippedPackagePath()
    {
        return Application.streamingAssetsPath + "/resources.zip";
    }

    private static string GetUnpackedMarkPath()
    {
        return TortaDorTools.GetUpdateFileSavePath() + "/resources.unpacked";
    }
}
