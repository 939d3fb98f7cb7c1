// The start: the host's part of running the game, as the engine does when it loads the first scene, and the device
// (screen and touch). It points the app's folders at the data folder, creates the object `_GameRoot` with its
// `GameRoot` component, then reads device commands, one a line, from the command file (else standard input) and
// runs frames between them; it exits at the end of the commands.
//   dotnet run --project start -- [data folder] [command file]
//   dotnet run --project start -- <frames> [data folder]        (only runs that many frames)
// Commands ('#' starts a comment line):
//   frames N              run N frames (a frame lasts at least 1/120 s of real time, so the game's threads and the
//                         servers keep pace; the game's clock steps 1/30 s a frame)
//   click NAME            touch the active object named NAME (depth-first over the scene), or
//   click WINDOW/NAME     the one under the open window WINDOW (WINDOW/A/NAME: under the first A of the window, and
//                         so on): OnPress(true), 0.1 s of frames, OnPress(false) and OnClick to its behaviours, as
//                         NGUI's camera sends them (UIButtonMessage, UIButton, UIEventListener, UIToggle and
//                         UIPopupList act on them), then 0.2 s of frames
//   type NAME TEXT        put TEXT into the UIInput of NAME (or WINDOW/NAME): its value (onChange), then its
//                         submit (onSubmit, OnSubmit), then a frame
//   key KEY               the key (KeyCode name) down for the next frame, and that frame
//   stick X Y NAME        hold the on-screen joystick NAME (an EasyJoystick, e.g. "Move Joystick"; the rest of the
//                         line) deflected by X, Y (-1..1 each; 0 0 lets it go), then a frame
//   press NAME            put a finger down on NAME (paths as for click) and keep it there: OnPress(true) as
//   release NAME          NGUI's camera sends it, then a frame; release lifts it: OnPress(false) and OnClick, then
//                         a frame (a press and hold, e.g. recording a voice message, is press, frames, release)
//   screen                print the open windows: "[window] NAME" (" (hidden)" added when no enabled camera draws
//                         its layer, as under a full-screen window), then below it, in tree order, "  label NAME: TEXT"
//                         for each active label, "  input NAME: VALUE" for each active text field and
//                         "  button NAME" for each active clickable (UIButton, UIButtonMessage, UIEventListener,
//                         UIPopupList or UIToggle, enabled; a toggle adds " (on)" or " (off)"); objects of a window
//                         nested in another are listed under the nested one
//   drop NAME             the game's connection NAME ("pvp": the area server's, "main": the logic server's) loses its
//                         link, as when the device's network goes: its socket is shut under it, then a frame
// Each command is echoed first as "> command"; a command that finds nothing prints "! ..." and the run goes on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        int frames;
        if (args.Length > 0 && int.TryParse(args[0], out frames))
        {
            Begin(args.Length > 1 ? args[1] : null);
            Frames(frames);
            Environment.Exit(0);
        }
        Begin(args.Length > 0 ? args[0] : null);
        TextReader input = args.Length > 1 ? new StreamReader(args[1], Encoding.UTF8) : Console.In;
        string line;
        while (!EngineLoop.QuitRequested && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line[0] == '#') continue;
            Console.Out.WriteLine("> " + line);
            Run(line);
            Console.Out.Flush();
        }
        // Network threads of the game must not keep the process alive.
        Environment.Exit(0);
        return 0;
    }

    static void Begin(string root)
    {
        if (root == null) root = Path.Combine(Directory.GetCurrentDirectory(), "run-data");
        Application.SetPaths(Path.GetFullPath(root));
        var go = new GameObject(GameRoot.cRootName);
        go.AddComponent<GameRoot>();
    }

    static void Run(string line)
    {
        string[] parts = line.Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "frames":
                int n;
                if (!int.TryParse(arg, out n)) Say("frames needs a number");
                else Frames(n);
                break;
            case "click":
                Click(arg);
                break;
            case "type":
                string[] nameText = arg.Split(new char[] { ' ' }, 2);
                TypeText(nameText[0], nameText.Length > 1 ? nameText[1] : "");
                break;
            case "key":
                KeyCode key;
                if (!Enum.TryParse(arg, out key)) Say("no key " + arg);
                else
                {
                    Input.PressKey(key);
                    Frames(1);
                }
                break;
            case "stick":
                Stick(arg);
                break;
            case "screen":
                Screen();
                break;
            case "drop":
                Drop(arg);
                break;
            case "press":
            case "release":
                GameObject held = Find(arg, parts[0] == "press");
                if (held == null) break;
                SendTouch(held, "OnPress", parts[0] == "press");
                if (parts[0] == "release") SendTouch(held, "OnClick", null);
                Frames(1);
                break;
            default:
                Say("unknown command " + parts[0]);
                break;
        }
    }

    // A frame lasts at least this much real time (the game's clock steps 1/30 s a frame): the game's own threads
    // (table loading) and the servers it talks to keep pace with the frames as on a device, four times as fast.
    const double MinFrameSeconds = 1.0 / 120.0;

    static void Frames(int n)
    {
        for (int i = 0; i < n && !EngineLoop.QuitRequested; i++)
        {
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            EngineLoop.Step();
            double wait = MinFrameSeconds - clock.Elapsed.TotalSeconds;
            if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
        }
    }

    static void Say(string text)
    {
        Console.Out.WriteLine("! " + text);
    }

    // ---------- finding ----------

    static List<GameObject> Roots()
    {
        List<GameObject> roots = new List<GameObject>();
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            if (t.parent == null) roots.Add(t.gameObject);
        }
        return roots;
    }

    static GameObject FindActive(GameObject go, string name, bool touch = false)
    {
        if (!go.activeInHierarchy) return null;
        if (go.name == name && (!touch || Touchable(go))) return go;
        foreach (Transform child in go.transform)
        {
            GameObject found = FindActive(child.gameObject, name, touch);
            if (found != null) return found;
        }
        return null;
    }

    // NGUI's camera touches an object only through an enabled collider, when it has one.
    static bool Touchable(GameObject go)
    {
        Collider c = go.GetComponent<Collider>();
        return c == null || c.enabled;
    }

    // Each window object once: the main city's window carries its Lua part (SceneBaseWindow.InitLua's
    // WindowBaseLua), a second WindowRoot, on its own object.
    static List<WindowRoot> OpenWindows()
    {
        List<WindowRoot> windows = new List<WindowRoot>();
        foreach (WindowRoot w in UnityEngine.Object.FindObjectsOfType<WindowRoot>())
        {
            if (!windows.Exists(x => x.gameObject == w.gameObject)) windows.Add(w);
        }
        return windows;
    }

    // NAME: the first active object of that name, depth-first over the scene; WINDOW/NAME: the first under the
    // open window WINDOW; WINDOW/A/NAME: the first NAME under the first A under the window.
    // For a touch (click, press) the object found is the first whose collider, if it has one, is enabled.
    static GameObject Find(string path, bool touch = false)
    {
        string[] names = path.Split('/');
        if (names.Length == 1)
        {
            foreach (GameObject root in Roots())
            {
                GameObject found = FindActive(root, path, touch);
                if (found != null) return found;
            }
            if (touch && Find(path) != null) Say(path + "'s collider is off");
            else if (!touch) Say("no active object " + path);
            return null;
        }
        foreach (WindowRoot w in OpenWindows())
        {
            if (w.gameObject.name != names[0]) continue;
            GameObject at = w.gameObject;
            for (int i = 1; i < names.Length; i++)
            {
                GameObject found = null;
                bool last = touch && i == names.Length - 1;
                foreach (Transform child in at.transform)
                {
                    found = FindActive(child.gameObject, names[i], last);
                    if (found != null) break;
                }
                if (found == null)
                {
                    if (last) foreach (Transform child in at.transform)
                    {
                        if (FindActive(child.gameObject, names[i]) == null) continue;
                        Say(path + "'s collider is off");
                        return null;
                    }
                    Say("no active object " + names[i] + " under " + string.Join("/", names, 0, i));
                    return null;
                }
                at = found;
            }
            return at;
        }
        Say("no open window " + names[0]);
        return null;
    }

    // ---------- touch ----------

    static void Click(string path)
    {
        GameObject go = Find(path, true);
        if (go == null) return;
        SendTouch(go, "OnPress", true);
        RunFor(TapSeconds);
        if (go != null && go.activeInHierarchy)
        {
            SendTouch(go, "OnPress", false);
            SendTouch(go, "OnClick", null);
        }
        RunFor(AfterTapSeconds);
    }

    // A tap as a finger makes it: held a tenth of a second, and the next one no sooner than a fifth after it
    // (the windows refuse clicks closer than that).
    const float TapSeconds = 0.1f;
    const float AfterTapSeconds = 0.2f;

    static void RunFor(float seconds)
    {
        int n = Math.Max(1, (int)Math.Ceiling(seconds / Time.frameStep - 0.001));
        Frames(n);
    }

    // Sends one of NGUI's touch events to the object, with UICamera's current camera and hovered object set.
    static void SendTouch(GameObject go, string message, object value)
    {
        // The UI camera that takes touches on the object's layer.
        UICamera cam = null;
        foreach (UICamera c in UICamera.list)
        {
            if (c != null && c.enabled && (c.eventReceiverMask & (1 << go.layer)) != 0)
            {
                cam = c;
                break;
            }
        }
        UICamera.current = cam;
        UICamera.currentCamera = cam != null ? cam.cachedCamera : null;
        UICamera.hoveredObject = go;
        try
        {
            go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        }
        finally
        {
            UICamera.current = null;
            UICamera.currentCamera = null;
        }
    }

    static void TypeText(string path, string text)
    {
        GameObject go = Find(path);
        if (go == null) return;
        UIInput field = go.GetComponent<UIInput>();
        if (field == null)
        {
            Say(path + " is no text field");
            return;
        }
        field.value = text;
        field.Submit();
        go.SendMessage("OnSubmit", SendMessageOptions.DontRequireReceiver);
        Frames(1);
    }

    // ---------- network ----------

    // The game's connections are CNetSys's fields (CNetConnection, named); a lost network leaves the game's socket dead
    // under it, which its reading thread finds out as the server's close.
    static void Drop(string name)
    {
        const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic;
        foreach (FieldInfo f in typeof(CNetSys).GetFields(Own))
        {
            CNetConnection conn = CNetSys.Instance != null ? f.GetValue(CNetSys.Instance) as CNetConnection : null;
            TcpClient client = conn != null && conn.Name == name
                ? typeof(CNetConnection).GetField("m_client", Own).GetValue(conn) as TcpClient : null;
            if (client != null && client.Client != null && client.Connected)
            {
                client.Client.Shutdown(SocketShutdown.Both);
                Frames(1);
                return;
            }
        }
        Say("no connection " + name);
    }

    // ---------- joystick ----------

    // "X Y NAME": the deflection of the active joystick NAME, as a thumb holds it; 0 0 lifts the thumb.
    static void Stick(string arg)
    {
        string[] parts = arg.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        float x, y;
        if (parts.Length < 3 || !float.TryParse(parts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
            || !float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
        {
            Say("stick needs X Y NAME");
            return;
        }
        GameObject go = Find(parts[2]);
        if (go == null) return;
        EasyJoystick stick = go.GetComponent<EasyJoystick>();
        if (stick == null)
        {
            Say(parts[2] + " is no joystick");
            return;
        }
        stick.JoystickTouch = new Vector2(x, y);
        Frames(1);
    }

    // ---------- screen ----------

    static void Screen()
    {
        foreach (WindowRoot w in OpenWindows())
        {
            Console.Out.WriteLine("[window] " + w.gameObject.name + (Drawn(w.gameObject) ? "" : " (hidden)"));
            foreach (Transform child in w.transform) List(child.gameObject);
        }
    }

    // Whether an enabled camera draws the object's layer.
    static bool Drawn(GameObject go)
    {
        foreach (Camera c in Camera.allCameras)
        {
            if ((c.cullingMask & (1 << go.layer)) != 0) return true;
        }
        return false;
    }

    static void List(GameObject go)
    {
        if (!go.activeInHierarchy || go.GetComponent<WindowRoot>() != null) return;
        UILabel label = go.GetComponent<UILabel>();
        if (label != null && label.enabled) Console.Out.WriteLine("  label " + go.name + ": " + OneLine(label.text));
        UIInput field = go.GetComponent<UIInput>();
        if (field != null && field.enabled) Console.Out.WriteLine("  input " + go.name + ": " + OneLine(field.value));
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null && toggle.enabled) Console.Out.WriteLine("  button " + go.name + (toggle.value ? " (on)" : " (off)"));
        else if (IsClickable(go)) Console.Out.WriteLine("  button " + go.name);
        foreach (Transform child in go.transform) List(child.gameObject);
    }

    static bool IsClickable(GameObject go)
    {
        foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
        {
            if (b.enabled && (b is UIButton || b is UIButtonMessage || b is UIEventListener || b is UIPopupList)) return true;
        }
        return false;
    }

    static string OneLine(string text)
    {
        return (text ?? "").Replace("\\", "\\\\").Replace("\n", "\\n");
    }
}
