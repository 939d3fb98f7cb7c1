using System;
using System.Diagnostics;
using System.IO;
using System.Text;

/// <summary>
/// Runs the built start (start/) as its own process, the way a player runs the game: on a temp copy of
/// run-data, with device commands from a file, and gives back what it printed. StartProgram starts another
/// built program of the solution (the game-server stand-in) the same way.
/// </summary>
public static class StartRun
{
    /// <summary>The repository's folder (the one holding run-data and Game.slnx).</summary>
    public static string RepoRoot
    {
        get
        {
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "Game.slnx")) && Directory.Exists(Path.Combine(d.FullName, "run-data"))) return d.FullName;
            }
            throw new DirectoryNotFoundException("no Game.slnx above " + AppContext.BaseDirectory);
        }
    }

    /// <summary>A fresh temp folder holding a copy of run-data.</summary>
    public static string CopyData()
    {
        string to = Path.Combine(Path.GetTempPath(), "run-" + Guid.NewGuid().ToString("N"));
        Copy(new DirectoryInfo(Path.Combine(RepoRoot, "run-data")), to);
        return to;
    }

    static void Copy(DirectoryInfo from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (FileInfo f in from.GetFiles()) f.CopyTo(Path.Combine(to, f.Name));
        foreach (DirectoryInfo d in from.GetDirectories()) Copy(d, Path.Combine(to, d.Name));
    }

    /// <summary>
    /// Runs the start on the data folder (a new copy of run-data when null) with the commands (one a line) and
    /// returns its output (standard output, then standard error).
    /// </summary>
    public static string Run(string commands, string dataFolder = null, int timeoutSeconds = 180)
    {
        if (dataFolder == null) dataFolder = CopyData();
        string file = Path.Combine(dataFolder, "commands.txt");
        File.WriteAllText(file, commands, new UTF8Encoding(false));
        using (Process p = StartProgram("start", Quote(dataFolder) + " " + Quote(file)))
        {
            return Finish(p, timeoutSeconds);
        }
    }

    /// <summary>For RunUntil: waits until the main city is entered again (its loading logged by the game), then 100 frames.</summary>
    public const string BackInTheCity = "#until [DataEye] login ELE_MainCityLoading\nframes 100\n";

    /// <summary>
    /// Runs the start as Run does, but a line "#until TEXT" among the commands (a comment to the start) waits for what
    /// comes in its own time (a server's answer): the start runs 10 frames at a time until its output, from the command
    /// before that line on, shows TEXT (or the given server's output does, from the command on: what the server logs of
    /// a report that the screen doesn't show); it fails with the output when that has not come within maxFrames.
    /// </summary>
    public static string RunUntil(string commands, string dataFolder = null, int timeoutSeconds = 180, int maxFrames = 1800,
        Process server = null)
    {
        Process p = Begin(dataFolder);
        try
        {
            int from = 0;
            string chunk = "";
            foreach (string line in commands.Replace("\r", "").Split('\n'))
            {
                if (!line.StartsWith("#until ", StringComparison.Ordinal))
                {
                    chunk += line + "\n";
                    continue;
                }
                string[] sent = chunk.Trim('\n').Split('\n');
                int serverStart = server == null ? 0 : Peek(server).Length;
                Send(p, chunk + "frames 0");
                from = WaitFor(p, "> frames 0\n", from, timeoutSeconds);
                int start = Math.Max(0, Peek(p).LastIndexOf("> " + sent[sent.Length - 1] + "\n", from - 1, StringComparison.Ordinal));
                string text = line.Substring("#until ".Length);
                for (int ran = 0; Peek(p).IndexOf(text, start, StringComparison.Ordinal) < 0 &&
                    (server == null || Peek(server).IndexOf(text, serverStart, StringComparison.Ordinal) < 0); ran += 10)
                {
                    if (ran >= maxFrames) throw new TimeoutException("no \"" + text + "\" within " + maxFrames + " frames:\n" + Peek(p));
                    Send(p, "frames 10\nframes 0");
                    from = WaitFor(p, "> frames 0\n", from);
                }
                chunk = "";
            }
            Send(p, chunk);
            Send(p, null);
            return Finish(p, timeoutSeconds);
        }
        catch (Exception)
        {
            if (s_Outputs.ContainsKey(p)) Stop(p);
            throw;
        }
    }

    /// <summary>
    /// For starts begun with Begin: runs the start 10 frames at a time until the server's output, from position `from`
    /// on, shows text (what the server logs of a request that the client sends in its own time: after a load, a fight,
    /// a connect); fails with the server's output when that has not come within maxFrames.
    /// </summary>
    public static void UntilServer(Process p, Process server, string text, int from = 0, int maxFrames = 1800)
    {
        for (int ran = 0; Peek(server).IndexOf(text, from, StringComparison.Ordinal) < 0; ran += 10)
        {
            if (ran >= maxFrames) throw new TimeoutException("no \"" + text + "\" within " + maxFrames + " frames:\n" + Peek(server));
            int at = Peek(p).Length;
            Send(p, "frames 10\nframes 0");
            WaitFor(p, "> frames 0\n", at);
        }
    }

    /// <summary>
    /// A clock file for the game server that stands at secondOfDay (UTC) now; GAMESERVER_CLOCK_FILE names it for the
    /// servers started after this (the test clears it and deletes the file at its end).
    /// </summary>
    public static string ClockFile(int secondOfDay)
    {
        double second = DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 86400;
        string clock = Path.GetTempFileName();
        File.WriteAllText(clock, (((secondOfDay - second) % 86400 + 86400) % 86400 / 3600.0).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        return clock;
    }

    /// <summary>Moves the clock of a clock file on by the hours given.</summary>
    public static void MoveClock(string clock, double hours)
    {
        System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
        File.WriteAllText(clock, (double.Parse(File.ReadAllText(clock), invariant) + hours).ToString(invariant));
    }

    /// <summary>
    /// Starts the built program of the solution's project (e.g. "start", "GameServer") with the arguments and,
    /// when readyText is given, waits until its output shows it; its output is collected; Stop (or Finish) ends it.
    /// </summary>
    public static Process StartProgram(string project, string args, string readyText = null, int timeoutSeconds = 60)
    {
        // Built programs lie side by side: artifacts/bin/<project>/<configuration>/<project>.dll.
        DirectoryInfo own = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        string dll = Path.Combine(own.Parent.Parent.FullName, project, own.Name, project + ".dll");
        if (!File.Exists(dll)) throw new FileNotFoundException("not built: " + dll);
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Quote(dll) + " " + args);
        info.WorkingDirectory = RepoRoot;
        info.UseShellExecute = false;
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        info.RedirectStandardError = true;
        info.StandardOutputEncoding = Encoding.UTF8;
        info.StandardErrorEncoding = Encoding.UTF8;
        // The game server's clock stands at noon (UTC) when it starts, unless the test names its own clock
        // (GAMESERVER_CLOCK_FILE): the bosses' hour (20:00) and the daily reset (5:00) come only to the tests that ask.
        string clock = null;
        if (project == "GameServer" && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAMESERVER_CLOCK_FILE")))
        {
            clock = Path.GetTempFileName();
            File.WriteAllText(clock, (12 - DateTime.UtcNow.TimeOfDay.TotalHours).ToString(System.Globalization.CultureInfo.InvariantCulture));
            info.Environment["GAMESERVER_CLOCK_FILE"] = clock;
        }
        Process p = new Process();
        p.StartInfo = info;
        if (clock != null) p.Exited += (s, e) => File.Delete(clock);
        p.EnableRaisingEvents = clock != null;
        StringBuilder output = new StringBuilder();
        StringBuilder errors = new StringBuilder();
        p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
        p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (errors) errors.AppendLine(e.Data); };
        p.Start();
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        s_Outputs[p] = new StringBuilder[] { output, errors };
        Stopwatch waited = Stopwatch.StartNew();
        while (readyText != null)
        {
            lock (output)
            {
                if (output.ToString().Contains(readyText)) break;
            }
            if (p.HasExited || waited.Elapsed.TotalSeconds > timeoutSeconds)
            {
                throw new TimeoutException(project + " did not show \"" + readyText + "\":\n" + Stop(p));
            }
            System.Threading.Thread.Sleep(50);
        }
        return p;
    }

    /// <summary>
    /// Starts the start on the data folder (a new copy of run-data when null) taking its device commands from standard
    /// input, so that several starts can run at once with their commands interleaved (Send, WaitFor); Finish ends it.
    /// </summary>
    public static Process Begin(string dataFolder = null)
    {
        if (dataFolder == null) dataFolder = CopyData();
        return StartProgram("start", Quote(dataFolder));
    }

    /// <summary>Gives a start begun with Begin more commands (one a line); null closes its input, so it ends.</summary>
    public static void Send(Process p, string commands)
    {
        if (commands == null)
        {
            p.StandardInput.Close();
            return;
        }
        p.StandardInput.Write(commands.Replace("\r", "").TrimEnd('\n') + "\n");
        p.StandardInput.Flush();
    }

    /// <summary>
    /// Waits until the program's standard output, from position `from` on, holds text; returns the position after it.
    /// Fails with the output so far when it has not come within the timeout.
    /// </summary>
    public static int WaitFor(Process p, string text, int from = 0, int timeoutSeconds = 60)
    {
        StringBuilder output = s_Outputs[p][0];
        Stopwatch waited = Stopwatch.StartNew();
        while (true)
        {
            lock (output)
            {
                string all = output.ToString();
                int at = from < all.Length ? all.IndexOf(text, from, StringComparison.Ordinal) : -1;
                if (at >= 0) return at + text.Length;
            }
            if (p.HasExited || waited.Elapsed.TotalSeconds > timeoutSeconds)
            {
                throw new TimeoutException("no \"" + text + "\" from " + p.StartInfo.Arguments + ":\n" + Peek(p));
            }
            System.Threading.Thread.Sleep(50);
        }
    }

    /// <summary>
    /// For starts begun with Begin: once the commands sent before have run, runs 30 frames and a `screen` at a time until
    /// the output from `from` on holds text (a login's loads, on a busy machine, outlast the frames its commands give).
    /// </summary>
    public static void UntilShown(Process p, string text, int from = 0, int maxFrames = 1800)
    {
        for (int ran = 0; ; ran += 30)
        {
            int at = Peek(p).Length;
            Send(p, ran == 0 ? "frames 0" : "frames 30\nscreen\nframes 0");
            WaitFor(p, "> frames 0\n", at, 300);
            if (Peek(p).IndexOf(text, from, StringComparison.Ordinal) >= 0) return;
            if (ran >= maxFrames) throw new TimeoutException("no \"" + text + "\" within " + maxFrames + " frames:\n" + Peek(p));
        }
    }

    /// <summary>What the program has printed so far (standard output).</summary>
    public static string Peek(Process p)
    {
        StringBuilder output = s_Outputs[p][0];
        lock (output) return output.ToString();
    }

    static readonly System.Collections.Generic.Dictionary<Process, StringBuilder[]> s_Outputs = new System.Collections.Generic.Dictionary<Process, StringBuilder[]>();

    /// <summary>Waits for the program to end by itself; fails with its output when it has not after the timeout.</summary>
    public static string Finish(Process p, int timeoutSeconds)
    {
        bool ended = p.WaitForExit(timeoutSeconds * 1000);
        if (!ended) p.Kill(true);
        p.WaitForExit();
        string text = Output(p);
        if (!ended) throw new TimeoutException(p.StartInfo.Arguments + " ran past " + timeoutSeconds + "s:\n" + text);
        return text;
    }

    /// <summary>Ends a program started with StartProgram and returns its output.</summary>
    public static string Stop(Process p)
    {
        if (!p.HasExited) p.Kill(true);
        p.WaitForExit();
        string text = Output(p);
        p.Dispose();
        return text;
    }

    static string Output(Process p)
    {
        StringBuilder[] both = s_Outputs[p];
        s_Outputs.Remove(p);
        lock (both[0]) lock (both[1]) return both[0].ToString() + both[1].ToString();
    }

    static string Quote(string s)
    {
        return "\"" + s + "\"";
    }
}
