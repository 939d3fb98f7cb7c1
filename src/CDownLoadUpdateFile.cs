/*
 * Downloads one file over HTTP or HTTPS to a local path, resumes after any bytes the file already
 * holds, and checks the result against an expected MD5. BeginDownLoad blocks for the whole
 * transfer and records the outcome in the volatile m_downLoadStatus. Stop can end a running
 * transfer by setting m_stop and closing the streams. m_hasDownLoadBytes tracks progress, and
 * DeleteFileAction receives that count when a finished file fails its hash and is deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

public class CDownLoadUpdateFile
{
	//已下载多少
	public long m_hasDownLoadBytes;

	/// <summary>
	/// Called with the byte count just before a file that failed its MD5 check is deleted; may be
	/// null.
	/// </summary>
	public Action<long> DeleteFileAction;
	
	private string m_fileName;
	
	private string m_url;
	
	private string m_md5;
	
	/// <summary>
	/// Checked between chunk reads, so setting it ends the read loop after the current chunk.
	/// </summary>
	private bool m_stop;
	
	/// <summary>
	/// Only the second constructor sets this; it is exposed through Size and the download itself
	/// does not use it.
	/// </summary>
	private long m_length;
	
	private FileStream _curFileStream;
	
	private HttpWebRequest _webRequest;
	
	private HttpWebResponse _webResponse;
	
	private Stream _reqStream;

	public string FileName
	{
		get { return m_fileName; }
	}

	public long Size
	{
		get { return m_length; }
	}
	
	/// <param name="fileName">下载文件名</param>
	/// <param name="url">下载路径</param>
	/// <param name="md5">md5</param>
	public CDownLoadUpdateFile(string fileName, string url,string md5)
	{
		m_fileName = fileName;
		m_url = url;
		m_md5 = md5;
		m_stop = false;
	}
	
	
	/// <summary>
	/// 新建类型时用的构造函数
	/// </summary>
	/// <param name="fileName">下载文件名</param>
	/// <param name="url">下载路径</param>
	/// <param name="md5">md5</param>
	public CDownLoadUpdateFile(string fileName, string url,string md5,long length, Action<long> del = null, EnumDownLoadStatus downloadStatus = EnumDownLoadStatus.EDLS_NONE)
	{
		m_fileName = fileName;
		m_url = url;
		m_md5 = md5;
		m_length = length;
		m_stop = false;
		DeleteFileAction = del;
		m_downLoadStatus = downloadStatus;
	}
	
	public void BeginDownLoad()
	{
		m_stop = false;
		m_hasDownLoadBytes = 0;
		
		long hasDownLoad = 0;
		if (_curFileStream != null)
		{
			_curFileStream.Close();
		}
		// If an existing file's MD5 already matches, it is marked SUCCESS and no request is made;
		// otherwise its bytes are kept and the download resumes after them.
		if (File.Exists(m_fileName))
		{
			string md5 = TortaDorTools.GenMD5(m_fileName);
			
			if(m_md5 == md5)
			{
				m_downLoadStatus = EnumDownLoadStatus.EDLS_SUCCESS;
				return;
			}
			
			// OpenWrite starts at position 0, so seeking forward by the length puts new writes at
			// the end; for a 300-byte file the position becomes 300.
			_curFileStream = File.OpenWrite(m_fileName);
			hasDownLoad = _curFileStream.Length;
			//已下载长度
			_curFileStream.Seek(hasDownLoad, SeekOrigin.Current);

			// Leftover stop or failure states are cleared to NONE for the resumed attempt.
			if (m_downLoadStatus == EnumDownLoadStatus.EDLS_STOP
			    || m_downLoadStatus == EnumDownLoadStatus.EDLS_NETERROR
			    || m_downLoadStatus == EnumDownLoadStatus.EDLS_MD5WRONG)
			{
				m_downLoadStatus = EnumDownLoadStatus.EDLS_NONE;
			}
		}
		else
		{
			//当前下载
			_curFileStream = new FileStream(m_fileName, FileMode.Create);
			hasDownLoad = 0;
		}
		
		try
		{
			if (m_url.StartsWith("https")) 
			{ 
				// This callback applies to the whole process and accepts a certificate only when
				// it has no policy errors.
				ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
				_webRequest = WebRequest.Create(m_url) as HttpWebRequest;
				_webRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
			}
			else
			{
				_webRequest = WebRequest.Create(m_url) as HttpWebRequest;
			}
			
			_webRequest.Timeout = 10000;
			// A partial file asks the server only for the rest: with 300 bytes on disk, the Range
			// header starts at byte 300 and progress starts counting from 300.
			if (hasDownLoad > 0)
			{
				_webRequest.AddRange((int)hasDownLoad);
				m_hasDownLoadBytes += hasDownLoad;	
			}
	
			if (m_downLoadStatus == EnumDownLoadStatus.EDLS_Init) {
				m_downLoadStatus = EnumDownLoadStatus.EDLS_NONE;
			}
			
			_webResponse = _webRequest.GetResponse() as HttpWebResponse;
			_reqStream = _webRequest.GetResponse().GetResponseStream();
			// .NET's response stream has no read timeout of its own (setting one throws); the request's timeout covers it.
			if (_reqStream.CanTimeout)
			{
				_reqStream.ReadTimeout = 10000;
			}
			// Reads up to 1 MiB per call; a read of 0 means the response has ended.
			byte[] btContent = new byte[1024*1024];		//每次下载1M的数据
			int intSize = 0;
			intSize = _reqStream.Read(btContent, 0, 1024*1024);

			while (intSize > 0 && !m_stop)
			{
				_curFileStream.Write(btContent, 0, intSize);
				m_hasDownLoadBytes += intSize;

				intSize = _reqStream.Read(btContent, 0, 1024*1024);
			}

			_reqStream.Close();
			
			// A stop keeps the partial file, so a later BeginDownLoad can resume from it.
			if (m_stop)
			{
				m_downLoadStatus = EnumDownLoadStatus.EDLS_STOP;
				CloseReq();
			}
			else {
				_curFileStream.Close();
				
				string md5 = TortaDorTools.GenMD5(m_fileName);
				// A mismatch deletes the whole file, so the next attempt starts from byte 0.
				if(m_md5 == md5)
				{
					m_downLoadStatus = EnumDownLoadStatus.EDLS_SUCCESS;
				}
				else
				{
					if (DeleteFileAction != null)
					{
						DeleteFileAction(m_hasDownLoadBytes);
					}
					File.Delete(m_fileName);
					m_downLoadStatus = EnumDownLoadStatus.EDLS_MD5WRONG;
				}
			}
	
		}
		catch (Exception){
			// Any failure, including a 10000 ms timeout, ends as NETERROR, which the thread resets
			// when the network returns; a failure caused by Stop closing the streams stays STOP.
			CloseReq();
			m_downLoadStatus = m_stop ? EnumDownLoadStatus.EDLS_STOP : EnumDownLoadStatus.EDLS_NETERROR;
		}
	}
	
	
	//下载状态
	public volatile EnumDownLoadStatus m_downLoadStatus = EnumDownLoadStatus.EDLS_NONE;

	//m_downLoadStatus的取值
	public enum EnumDownLoadStatus
	{
		/// <summary>
		/// BeginDownLoad turns Init into NONE once a request is created; SUCCESS, NETERROR,
		/// MD5WRONG and STOP are the outcomes it leaves.
		/// </summary>
		EDLS_Init=0,
		EDLS_NONE=1,
		EDLS_SUCCESS=2,
		EDLS_NETERROR=3,
		EDLS_MD5WRONG=4,
		EDLS_STOP=5,
	}
	
	
	/// <summary>
	/// 停止现在下载的线程
	/// </summary>
	public void Stop()
	{
		// The status becomes STOP immediately, before any open request, response or file streams
		// are closed.
		m_stop = true;
		m_downLoadStatus = EnumDownLoadStatus.EDLS_STOP;
		CloseReq();
	}
	
	/// <summary>
	/// Closes whichever of the response, response stream and file stream exist; the fields are not
	/// cleared, and BeginDownLoad assigns new ones on the next attempt.
	/// </summary>
	public void CloseReq()
	{
		if (_webResponse != null)
		{
			_webResponse.Close();
		}
		
		if (_reqStream != null)
		{
			_reqStream.Close();
		}
		
		if (_curFileStream != null)
		{
			_curFileStream.Close();
		}
	}
	
	
	private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
	{
		return errors == System.Net.Security.SslPolicyErrors.None;
	}
		
}
