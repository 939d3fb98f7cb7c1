using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>
/// The resource update at the start: pre_config.cf's update address points at the server stand-in's HTTP part,
/// which serves the version file and the packages from a folder. A newer resource version there is announced in
/// the message box, downloaded and unzipped into the data folder once the player touches OK, and the game reads
/// the updated table afterwards; the next start finds the same version already there and goes straight on; a
/// broken package is reported and the start goes on without it.
/// </summary>
[Collection("Engine")]
public class UpdateTests
{
    [Fact]
    public void ANewerVersionIsDownloadedUnzippedAndReadTheSameGoesStraightOnABrokenOneIsReported()
    {
        string http = Path.Combine(Path.GetTempPath(), "http-" + Guid.NewGuid().ToString("N"));
        Process server = StartRun.StartProgram("GameServer", "--http \"" + http + "\"", "ready:", 170);
        try
        {
            // A table package of resources 2.0.1: the monster table the cut scene reads, which run-data lacks.
            byte[] table;
            using (MemoryStream ms = new MemoryStream())
            {
                zenrelin.ResMonsterList rows = new zenrelin.ResMonsterList();
                rows.list.Add(new zenrelin.ResMonster { ID = 7 });
                ProtoBuf.Serializer.Serialize(ms, rows);
                table = ms.ToArray();
            }
            byte[] package = Zip("ResMonsterList.bytes", table);
            Publish(http, "2.0.1", package);

            string data = StartRun.CopyData();
            File.WriteAllText(Path.Combine(data, "pre_config.cf"), "pre;http://127.0.0.1:7080/|;127.0.0.1;127.0.0.1");

            string updated = Drive(data, "click okBtn");
            Assert.Contains("label content: Resources 2.0.1 are out (0.01MB). The game updates them now.", updated);
            Assert.True(File.Exists(Path.Combine(data, "Table", "ResMonsterList.bytes")), updated);
            Assert.Equal(table, File.ReadAllBytes(Path.Combine(data, "Table", "ResMonsterList.bytes")));
            Assert.Contains("\"2.0.1\"", File.ReadAllText(Path.Combine(data, "version.txt")));
            // The start goes on into the cut scene, which reads the unzipped table.
            Assert.Contains("StartLoadSys", updated);
            Assert.Contains("game enter", updated);
            Assert.DoesNotContain("no table file ResMonsterList.bytes", updated);
            Assert.DoesNotContain("[Exception]", updated);

            // The same version again: nothing to download, straight on.
            string same = Drive(data, "");
            Assert.DoesNotContain("are out", same);
            Assert.Contains("StartLoadSys", same);

            // A broken package (its checksum is listed, but it is no zip): reported, and the start goes on.
            Publish(http, "2.0.2", Encoding.UTF8.GetBytes("not a zip"));
            string broken = Drive(data, "click okBtn");
            Assert.Contains("label content: Resources 2.0.2 are out", broken);
            Assert.Contains("label content: The update failed. Please try again later.", broken);
            Assert.Contains("StartLoadSys", broken);
            Assert.Contains("\"2.0.1\"", File.ReadAllText(Path.Combine(data, "version.txt")));
            Directory.Delete(data, true);
        }
        finally
        {
            StartRun.Stop(server);
            if (Directory.Exists(http)) Directory.Delete(http, true);
        }
    }

    /// <summary>
    /// Starts the game on data and plays it as a player waiting on the network does: frames with pauses until
    /// the version check is answered, the screen, the touch (if any) and its frames with pauses, the screen, then
    /// a second touch of OK (a report's box) and the frames of the start going on.
    /// </summary>
    static string Drive(string data, string touch)
    {
        Process p = StartRun.StartProgram("start", "\"" + data + "\"");
        Wait(p);
        p.StandardInput.WriteLine("screen");
        if (touch != "")
        {
            p.StandardInput.WriteLine(touch);
            Wait(p);
            p.StandardInput.WriteLine("screen");
            p.StandardInput.WriteLine("click okBtn");
        }
        p.StandardInput.WriteLine("frames 60");
        p.StandardInput.WriteLine("screen");
        p.StandardInput.Close();
        return StartRun.Finish(p, 120).Replace("\r", "");
    }

    static void Wait(Process p)
    {
        for (int i = 0; i < 15; i++)
        {
            p.StandardInput.WriteLine("frames 5");
            p.StandardInput.Flush();
            Thread.Sleep(200);
        }
    }

    /// <summary>The version file listing a Table package of version, and the package itself.</summary>
    static void Publish(string http, string version, byte[] package)
    {
        string folder = Path.Combine(http, "2.0.0", "0", version);
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, "Table.zip"), package);
        string md5 = Convert.ToHexString(MD5.HashData(package)).ToLowerInvariant();
        File.WriteAllText(Path.Combine(http, "vu_config.json"),
            "{\"svr_info\":[{\"appNameIndex\":-1,\"version\":\"2.0.0\"}],\"package_url\":[]," +
            "\"update_package_info\":[{\"version\":\"2.0.0\",\"app_update_info\":[{\"appNameIndex\":0,\"m_testSvrID\":0," +
            "\"version\":\"" + version + "\",\"ignore\":false,\"ipack\":false,\"UpdateInfo\":[{\"name\":\"Table\"," +
            "\"size\":" + package.Length + ",\"md5\":\"" + md5 + "\",\"desize\":0,\"demd5\":\"\"}]}]}]}");
    }

    static byte[] Zip(string name, byte[] content)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                using (Stream s = zip.CreateEntry(name).Open())
                {
                    s.Write(content, 0, content.Length);
                }
            }
            return ms.ToArray();
        }
    }
}
