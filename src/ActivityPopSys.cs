/*
 * Builds a rank-sorted list of activity pop-up entries from Lua table data and opens the pop-up
 * window once the data is ready. Init subscribes InitData to the ActivityPopSysInit event, and
 * InitSys asks the Lua "ActivityData" system to raise that event. InitData reads the first
 * activity's content, downloads each picture that the version check selects, and adds picture
 * entries that are not picked. Each download coroutine bumps a finished counter. Once
 * OpenUpdateSwitch has been called and the finished count matches the needed count, SysUpdate
 * sorts the list and tries to open the window a single time. Reset restores all counters and flags
 * for another round.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ActivityPopSys : ISystem
{
    public static ActivityPopSys Instance;

    public List<ActivityPopItem> m_itemList = new List<ActivityPopItem>();

    /// <summary>
    /// -1 means InitData has not finished counting yet. Otherwise it holds the number of download
    /// coroutines started, or 0 when none were needed.
    /// </summary>
    private int m_needDownloadNum = -1;

    /// <summary>
    /// Raised by every download coroutine, whether it fails or succeeds, so a failed download
    /// cannot stall SysUpdate.
    /// </summary>
    private int m_finishedDownloadNum = -1;

    /// <summary>
    /// Holds the key of the activity entry InitData handled last.
    /// </summary>
    public int m_actID = 0;

    private bool m_updateSwitch = false;

    /// <summary>
    /// Keeps SysUpdate from sorting the list and opening the window more than once between Resets.
    /// </summary>
    private bool m_windowOpened = false;

    public override void Init()
    {
        ActivityPopSys.Instance = this;
        base.Init();
        EventSys.Instance.AddHander(EEventType.ActivityPopSysInit, delegate(EEventType eventid, object p1, object p2)
        {
            this.InitData();
        });
        this.m_isControlUpdate = true;
    }

    public override void Reset()
    {
        base.Reset();
        this.m_itemList.Clear();
        this.m_needDownloadNum = -1;
        this.m_finishedDownloadNum = -1;
        this.m_updateSwitch = false;
        this.m_windowOpened = false;
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        // InitData runs to completion on the main thread before SysUpdate can compare the counts,
        // so every download is already counted by then. With 2 started downloads, the window check
        // waits until the finished count also reaches 2.
        if (this.m_updateSwitch && this.m_needDownloadNum != -1 && this.m_needDownloadNum == this.m_finishedDownloadNum && !this.m_windowOpened)
        {
            this.SortItemList();
            this.CheckOpenWindow();
            this.m_windowOpened = true;
        }
    }

    public void InitSys()
    {
        LuaSystemRoot luaSystem = GameRoot.Instance.GetLuaSystem("ActivityData");
        luaSystem.CallLuaFunc("ReqDataCallbackEvent", new object[]
        {
            EEventType.ActivityPopSysInit
        });
    }

    public void OpenUpdateSwitch()
    {
        this.m_updateSwitch = true;
    }

    private void CheckOpenWindow()
    {
        if (Version.Instance.CheckIsPrePublish())
        {
            return;
        }
        if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.MainCityState)
        {
            return;
        }
        // Players below the level read from the constants table get no pop-up. The list is still
        // marked as handled by SysUpdate.
        if (CAccMgr.Instance.Level < ConstantsData.GetValue(260003))
        {
            return;
        }
        if (this.m_itemList.Count < 1)
        {
            return;
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.act_pop_ui_window, RessType.RT_ActivityWindow, true, 0, "", null);
    }

    private void SortItemList()
    {
        // Sorts in ascending rank. For ranks 3 and 1, 3 - 1 = 2 is positive, so the rank 1 item
        // comes first.
        this.m_itemList.Sort((ActivityPopItem x, ActivityPopItem y) => x.m_rank - y.m_rank);
    }

    /// <summary>
    /// Returns the last '/'-separated segment, so "a/b/c.png" gives "c.png". An address ending in
    /// '/' gives "", and a null address also gives "".
    /// </summary>
    private string GetPicName(string addr)
    {
        if (addr == null)
        {
            return "";
        }
        string[] parts = addr.Split(new char[]
        {
            '/'
        });
        if (parts.Length == 0)
        {
            return "";
        }
        return parts[parts.Length - 1];
    }

    /// <summary>
    /// Lua table keys arrive as strings and are parsed to int. A key that is not numeric makes
    /// int.Parse throw.
    /// </summary>
    private Dictionary<int, bool> ChangePickedDataToList(int count, Hashtable tbl)
    {
        Dictionary<int, bool> result = new Dictionary<int, bool>();
        foreach (DictionaryEntry entry in tbl)
        {
            string keyText = (string)entry.Key;
            int key = int.Parse(keyText);
            result.Add(key, (bool)entry.Value);
        }
        return result;
    }

    private void InitData()
    {
        LuaSystemRoot luaSystem = GameRoot.Instance.GetLuaSystem("ActivityData");
        Hashtable luaTableData = luaSystem.GetLuaTableData("Data", new object[]
        {
            5
        });
        if (luaTableData == null)
        {
            return;
        }
        int picId;
        int picVersion;
        int rank;
        int activityId;
        string picName;
        bool picked;
        foreach (DictionaryEntry activityEntry in luaTableData)
        {
            // Activity keys are numeric strings. The loop handles only the first entry, because of
            // the return or break at the end of its body.
            this.m_actID = int.Parse((string)activityEntry.Key);
            Hashtable activityTable = (Hashtable)activityEntry.Value;
            Hashtable contentTable = (Hashtable)((Hashtable)activityTable["context"])["content"];
            Hashtable pickedDataTable = (Hashtable)((Hashtable)activityTable["context"])["picked"];
            Dictionary<int, bool> pickedData = this.ChangePickedDataToList(contentTable.Count, pickedDataTable);
            foreach (DictionaryEntry contentEntry in contentTable)
            {
                Hashtable itemTable = (Hashtable)contentEntry.Value;
                // Lua numbers arrive as double, so each value is unboxed as double and then
                // truncated to int.
                picId = (int)((double)itemTable["pic_id"]);
                picVersion = (int)((double)itemTable["version"]);
                rank = (int)((double)itemTable["rank"]);
                activityId = (int)((double)itemTable["activity_id"]);
                int systemId = (int)((double)itemTable["system_id"]);
                string addr = (string)itemTable["addr"];
                picName = this.GetPicName(addr);
                // A picture missing from the picked table counts as not picked.
                if (pickedData.ContainsKey(picId))
                {
                    picked = pickedData[picId];
                }
                else
                {
                    picked = false;
                }
                // Pictures that need a download are counted and fetched whatever their picked
                // state. A picture that needs none is listed directly, but only if it is not
                // picked.
                if (Version.Instance.CheckActivityPopVersion(picId, picVersion))
                {
                    if (this.m_needDownloadNum == -1)
                    {
                        this.m_needDownloadNum = 0;
                    }
                    this.m_needDownloadNum++;
                    base.StartCoroutine(this.DownloadPic(picId, picVersion, rank, addr, picName, picked, systemId, activityId));
                }
                else if (!picked)
                {
                    this.m_itemList.Add(new ActivityPopItem(picId, rank, picName, picked, systemId, activityId));
                }
            }
            // When no download was needed, both counters are set to 0 so SysUpdate sees them equal
            // and can proceed.
            if (this.m_needDownloadNum == -1)
            {
                this.m_needDownloadNum = 0;
                this.m_finishedDownloadNum = 0;
                return;
            }
            break;
        }
    }

    private IEnumerator DownloadPic(int id, int version, int rank, string addr, string name, bool skip, int sys_id, int act_id)
    {
        WWW download_task = new WWW(addr);
        // Polls the request by waiting about one frame between checks.
        while (!download_task.isDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        // On a download error nothing is saved, but the finished counter below is still advanced.
        bool error_flag = download_task.error != null;
        if (!error_flag)
        {
            if (!Directory.Exists(Application.persistentDataPath + "/ACTexture/"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/ACTexture/");
            }
            bool save_success = this.SaveFiles(Application.persistentDataPath + "/ACTexture/" + name, download_task.bytes);
            if (save_success)
            {
                // The new version is stored only after the file is written, so a failed save
                // leaves the recorded version unchanged.
                Version.Instance.SetActivityPopVersion(id, version);
                Version.Instance.StoreActivityPopVersion();
                if (!skip)
                {
                    this.m_itemList.Add(new ActivityPopItem(id, rank, name, skip, sys_id, act_id));
                }
            }
        }
        if (this.m_finishedDownloadNum == -1)
        {
            this.m_finishedDownloadNum = 0;
        }
        this.m_finishedDownloadNum++;
        download_task.Dispose();
    }

    /// <summary>
    /// Deletes any existing file and ignores delete failures, then writes the bytes. Any exception
    /// during the write returns false.
    /// </summary>
    protected bool SaveFiles(string name, byte[] bytes)
    {
        bool result = true;
        string path = name;
        if (File.Exists(path))
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception)
            {
            }
        }
        try
        {
            Stream output = new FileStream(path, FileMode.Create);
            BinaryWriter binaryWriter = new BinaryWriter(output);
            binaryWriter.Write(bytes);
            binaryWriter.Close();
            output.Close();
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }

    public int GetItemListCount()
    {
        return this.m_itemList.Count;
    }

    public ActivityPopItem GetPopItem(int index)
    {
        if (this.m_itemList.Count <= index)
        {
            return null;
        }
        return this.m_itemList[index];
    }

    /// <summary>
    /// Every entry with a matching id is updated, since ids are not kept unique in the list.
    /// </summary>
    public void SetSkip(int id, bool skip_flag)
    {
        for (int i = 0; i < this.m_itemList.Count; i++)
        {
            if (this.m_itemList[i].m_id == id)
            {
                this.m_itemList[i].m_skip = skip_flag;
            }
        }
    }
}
