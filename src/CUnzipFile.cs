using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Unpacks one downloaded package on a worker thread while the update window polls its progress.
/// Two kinds are used: an update zip (BeginUnzip extracts the zip m_path2 into the folder m_path1)
/// and the LZ4-packed asset bundle (LZ4UnCompress decodes the LZ4 frame m_path1 into the file
/// m_path2). m_unzipState stays EUS_NONE until the work ends.
/// </summary>
public class CUnzipFile
{
    public enum EnumUnzipStatus
    {
        EUS_NONE = 0,
        EUS_SUCCESS = 1,
        EUS_FAILED = 2,
    }

    /// <summary>The state names the LZ4 path polls.</summary>
    public static class UnzipState
    {
        /// <summary>Work still running: the same value as EnumUnzipStatus.EUS_NONE.</summary>
        public const EnumUnzipStatus Unzipping = EnumUnzipStatus.EUS_NONE;
    }

    public volatile EnumUnzipStatus m_unzipState = EnumUnzipStatus.EUS_NONE;

    /// <summary>Share of the work done, from 0 to 1.</summary>
    public volatile float m_rate;

    /// <summary>Bytes the whole package unpacks to (the zip's entries, or the size given).</summary>
    public long m_totalSize;

    /// <summary>Bytes written so far.</summary>
    public long m_currentSize;

    /// <summary>Bytes the LZ4 file decodes to, as given by the caller.</summary>
    public long m_fileLength;

    private string m_path1;
    private string m_path2;

    public CUnzipFile(string path1, string path2, long totalSize)
    {
        m_path1 = path1;
        m_path2 = path2;
        m_totalSize = totalSize;
        m_fileLength = totalSize;
    }

    /// <summary>
    /// Extracts the zip file m_path2 into the folder m_path1, keeping the entries' sub folders.
    /// </summary>
    public void BeginUnzip()
    {
        m_unzipState = EnumUnzipStatus.EUS_NONE;
        m_currentSize = 0;
        m_rate = 0f;
        try
        {
            string root = m_path1;
            if (!root.EndsWith("/") && !root.EndsWith("\\"))
            {
                root += "/";
            }
            if (m_totalSize <= 0)
            {
                using (ZipFile zip = new ZipFile(m_path2))
                {
                    long total = 0;
                    foreach (ZipEntry entry in zip)
                    {
                        if (entry.IsFile)
                        {
                            total += entry.Size;
                        }
                    }
                    m_totalSize = total;
                }
            }
            byte[] buffer = new byte[64 * 1024];
            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(m_path2)))
            {
                ZipEntry entry;
                while ((entry = zis.GetNextEntry()) != null)
                {
                    string target = Path.Combine(root, entry.Name);
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    string dir = Path.GetDirectoryName(target);
                    if (!string.IsNullOrEmpty(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    using (FileStream fs = File.Create(target))
                    {
                        int read;
                        while ((read = zis.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fs.Write(buffer, 0, read);
                            AddProgress(read);
                        }
                    }
                }
            }
            m_rate = 1f;
            m_unzipState = EnumUnzipStatus.EUS_SUCCESS;
        }
        catch (Exception e)
        {
            CDebug.LogError("unzip failed: " + e.Message);
            m_unzipState = EnumUnzipStatus.EUS_FAILED;
        }
    }

    /// <summary>
    /// Decodes the LZ4 frame file m_path1 into the file m_path2 (K4os.Compression.LZ4 reads the frame).
    /// </summary>
    public void LZ4UnCompress()
    {
        m_unzipState = EnumUnzipStatus.EUS_NONE;
        m_currentSize = 0;
        m_rate = 0f;
        try
        {
            using (FileStream input = File.OpenRead(m_path1))
            using (Stream decoded = K4os.Compression.LZ4.Streams.LZ4Stream.Decode(input))
            using (FileStream output = File.Create(m_path2))
            {
                byte[] buffer = new byte[64 * 1024];
                int read;
                while ((read = decoded.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    AddProgress(read);
                }
            }
            m_rate = 1f;
            m_unzipState = EnumUnzipStatus.EUS_SUCCESS;
        }
        catch (Exception e)
        {
            CDebug.LogError("lz4 uncompress failed: " + e.Message);
            m_unzipState = EnumUnzipStatus.EUS_FAILED;
        }
    }

    private void AddProgress(long bytes)
    {
        m_currentSize += bytes;
        if (m_totalSize > 0)
        {
            m_rate = Math.Min(1f, (float)m_currentSize / m_totalSize);
        }
    }
}
