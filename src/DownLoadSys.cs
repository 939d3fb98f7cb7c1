using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LitJson;
using UnityEngine;

/// <summary>
/// 资源包下载系统: a small build ships without part of its assets; this system downloads that
/// assets package, unpacks it into the update folder and marks it ready (ClientDataSys), and the
/// game checks it before the places that need those assets.
///
/// The package is listed in Constants.DOWNLOAD_CONFIG_FILE (download_config.json) that the small
/// build ships in its streaming assets (or an update put in the update folder):
/// {"list":[{"name":"a.zip","md5":"...","size":123}, ...]}; each file is downloaded from
/// Constants.DOWNLOAD_URL + name (its address is the game's setting ResClientImportValueList ID 28,
/// Constants.InitValue) and is a zip unpacked into the update folder. A build without the list ships
/// all its assets.
/// </summary>
public class DownLoadSys : ISystem
{
    public static DownLoadSys Instance = null;

    public const string DOWNLOAD_FOLDER = "AssetsPackage";

    private class PackageFile
    {
        public string m_name;
        public string m_url;
        public string m_md5;
        public long m_length;
    }

    public AssetsPackageState m_curPackageState = AssetsPackageState.None;
    public bool m_isDownLoadSuc = false;
    public bool m_isDecompressSuc = false;
    // Whether the reward for downloading has been taken.
    public bool IsGetReward = false;

    private List<PackageFile> m_packageFiles = null;
    private List<CDownLoadFile> m_downLoadFiles = null;
    private CDownLoadThread m_downLoadThread = null;
    private List<CUnzipFile> m_unzipFiles = new List<CUnzipFile>();
    private volatile bool m_unzipDone = false;
    private volatile bool m_unzipFailed = false;
    private volatile bool m_checkDone = false;
    private volatile bool m_checkPassed = false;

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
        m_packageFiles = ReadPackageList();
        if (CheckIsAssetsReady())
        {
            m_curPackageState = AssetsPackageState.AssetsReady;
            m_isDownLoadSuc = true;
            m_isDecompressSuc = true;
        }
        else
        {
            m_curPackageState = AssetsPackageState.ReadFileEnd;
        }
    }

    public override void Release()
    {
        base.Release();
        if (m_downLoadThread != null)
        {
            m_downLoadThread.Close();
            m_downLoadThread = null;
        }
    }

    private static List<PackageFile> ReadPackageList()
    {
        byte[] data = TortaDorTools.ReadFileStream(TortaDorTools.GetUpdateFileSavePath() + "/" + Constants.DOWNLOAD_CONFIG_FILE);
        if (data == null)
        {
            data = TortaDorTools.ReadFile(Application.streamingAssetsPath + "/" + Constants.DOWNLOAD_CONFIG_FILE);
        }
        if (data == null)
        {
            return null;
        }

        List<PackageFile> files = new List<PackageFile>();
        try
        {
            JsonData list = JsonMapper.ToObject(System.Text.Encoding.UTF8.GetString(data))["list"];
            for (int i = 0; i < list.Count; ++i)
            {
                JsonData item = list[i];
                PackageFile file = new PackageFile();
                file.m_name = item["name"].ToString();
                file.m_url = Constants.DOWNLOAD_URL + file.m_name;
                file.m_md5 = TortaDorTools.JsonDataContainsKey(item, "md5") ? item["md5"].ToString() : "";
                if (TortaDorTools.JsonDataContainsKey(item, "size"))
                {
                    long.TryParse(item["size"].ToString(), out file.m_length);
                }
                files.Add(file);
            }
        }
        catch (Exception e)
        {
            CDebug.LogError("DownLoadSys: bad " + Constants.DOWNLOAD_CONFIG_FILE + ": " + e.Message);
            return null;
        }
        return files;
    }

    private string GetSavePath(PackageFile file)
    {
        return TortaDorTools.GetUpdateFileSavePath() + "/" + DOWNLOAD_FOLDER + "/" + file.m_name;
    }

    /// <summary>
    /// Whether this build has an assets package to download.
    /// </summary>
    public bool CheckIsPrepareResourceFile()
    {
        return m_packageFiles != null && m_packageFiles.Count > 0;
    }

    /// <summary>
    /// Whether all the game's assets are there: a full build, or the package is downloaded and
    /// unpacked.
    /// </summary>
    public bool CheckIsAssetsReady()
    {
        if (!CheckIsPrepareResourceFile())
        {
            return true;
        }
        return ClientDataSys.Instance != null && ClientDataSys.Instance.IsAssetsPackageReady();
    }

    /// <summary>
    /// Whether a card can be used before the package is there: the cards the player owns already
    /// came with the shipped assets.
    /// </summary>
    public bool CheckCanClickCard(int cardID)
    {
        return CheckIsAssetsReady() || CCardSys.Instance.GetEnableCardByID(cardID) != null;
    }

    public bool CheckCanGetDownloadAward()
    {
        return CheckIsPrepareResourceFile() && CheckIsAssetsReady() && !IsGetReward;
    }

    /// <summary>
    /// Opens the window that offers the download.
    /// </summary>
    public void ShowSelectDownloadWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.download_ui_window, true);
    }

    /// <summary>
    /// Part of the package downloaded, 0 to 1.
    /// </summary>
    public float DownLoadProgress
    {
        get
        {
            if (m_isDownLoadSuc)
            {
                return 1f;
            }
            if (m_downLoadFiles == null || m_packageFiles == null)
            {
                return 0f;
            }
            long total = 0;
            long done = 0;
            for (int i = 0; i < m_downLoadFiles.Count; ++i)
            {
                total += Math.Max(1, m_packageFiles[i].m_length);
                done += Math.Min(m_downLoadFiles[i].m_hasDownLoadBytes, Math.Max(1, m_packageFiles[i].m_length));
            }
            return total <= 0 ? 0f : (float)done / total;
        }
    }

    /// <summary>
    /// Part of the package unpacked, 0 to 1.
    /// </summary>
    public float DecompressProgress
    {
        get
        {
            if (m_isDecompressSuc)
            {
                return 1f;
            }
            if (m_unzipFiles.Count == 0)
            {
                return 0f;
            }
            float rate = 0f;
            for (int i = 0; i < m_unzipFiles.Count; ++i)
            {
                rate += m_unzipFiles[i].m_rate;
            }
            return rate / m_unzipFiles.Count;
        }
    }

    /// <summary>
    /// Starts or goes on with the download; false when there is nothing to download or no
    /// connection.
    /// </summary>
    public bool ResumeDownLoad()
    {
        if (!CheckIsPrepareResourceFile() || m_isDownLoadSuc)
        {
            return false;
        }
        if (!CNetSys.Instance.CheckConnected())
        {
            return false;
        }

        if (m_downLoadThread == null)
        {
            m_downLoadFiles = new List<CDownLoadFile>();
            for (int i = 0; i < m_packageFiles.Count; ++i)
            {
                string path = GetSavePath(m_packageFiles[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                m_downLoadFiles.Add(new CDownLoadFile(path, m_packageFiles[i].m_url, m_packageFiles[i].m_md5, m_packageFiles[i].m_length));
            }
            m_downLoadThread = new CDownLoadThread();
            m_downLoadThread.Init(m_downLoadFiles);
            m_downLoadThread.Run();
        }
        else
        {
            m_downLoadThread.ReStart();
        }
        m_curPackageState = AssetsPackageState.DownLoadStart;
        return true;
    }

    public void StopDownLoad()
    {
        if (m_downLoadThread != null && m_curPackageState == AssetsPackageState.DownLoadStart)
        {
            m_downLoadThread.Stop();
            m_curPackageState = AssetsPackageState.DownLoadStop;
            if (DataEyeSys.Instance != null)
            {
                DataEyeSys.Instance.OnPauseDownload();
            }
        }
    }

    /// <summary>
    /// Checks the downloaded package files against their MD5; a bad one makes the package not
    /// ready, so it is downloaded again.
    /// </summary>
    public void CheckDownLoadAssets()
    {
        if (!CheckIsPrepareResourceFile() || m_curPackageState == AssetsPackageState.AssetsCheck)
        {
            return;
        }
        m_curPackageState = AssetsPackageState.AssetsCheck;
        m_checkDone = false;
        List<PackageFile> files = m_packageFiles;
        ThreadPool.QueueUserWorkItem(delegate(object state)
        {
            bool passed = true;
            for (int i = 0; i < files.Count; ++i)
            {
                if (TortaDorTools.GenMD5(GetSavePath(files[i])) != files[i].m_md5)
                {
                    passed = false;
                    break;
                }
            }
            m_checkPassed = passed;
            m_checkDone = true;
        });
        EventSys.Instance.AddEvent(EEventType.RefreshDownloadWindow);
    }

    /// <summary>
    /// Asks whether the download reward has been taken (IsGetReward). The protocol has no command
    /// of its own for the reward, so it goes as a Lua command of the logic server, as the friend
    /// invite does (HandFriendWindow): the reply's body is {["got"]=true} once it was taken.
    /// </summary>
    public void PullDownloadRewardInfo()
    {
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_LUA, LuaReq(LUA_CMD_REWARD_INFO), delegate(tortador.SCPackage msg)
        {
            tortador.SCClientLuaRsp rsp = msg.body.clientLuaRsp;
            IsGetReward = rsp != null && rsp.err == 0 && rsp.body == REWARD_GOT;
            // The main city's window, open by now, shows its download button by it.
            EventSys.Instance.AddEvent(EEventType.InitDownFileSuc);
        });
    }

    /// <summary>
    /// Takes the download reward; Dradera_Msg_OnGetDownloadReward tells the windows: without a
    /// parameter when it was given now, with the server's error when it was not (taken before).
    /// </summary>
    public void SendGetDowndloadAwardReq()
    {
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_LUA, LuaReq(LUA_CMD_GET_REWARD), delegate(tortador.SCPackage msg)
        {
            tortador.SCClientLuaRsp rsp = msg.body.clientLuaRsp;
            IsGetReward = true;
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_OnGetDownloadReward, rsp != null && rsp.err != 0 ? rsp.err : null);
        });
    }

    private const string LUA_CMD_REWARD_INFO = "download_reward_info";
    private const string LUA_CMD_GET_REWARD = "download_reward";
    private const string REWARD_GOT = "{[\"got\"]=true}";

    private static tortador.CSPackageBody LuaReq(string cmd)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.clientLuaReq = new tortador.CSClientLuaReq();
        body.clientLuaReq.cmd = cmd;
        body.clientLuaReq.body = "{}";
        return body;
    }

    public override void SysUpdate()
    {
        base.SysUpdate();

        switch (m_curPackageState)
        {
            case AssetsPackageState.DownLoadStart:
                if (m_downLoadFiles != null && AllDownLoaded())
                {
                    m_downLoadThread.Close();
                    m_downLoadThread = null;
                    m_isDownLoadSuc = true;
                    m_curPackageState = AssetsPackageState.DownLoadComplete;
                    StartDecompress();
                }
                break;
            case AssetsPackageState.DecompressStart:
                if (m_unzipDone)
                {
                    if (m_unzipFailed)
                    {
                        m_curPackageState = AssetsPackageState.DecompresFail;
                    }
                    else
                    {
                        m_isDecompressSuc = true;
                        m_curPackageState = AssetsPackageState.AssetsReady;
                        ClientDataSys.Instance.SetAssetsPackageReadyState(true);
                        EventSys.Instance.AddEvent(EEventType.InitDownFileSuc);
                    }
                    EventSys.Instance.AddEvent(EEventType.RefreshDownloadWindow);
                }
                break;
            case AssetsPackageState.AssetsCheck:
                if (m_checkDone)
                {
                    if (m_checkPassed)
                    {
                        m_curPackageState = AssetsPackageState.AssetsReady;
                    }
                    else
                    {
                        ClientDataSys.Instance.SetAssetsPackageReadyState(false);
                        m_isDownLoadSuc = false;
                        m_isDecompressSuc = false;
                        // Downloaded anew: the earlier download's files (and bytes) are done with.
                        m_downLoadFiles = null;
                        m_curPackageState = AssetsPackageState.ReadFileEnd;
                    }
                    EventSys.Instance.AddEvent(EEventType.RefreshDownloadWindow);
                }
                break;
        }
    }

    private bool AllDownLoaded()
    {
        for (int i = 0; i < m_downLoadFiles.Count; ++i)
        {
            if (m_downLoadFiles[i].m_downLoadStatus != CDownLoadFile.EnumDownLoadStatus.EDLS_SUCCESS)
            {
                return false;
            }
        }
        return true;
    }

    private void StartDecompress()
    {
        m_curPackageState = AssetsPackageState.DecompressStart;
        m_unzipDone = false;
        m_unzipFailed = false;
        m_unzipFiles.Clear();
        string dest = TortaDorTools.GetUpdateFileSavePath();
        for (int i = 0; i < m_packageFiles.Count; ++i)
        {
            m_unzipFiles.Add(new CUnzipFile(dest, GetSavePath(m_packageFiles[i]), 0L));
        }
        List<CUnzipFile> unzipFiles = new List<CUnzipFile>(m_unzipFiles);
        ThreadPool.QueueUserWorkItem(delegate(object state)
        {
            bool failed = false;
            for (int i = 0; i < unzipFiles.Count; ++i)
            {
                unzipFiles[i].BeginUnzip();
                if (unzipFiles[i].m_unzipState != CUnzipFile.EnumUnzipStatus.EUS_SUCCESS)
                {
                    failed = true;
                    break;
                }
            }
            m_unzipFailed = failed;
            m_unzipDone = true;
        });
    }
}
