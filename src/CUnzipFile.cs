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
    /// Decodes the LZ4 frame file m_path1 (the standard frame format, or the legacy one) into the
    /// file m_path2.
    /// </summary>
    public void LZ4UnCompress()
    {
        m_unzipState = EnumUnzipStatus.EUS_NONE;
        m_currentSize = 0;
        m_rate = 0f;
        try
        {
            using (FileStream input = File.OpenRead(m_path1))
            using (FileStream output = File.Create(m_path2))
            {
                LZ4FrameDecode(input, output);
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

    private const uint LZ4FrameMagic = 0x184D2204;
    private const uint LZ4LegacyMagic = 0x184C2102;
    private const int WindowSize = 64 * 1024;

    private void LZ4FrameDecode(Stream input, Stream output)
    {
        uint magic = ReadUInt32(input);
        byte[] history = new byte[0];
        if (magic == LZ4LegacyMagic)
        {
            // Legacy frames: compressed blocks of at most 8 MB until the end of the file.
            while (input.Position < input.Length)
            {
                uint size = ReadUInt32(input);
                if (size == LZ4LegacyMagic)
                {
                    continue;
                }
                byte[] block = ReadExactly(input, (int)size);
                history = DecodeBlock(block, history, 8 * 1024 * 1024, output);
            }
            return;
        }
        if (magic != LZ4FrameMagic)
        {
            throw new InvalidDataException("not an LZ4 frame");
        }
        int flg = ReadByte(input);
        int bd = ReadByte(input);
        bool blockChecksum = (flg & 0x10) != 0;
        bool contentSize = (flg & 0x08) != 0;
        bool contentChecksum = (flg & 0x04) != 0;
        bool dictId = (flg & 0x01) != 0;
        int maxBlock = 1 << (8 + 2 * ((bd >> 4) & 7));
        if (contentSize)
        {
            long size = (long)ReadUInt32(input) | ((long)ReadUInt32(input) << 32);
            if (m_fileLength <= 0)
            {
                m_fileLength = size;
            }
            if (m_totalSize <= 0)
            {
                m_totalSize = size;
            }
        }
        if (dictId)
        {
            ReadUInt32(input);
        }
        ReadByte(input); // header checksum
        while (true)
        {
            uint blockSize = ReadUInt32(input);
            if (blockSize == 0)
            {
                break;
            }
            bool stored = (blockSize & 0x80000000u) != 0;
            byte[] block = ReadExactly(input, (int)(blockSize & 0x7FFFFFFFu));
            if (stored)
            {
                output.Write(block, 0, block.Length);
                AddProgress(block.Length);
                history = KeepWindow(history, block, block.Length);
            }
            else
            {
                history = DecodeBlock(block, history, maxBlock, output);
            }
            if (blockChecksum)
            {
                ReadUInt32(input);
            }
        }
        if (contentChecksum)
        {
            ReadUInt32(input);
        }
    }

    /// <summary>
    /// Decodes one compressed block after the previous output (history, at most 64 KB, which
    /// matches may reach back into), writes the new bytes and returns the new history.
    /// </summary>
    private byte[] DecodeBlock(byte[] src, byte[] history, int maxBlock, Stream output)
    {
        byte[] dst = new byte[history.Length + maxBlock];
        Buffer.BlockCopy(history, 0, dst, 0, history.Length);
        int start = history.Length;
        int op = start;
        int ip = 0;
        while (ip < src.Length)
        {
            int token = src[ip++];
            int literal = token >> 4;
            if (literal == 15)
            {
                int b;
                do
                {
                    b = src[ip++];
                    literal += b;
                } while (b == 255);
            }
            EnsureRoom(ref dst, op + literal);
            Buffer.BlockCopy(src, ip, dst, op, literal);
            ip += literal;
            op += literal;
            if (ip >= src.Length)
            {
                break; // the last sequence has literals only
            }
            int offset = src[ip] | (src[ip + 1] << 8);
            ip += 2;
            if (offset == 0 || offset > op)
            {
                throw new InvalidDataException("bad LZ4 match offset");
            }
            int match = token & 15;
            if (match == 15)
            {
                int b;
                do
                {
                    b = src[ip++];
                    match += b;
                } while (b == 255);
            }
            match += 4;
            EnsureRoom(ref dst, op + match);
            int from = op - offset;
            for (int i = 0; i < match; i++)
            {
                dst[op++] = dst[from++];
            }
        }
        int produced = op - start;
        output.Write(dst, start, produced);
        AddProgress(produced);
        int keep = Math.Min(op, WindowSize);
        byte[] newHistory = new byte[keep];
        Buffer.BlockCopy(dst, op - keep, newHistory, 0, keep);
        return newHistory;
    }

    private static byte[] KeepWindow(byte[] history, byte[] data, int length)
    {
        int total = history.Length + length;
        int keep = Math.Min(total, WindowSize);
        byte[] result = new byte[keep];
        int fromData = Math.Min(length, keep);
        int fromHistory = keep - fromData;
        Buffer.BlockCopy(history, history.Length - fromHistory, result, 0, fromHistory);
        Buffer.BlockCopy(data, length - fromData, result, fromHistory, fromData);
        return result;
    }

    private static void EnsureRoom(ref byte[] dst, int size)
    {
        if (size > dst.Length)
        {
            Array.Resize(ref dst, Math.Max(size, dst.Length * 2));
        }
    }

    private static int ReadByte(Stream s)
    {
        int b = s.ReadByte();
        if (b < 0)
        {
            throw new EndOfStreamException();
        }
        return b;
    }

    private static uint ReadUInt32(Stream s)
    {
        byte[] b = ReadExactly(s, 4);
        return (uint)(b[0] | (b[1] << 8) | (b[2] << 16) | (b[3] << 24));
    }

    private static byte[] ReadExactly(Stream s, int count)
    {
        byte[] buffer = new byte[count];
        int read = 0;
        while (read < count)
        {
            int n = s.Read(buffer, read, count - read);
            if (n <= 0)
            {
                throw new EndOfStreamException();
            }
            read += n;
        }
        return buffer;
    }
}
