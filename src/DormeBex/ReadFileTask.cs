/*
 * Checks whether a file already on disk matches expected data and ends the task through
 * WorkEndSuccess or WorkEndFail. The constructor stores the file name, expected length, MD5,
 * platform and callbacks, and WorkStart then decides the result. A missing file fails. On iOS only
 * the byte length is compared. On other platforms an MD5 computed from the file is compared.
 */
using UnityEngine;
using System.IO;


namespace DormeBex
{
    public class ReadFileTask : BaseTask
    {
        public ReadFileTask()
        {

        }

        public ReadFileTask(string fileName,
            string md5,
            long fileLength,
            AsyncTaskWorkPlatform platform,
            System.Action successCB = null,
            System.Action<TaskWorkStatus> failCB = null,
            System.Action<long> updateCB = null)
        {
            m_fileName = fileName;
            m_fileLength = fileLength;
            m_md5 = md5;
            m_platform = platform;
            m_sucCB = successCB;
            m_failCB = failCB;
            m_updateCB = updateCB;
            
        }

        public override void WorkStart()
        {
            if(File.Exists(m_fileName))
            {
                if (m_platform == AsyncTaskWorkPlatform.IOS)
                {
                    // The stream is opened only to read its length and is closed before the
                    // comparison.
                    Stream fs=new FileStream(m_fileName,FileMode.Open,FileAccess.Read);
                    long len=fs.Length;
                    fs.Close();
                    // A zero expected length accepts any size: with m_fileLength 0, a 500-byte
                    // file still succeeds.
                    if(len==m_fileLength || m_fileLength==0)
                        WorkEndSuccess();
                    else
                        WorkEndFail();
                }
                else
                {
                    string md5FromSeverVer = GenMD5(m_fileName);
                    // An empty expected MD5 accepts the file whatever hash GenMD5 returns.
                    if(m_md5 == md5FromSeverVer || m_md5=="")
                        WorkEndSuccess();
                    else
                        WorkEndFail();
                }
            }
            else
                WorkEndFail();
        }
    }
}
