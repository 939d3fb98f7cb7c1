/*
 * Downloads one zipped update package on a worker thread, unpacks it on a second thread and
 * reports the outcome through a callback. A subclass calls Init to set the counters, version and
 * temporary folder, then BeginUpdate to store the package entry and callback, then
 * DownloadUpdateFiles. DownloadUpdateFiles starts a coroutine that polls the worker objects each
 * frame and drives the update window's text and bar. The early exits and the end of the retry loop
 * all finish in EndUpdate. EndUpdate passes the type, result code, version and md5 to the
 * callback.
 */
using UnityEngine;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using System.IO;
public class UpdateBase : TortaDorMonoBehaviour
{
    public string m_downloadPath;
	/// <summary>
	/// Counts download attempts for the current package and is reset to zero in BeginUpdate.
	/// </summary>
	int m_downloadRetryTimes ;
	protected int _m_updateResult ;
	/// <summary>
	/// Stays MAX until a subclass's Init sets the concrete type that EndUpdate reports.
	/// </summary>
	protected UpdateType m_updateType = UpdateType.MAX;
    string m_version = "";
    protected int m_updateResult
    {
        get { return _m_updateResult; }
        set { _m_updateResult = value; }
    }

    //--------------参数---------------
    System.Action<int, int, string,string> m_endUpdateCB;
    protected XGameUpdateData.UpdateInfo m_UpdateInfo;
	/// <summary>
	/// AvailablePath plus a separator, the base folder for both the saved zip and the unpacked
	/// files.
	/// </summary>
	string m_availablePath;
	const  int m_downloadRetryMaxCount = 3;
    //--------------参数---------------
    public bool m_needUpdate = false;
    /// <summary>
    /// Position of this package among all packages, shown as (current/total) in the progress text.
    /// </summary>
    int m_currentIndex ;
    int m_totalIndex ;
    public virtual void Init(int current,int totalIndex, string version,string downloadPath)
    {
        m_currentIndex = current;
        m_totalIndex = totalIndex;
        m_version = version;
        m_downloadPath = downloadPath;
    }
    public virtual void Release()
    {

    }
    /// <summary>
    /// Same as Init, but it leaves m_downloadPath unchanged.
    /// </summary>
    public void InitBonus(int current, int totalIndex, string version)
    {
        m_currentIndex = current;
        m_totalIndex = totalIndex;
        m_version = version;
    }
    /// <summary>
    /// Must follow Init. A null entry ends at once with UPDATE_NO_FILE; otherwise it resets the
    /// attempt counter and presets success, leaving the download to the caller.
    /// </summary>
    public virtual void BeginUpdate(XGameUpdateData.UpdateInfo updateInfo, System.Action<int, int, string,string> endCallBack)
    {
        m_UpdateInfo = updateInfo;
        m_endUpdateCB = endCallBack;
        if (m_UpdateInfo == null)
        {
            m_updateResult = (int)UpdateCode.UPDATE_NO_FILE;
            EndUpdate();
            return;
        }
		m_availablePath = TortaDorTools.AvailablePath + Path.DirectorySeparatorChar;
		m_downloadRetryTimes = 0;
        m_updateResult = (int)UpdateCode.UPDATE_SUCCESS;
    }
    /// <summary>
    /// 覆盖这个函数中，下载成功后的流程，比如：下载成功后更新lua文件，更新lua文件
    /// </summary>
    public virtual void EndUpdate()
    {
        // Throws if BeginUpdate was never called, because the callback is only assigned there.
        m_endUpdateCB((int)m_updateType, m_updateResult, m_version, m_UpdateInfo != null ? m_UpdateInfo.md5 : null);
    }

    //-------------------------------------------------------
    protected void DownloadUpdateFiles()
    {
        StartCoroutine(DownloadFiles());
    }
	/// <summary>
	/// 下载文件
	/// </summary>
	/// <returns>The files.</returns>
	IEnumerator DownloadFiles()
	{
		// An entry without a name or md5, or with a size of zero or less, ends with UPDATE_NO_FILE
		// before any thread starts.
		if (string.IsNullOrEmpty(m_UpdateInfo.name) || string.IsNullOrEmpty(m_UpdateInfo.md5) || m_UpdateInfo.size <= 0)
        {
            m_updateResult = (int)UpdateCode.UPDATE_NO_FILE;
            EndUpdate();
            yield break;
        }
		//显示文本进度
		HandleUpdateWindow root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.update_ui_window) as HandleUpdateWindow;
        string hasDownLoadStr = "0";
        // Converts bytes to megabytes with two decimals; for example, 5242880 gives 5.00.
        string totalZipSizeStr = (System.Convert.ToDouble(m_UpdateInfo.size * 1.0f / 1024 / 1024)).ToString("0.00"); 
        root.SetText(UpdateSys.GetUpdateTxt(IDMaxDefine.SYSTEM_MAX_ENUM.UPDATE_PROGRESS) + hasDownLoadStr + "M/" + totalZipSizeStr + "M    (" + m_currentIndex + "/" + m_totalIndex + ")");
        root.SetProgress(0);
		//临时文件地址
		string tempPath = m_downloadPath + m_UpdateInfo.name + ".zip";
        //文件下载路径
        string saveFileName = m_availablePath + m_UpdateInfo.name + m_version + ".zip";
		bool downLoadSuc = false;
		//有多次机会下载多次机会下载文件
        while (m_downloadRetryTimes++ < m_downloadRetryMaxCount && downLoadSuc == false)
		{
			// Each attempt creates a new downloader and thread, and the handle is kept so
			// OnApplicationQuit can abort it.
			CDownLoadUpdateFile downLoadFile = new CDownLoadUpdateFile(saveFileName, tempPath, m_UpdateInfo.md5);
			m_downLoadThread = new Thread(new ThreadStart(downLoadFile.BeginDownLoad));
			m_downLoadThread.Start();
            // Polls once per frame until the worker leaves EDLS_NONE; the download fills the bar
            // up to 0.7, so half the bytes shows 0.35.
            while (downLoadFile.m_downLoadStatus == CDownLoadUpdateFile.EnumDownLoadStatus.EDLS_NONE)
            {
                root.SetProgress((downLoadFile.m_hasDownLoadBytes*0.7f)/m_UpdateInfo.size);
                hasDownLoadStr = (System.Convert.ToDouble(downLoadFile.m_hasDownLoadBytes * 1.0f / 1024 / 1024)).ToString("0.00"); 
                root.SetText(UpdateSys.GetUpdateTxt(IDMaxDefine.SYSTEM_MAX_ENUM.UPDATE_PROGRESS) + " " + hasDownLoadStr + "M/" + totalZipSizeStr + "M    (" + m_currentIndex + "/" + m_totalIndex + ")");
                yield return new WaitForSeconds(Time.deltaTime);
            }
			if (downLoadFile.m_downLoadStatus == CDownLoadUpdateFile.EnumDownLoadStatus.EDLS_SUCCESS)
            {
                //解压
				CUnzipFile unzipFile = new CUnzipFile(m_availablePath + m_UpdateInfo.name, saveFileName, 0L);
				m_unzipThread = new Thread(new ThreadStart(unzipFile.BeginUnzip));
                m_unzipThread.Start();
                // Unzipping fills the remaining 0.3 of the bar, so a rate of 0.5 shows 0.85.
                while(unzipFile.m_unzipState == CUnzipFile.EnumUnzipStatus.EUS_NONE)
                {
                    root.SetProgress(0.7f+unzipFile.m_rate * 0.3f);
                    hasDownLoadStr = (System.Convert.ToDouble(unzipFile.m_rate * unzipFile.m_totalSize / 1024f / 1024f)).ToString("0.0"); 
                    totalZipSizeStr = (System.Convert.ToDouble(unzipFile.m_totalSize / 1024f / 1024f)).ToString("0.0");
                    root.SetText(UpdateSys.GetUpdateTxt(IDMaxDefine.SYSTEM_MAX_ENUM.UPDATE_UPZIP) + "    (" + m_currentIndex + "/" + m_totalIndex + ")");
                    yield return new WaitForSeconds(Time.deltaTime);
                }
                if (unzipFile.m_unzipState == CUnzipFile.EnumUnzipStatus.EUS_SUCCESS)
                {
                    m_updateResult = (int)UpdateCode.UPDATE_SUCCESS;
                    downLoadSuc = true;
                    //下载成功
                }
                else
                {
                    // Stays UPDATE_UNZIP unless a later attempt succeeds or fails its download on
                    // the last try.
                    m_updateResult = (int)UpdateCode.UPDATE_UNZIP;
                }
			}
            else
            {
                // Earlier download failures leave the result as it was and simply retry; only a
                // failure on the last attempt sets the download and check flags.
                if (m_downloadRetryTimes >= m_downloadRetryMaxCount)
				{
					m_updateResult = (int)UpdateCode.UPDATE_DOWNLOAD;
					m_updateResult |= (int)UpdateCode.DOWNLOAD_CHECK;
				}
            }
		}
		// Reached after a success or once all attempts are used up.
		EndUpdate();
	}

    Thread m_unzipThread = null;
    Thread m_downLoadThread = null;
    /// <summary>
    /// Aborts any worker thread still held, except on iOS players, where Abort is skipped.
    /// </summary>
    void OnApplicationQuit()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            if (m_downLoadThread != null)
            {
                m_downLoadThread.Abort();
            }
            if (m_unzipThread != null)
            {
                m_unzipThread.Abort();
            }
        }
    }
}
