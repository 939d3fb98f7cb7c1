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
            // A table package of resources 2.0.1: the boss HP table the start reads, which run-data lacks.
            byte[] table;
            using (MemoryStream ms = new MemoryStream())
            {
                zenrelin.ResBossHPList rows = new zenrelin.ResBossHPList();
                rows.list.Add(new zenrelin.ResBossHP { ID = 7 });
                ProtoBuf.Serializer.Serialize(ms, rows);
                table = ms.ToArray();
            }
            byte[] package = Zip("ResBossHPList.bytes", table);
            Publish(http, "2.0.1", package);

            string data = StartRun.CopyData();
            File.WriteAllText(Path.Combine(data, "pre_config.cf"), "pre;http://127.0.0.1:7080/|;127.0.0.1;127.0.0.1");

            string updated = Drive(data, "click okBtn");
            Assert.Contains("label content: Resources 2.0.1 are out (0.01MB). The game updates them now.", updated);
            Assert.True(File.Exists(Path.Combine(data, "Table", "ResBossHPList.bytes")), updated);
            Assert.Equal(table, File.ReadAllBytes(Path.Combine(data, "Table", "ResBossHPList.bytes")));
            Assert.Contains("\"2.0.1\"", File.ReadAllText(Path.Combine(data, "version.txt")));
            // The start goes on into the cut scene, which reads the unzipped table.
            Assert.Contains("StartLoadSys", updated);
            Assert.Contains("game enter", updated);
            Assert.DoesNotContain("no table file ResBossHPList.bytes", updated);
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
    /// The background download of a small build (its download_config.json lists the assets package): the download
    /// address is the game's setting ResClientImportValueList 28 (StreamingAssets/TableData), which points at the
    /// server stand-in's HTTP part. In the main city, download_btn offers the download (download_ui_window: 0 %,
    /// the reward's items); stopbtn fetches the package and unpacks it into the data folder. The portrait window's
    /// check (btn_checkAssets) asks first (downloadtip_ui_window); a package damaged since is found bad, so the
    /// download is offered again and fetched anew. Then awardbtn takes the reward (the server adds it to the bag;
    /// wancheng_ui_window shows it) and the main city's download_btn goes, also on a later start.
    /// </summary>
    [Fact]
    public void TheBackgroundDownloadFetchesTheAssetsPackageFromTheGamesAddressAndItsRewardReachesTheBag()
    {
        string http = Path.Combine(Path.GetTempPath(), "http-" + Guid.NewGuid().ToString("N"));
        string folder = Path.Combine(http, "DownLoad", "android", "2.0.0");
        Directory.CreateDirectory(folder);
        byte[] package = Zip("Extra/notes.txt", Encoding.UTF8.GetBytes("from the package"));
        File.WriteAllBytes(Path.Combine(folder, "AssetPackage.zip"), package);
        string data = StartRun.CopyData();
        File.WriteAllText(Path.Combine(data, "StreamingAssets", "download_config.json"),
            "{\"list\":[{\"name\":\"AssetPackage.zip\",\"md5\":\"" + Convert.ToHexString(MD5.HashData(package)).ToLowerInvariant() +
            "\",\"size\":" + package.Length + "}]}");

        Process server = StartRun.StartProgram("GameServer", "--http \"" + http + "\"", "ready:", 170);
        Process p = null;
        string log = "";
        try
        {
            p = StartRun.Begin(data);
            string offer = Screen(p,
                "frames 3\nframes 200\nkey Space\nframes 30\ntype UserName loader\nclick loginBtn\nframes 200\n" +
                "click btn_enter\nframes 300\nclick item2\ntype input_name Lou\nclick btn_enter\nframes 600\n" +
                "click download_btn\nframes 30");
            string done = Screen(p, "click download_ui_window/stopbtn\nframes 150");
            string ask = Screen(p, "click download_ui_window/closebtn\nframes 10\nclick ico_head\nframes 30\nclick myid_ui_window/btn_checkAssets\nframes 30");
            File.WriteAllText(Path.Combine(data, "AssetsPackage", "AssetPackage.zip"), "damaged");
            string again = Screen(p, "click downloadtip_ui_window/YesBtn\nframes 60\nclick myid_ui_window/btn_close\nframes 10\nclick download_btn\nframes 30");
            string anew = Screen(p, "click download_ui_window/stopbtn\nframes 150");
            string reward = Screen(p, "click download_ui_window/awardbtn\nframes 60");
            StartRun.Send(p, null);
            StartRun.Finish(p, 60);
            // A later start: the reward's state comes after the main city's window is up, which hides the button.
            p = StartRun.Begin(data);
            string later = Screen(p, "frames 30\nclick loginBtn\nframes 100\nclick btn_enter\nframes 300");
            StartRun.Send(p, null);
            StartRun.Finish(p, 60);

            Assert.Contains("  label download: Downloaded 0.00%\n  button quality0\n  label num: 5000\n  button quality1\n  label num: 2\n", offer);
            Assert.Contains("  label btn_title: Download\n", offer);
            Assert.Contains("  label download_complete: Download complete\n", done);
            Assert.Contains("  label btn_title: Downloaded\n", done);
            Assert.Equal("from the package", File.ReadAllText(Path.Combine(data, "Extra", "notes.txt")));
            Assert.Contains("  label topContent: Check the downloaded resources now?\n  button YesBtn\n", ask);
            Assert.Contains("  label btn_title: Download\n", again);
            Assert.DoesNotContain("download_complete", again);
            Assert.Contains("  label download: Downloaded 0.00%\n", again);
            Assert.Contains("  label download_complete: Download complete\n", anew);
            Assert.Contains("  label txt: [ffffff]5000\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x5000\n  label txt: [ffffff]2\n  label name: Spirit Bead\n", reward);
            Assert.Contains("  button download_btn\n", anew);
            Assert.DoesNotContain("  button download_btn\n", reward);
            Assert.Contains("label playerNameLabel: Lou", later);
            Assert.DoesNotContain("  button download_btn\n", later);
            Assert.Equal(package, File.ReadAllBytes(Path.Combine(data, "AssetsPackage", "AssetPackage.zip")));
        }
        finally
        {
            if (p != null && !p.HasExited) StartRun.Stop(p);
            log = StartRun.Stop(server);
            if (Directory.Exists(http)) Directory.Delete(http, true);
        }
        Assert.Contains("http 200 /DownLoad/android/2.0.0/AssetPackage.zip", log);
        Assert.Contains("download: role Lou takes the download reward, coins 6000", log);
        Directory.Delete(data, true);
    }

    /// <summary>Sends the commands, then `screen`, and returns that screen (the next command's echo ends it).</summary>
    static string Screen(Process p, string commands)
    {
        int from = StartRun.Peek(p).Length;
        StartRun.Send(p, commands + "\nscreen\nframes 1");
        int at = StartRun.WaitFor(p, "> screen\n", from, 120);
        int end = StartRun.WaitFor(p, "> frames 1\n", at);
        return StartRun.Peek(p).Substring(at, end - at).Replace("\r", "");
    }

    [Fact]
    public void VersionsCompareByTheirNumbersPartByPart()
    {
        // The update takes a package only when its version is above the build's resources: 2.0.10 is newer than 2.0.9.
        Assert.True(Version.GetVersion("2.0.10") > Version.GetVersion("2.0.9"));
        Assert.True(Version.GetVersion("2.1") > Version.GetVersion("2.0.99"));
        Assert.Equal(Version.GetVersion("2.0.0"), Version.GetVersion("2.0"));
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
