/// <summary>
/// A file downloaded by CDownLoadThread. It downloads like CDownLoadUpdateFile (resuming from the
/// bytes on disk and checking the md5) and can be reset after a network loss or a stop; the
/// thread then calls BeginDownLoad again.
/// </summary>
public class CDownLoadFile : CDownLoadUpdateFile
{
    public CDownLoadFile(string fileName, string url, string md5)
        : base(fileName, url, md5)
    {
    }

    public CDownLoadFile(string fileName, string url, string md5, long length)
        : base(fileName, url, md5, length)
    {
    }

    /// <summary>
    /// After the network came back: drops the broken request so the next BeginDownLoad resumes
    /// from what is on disk.
    /// </summary>
    public void ReConnect()
    {
        CloseReq();
        m_downLoadStatus = EnumDownLoadStatus.EDLS_NONE;
    }

    /// <summary>
    /// Undoes Stop: the file counts as not downloaded again, so the thread resumes it.
    /// </summary>
    public void ReStart()
    {
        if (m_downLoadStatus == EnumDownLoadStatus.EDLS_STOP)
        {
            m_downLoadStatus = EnumDownLoadStatus.EDLS_NONE;
        }
    }
}
