/*
 * Holds a file task's inputs and callbacks. WorkStart marks it Working, and WorkEndSuccess or
 * WorkEndFail set the final status before calling the matching callback, so a callback reading
 * m_status sees the end state. GenMD5 hashes a file for comparing with an expected MD5.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DormeBex
{
    /// <summary>
    /// An asynchronous work item on a file: WorkStart does the work and ends with WorkEndSuccess
    /// or WorkEndFail, which set the status and call the matching callback.
    /// </summary>
    public class BaseTask
    {
        protected string m_fileName;
        protected string m_md5;
        protected long m_fileLength;
        protected AsyncTaskWorkPlatform m_platform;
        protected Action m_sucCB;
        protected Action<TaskWorkStatus> m_failCB;
        protected Action<long> m_updateCB;

        /// <summary>
        /// Stays None until WorkStart runs; it is public so callers can poll it.
        /// </summary>
        public TaskWorkStatus m_status = TaskWorkStatus.None;

        public string FileName
        {
            get { return m_fileName; }
        }

        public virtual void WorkStart()
        {
            m_status = TaskWorkStatus.Working;
        }

        protected void WorkEndSuccess()
        {
            m_status = TaskWorkStatus.Success;
            if (m_sucCB != null)
            {
                m_sucCB();
            }
        }

        protected void WorkEndFail()
        {
            m_status = TaskWorkStatus.Fail;
            if (m_failCB != null)
            {
                // The failure callback is passed m_status, which is always Fail at this point.
                m_failCB(m_status);
            }
        }

        protected void WorkUpdate(long done)
        {
            if (m_updateCB != null)
            {
                m_updateCB(done);
            }
        }

        /// <summary>Lower-case hex MD5 of the file's content.</summary>
        protected static string GenMD5(string fileName)
        {
            // FileMode.Open throws if the file is missing, and nothing here catches it.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(fs);
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                for (int i = 0; i < hash.Length; i++)
                {
                    // "x2" gives two lower-case hex digits per byte, so 0x0A becomes "0a" and a
                    // 16-byte hash becomes 32 characters.
                    sb.Append(hash[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
