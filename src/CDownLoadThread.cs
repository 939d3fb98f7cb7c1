/*
 * Runs a background loop that walks the download list in order, starting each file until it
 * reports success, and quits once every file has succeeded. Init must come before Run, because the
 * loop reads the list that Init stores. Stop and ReStart pause and resume the loop through the
 * shared m_stop flag, and each also acts on one file. Close sets m_quit so the loop exits.
 */
using UnityEngine;
using System.Threading;
using System.Collections.Generic;

public class CDownLoadThread : CThread {

	private List<CDownLoadFile> m_downLoadFileList = new List<CDownLoadFile>();
	/// <summary>
	/// Set while the network check fails; when it flips back to false on reconnection, one failed
	/// file is reset.
	/// </summary>
	private bool m_isUnConnected;
	
	private Coroutine m_reConnectCor;

	public CDownLoadThread(){}

	// 初始化
	public void Init(List<CDownLoadFile> downLoadList)
	{
		m_downLoadFileList = downLoadList;
	}
	
	public override void Run ()
	{
		base.Run ();		
		m_stop = false;
		m_quit = false;		
		m_thread = new Thread(new ThreadStart(Main));
		m_thread.Start();
	}
	
	// 循环处理逻辑线程
	public override void Main ()
	{
		base.Main ();
		// Index of the first file not yet seen as succeeded; it only moves forward, so finished
		// files are not checked again.
		int i = 0;
		while(!m_quit)
		{
			Debug.LogError("m_quit = " + m_quit.ToString());
			if(!m_stop)
			{
				if(!CNetSys.Instance.CheckConnected())
				{
					if(!m_isUnConnected)
					{
						m_isUnConnected = true;
					}
				}
				else if(m_isUnConnected)
				{
					m_isUnConnected = false;
					// 网络重连的时候将断网的文件重置
					for(int j = 0; j < m_downLoadFileList.Count; ++j)
					{
						if(m_downLoadFileList[j].m_downLoadStatus == CDownLoadFile.EnumDownLoadStatus.EDLS_NETERROR || m_downLoadFileList[j].m_downLoadStatus == CDownLoadFile.EnumDownLoadStatus.EDLS_MD5WRONG)
						{
							m_downLoadFileList[j].m_downLoadStatus = CDownLoadFile.EnumDownLoadStatus.EDLS_NONE;
							m_downLoadFileList[j].ReConnect();
							break;
						}
					}
				}
				else if(i < m_downLoadFileList.Count)
				{
					CDownLoadFile curFile = m_downLoadFileList[i];
					if(curFile.m_downLoadStatus == CDownLoadFile.EnumDownLoadStatus.EDLS_SUCCESS)
					{
						++i;
					}
					else
					{
						// 游戏刚开始和网络断开的时候会清楚文件下载状态，也可能是终端直接停止了
						curFile.BeginDownLoad();
					}
				}
				else{
					m_quit = true;
				}
			}
			else{
				// While paused, the loop polls every 10 ms instead of exiting, so ReStart can
				// resume it at the same index.
				Thread.Sleep(10);
			}
		}
	}
	
	// 停止
	public override void Stop ()
	{
		base.Stop ();
		m_stop = true;

		for(int i = 0; i < m_downLoadFileList.Count; ++i)
		{
			CDownLoadFile file = m_downLoadFileList[i];
			if(file.m_downLoadStatus == CDownLoadFile.EnumDownLoadStatus.EDLS_NONE)
			{
				file.Stop();
				break;
			}
		}
	}
	
	// 重启线程
	public override void ReStart ()
	{
		base.ReStart ();
		// Only the first file left in STOP status is restarted before the loop is unpaused.
		for(int i = 0; i < m_downLoadFileList.Count; ++i)
		{
			CDownLoadFile file = m_downLoadFileList[i];
			if(file.m_downLoadStatus == CDownLoadFile.EnumDownLoadStatus.EDLS_STOP)
			{
				file.ReStart();
				break;
			}
		}
		
		m_stop = false;
	}
	
	// 判断是不是停止状态
	public bool IsStop()
	{
		return m_stop;
	}
	
	// 关闭线程
	public override void Close ()
	{
		base.Close ();
		m_quit = true;
	}
}
