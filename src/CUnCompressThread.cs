/*
 * Runs LZ4 decompression of a CUnzipFile on a new thread, exposing progress as current size over
 * file length.
 */
using System.Threading;


public class CUnCompressThread : CThread
{

    public CUnzipFile m_unzipFile = null;
    bool m_startUnCompress = false;
    public CUnCompressThread(CUnzipFile zipFile)
    {
        m_unzipFile = zipFile;
    }

    public float GetUnCompressLength()
    {
        // Float division: 512 of 2048 bytes gives 0.25.
        float p = (1.0f *  m_unzipFile.m_currentSize/ m_unzipFile.m_fileLength);
        return p;
    }

    public override void Run()
    {
        base.Run();
        m_quit = false;
        m_thread = new Thread(new ThreadStart(Main));
        m_thread.Start();
    }

    public override void Main()
    {
        base.Main();

        m_unzipFile.LZ4UnCompress();
    }


    public override void Close()
    {
        base.Close();
    }
}
