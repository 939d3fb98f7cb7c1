using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using LitJson;
using ProtoBuf;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

/// <summary>
/// 工具: files and paths, time and text formatting, distances, components, animators, hashes.
/// Some are also called as extension methods (go.GetOrAddComponent&lt;T&gt;(), trans.SetActive(...)).
/// </summary>
public static class TortaDorTools
{
    /// <summary>
    /// The axle left out of a 2D distance.
    /// </summary>
    public enum AxleType
    {
        x = 0,
        y,
        z,
    }

    // Where downloaded (updated) files are, ending with a directory separator.
    public static string AvailablePath = null;
    // Application.streamingAssetsPath.
    public static string StreamPath = null;

    //============================== files ==============================

    /// <summary>
    /// Where the update downloads are saved: the app's persistent data folder.
    /// </summary>
    public static string GetUpdateFileSavePath()
    {
        return Application.persistentDataPath;
    }

    /// <summary>
    /// The bytes of a file, or null when it is not there.
    /// </summary>
    public static byte[] ReadFile(string path)
    {
        return ResourceSys.ReadFile(path);
    }

    /// <summary>
    /// The bytes of a file read through a stream, or null when it is not there.
    /// </summary>
    public static byte[] ReadFileStream(string path)
    {
        return ResourceSys.ReadFileStream(path);
    }

    /// <summary>
    /// The text of Lua file fileName: the downloaded copy under AvailablePath/Lua when there,
    /// else the shipped one under StreamPath/Lua; null when neither is there.
    /// </summary>
    public static string ReadLua(string fileName)
    {
        byte[] data = ReadFileStream(Path.Combine(AvailablePath ?? "", "Lua", fileName));
        if (data == null)
        {
            data = ReadFile(Path.Combine(StreamPath ?? Application.streamingAssetsPath, "Lua", fileName));
        }
        return data == null ? null : Encoding.UTF8.GetString(data);
    }

    /// <summary>
    /// Reads message T saved by SaveFile under the persistent data folder.
    /// </summary>
    public static T LoadFile<T>(string fileName)
    {
        return tortador.TortaDorTools.LoadFile<T>(fileName);
    }

    /// <summary>
    /// Saves message data under the persistent data folder.
    /// </summary>
    public static void SaveFile<T>(string fileName, T data)
    {
        tortador.TortaDorTools.SaveFile<T>(fileName, data);
    }

    /// <summary>
    /// MD5 (hex) of a map's file, sent with a finished level so the server can check the map.
    /// </summary>
    public static string getFileHash(string mapName)
    {
        string path = (AvailablePath ?? "") + "Map/" + mapName;
        byte[] data = ReadFile(path);
        if (data == null)
        {
            data = ReadFile((StreamPath ?? Application.streamingAssetsPath) + "/Map/" + mapName);
        }
        if (data == null)
        {
            return "";
        }
        using (MD5 md5 = MD5.Create())
        {
            return ToHex(md5.ComputeHash(data));
        }
    }

    /// <summary>
    /// Whether every asset loads from asset bundles (not from the editor's resources).
    /// </summary>
    public static bool CheckLoadAllAB()
    {
        return Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor;
    }

    //============================== logs ==============================

    private static Dictionary<string, Stopwatch> ms_campTimes = new Dictionary<string, Stopwatch>();

    /// <summary>
    /// The first call with a tag starts timing it; the next logs the time passed and ends it.
    /// </summary>
    public static void LogCampTime(string tag)
    {
        lock (ms_campTimes)
        {
            Stopwatch sw;
            if (ms_campTimes.TryGetValue(tag, out sw))
            {
                ms_campTimes.Remove(tag);
                CDebug.Log("[Time] " + tag + " " + sw.ElapsedMilliseconds + "ms");
            }
            else
            {
                ms_campTimes.Add(tag, Stopwatch.StartNew());
            }
        }
    }

    public static void PvpDebug(params object[] args)
    {
        StringBuilder sb = new StringBuilder("[PVP]");
        for (int i = 0; i < args.Length; ++i)
        {
            sb.Append(' ').Append(args[i]);
        }
        CDebug.Log(sb.ToString());
    }

    //============================== time ==============================

    private static readonly DateTime ms_unixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static long GetNowUnixTime()
    {
        return (long)(DateTime.UtcNow - ms_unixStart).TotalSeconds;
    }

    /// <summary>
    /// The local date of a Unix time.
    /// </summary>
    public static DateTime ConvertIntDateTime(long time)
    {
        return ms_unixStart.AddSeconds(time).ToLocalTime();
    }

    /// <summary>
    /// Seconds from Unix time to the server's now.
    /// </summary>
    public static long GetTimeInterval(long time)
    {
        return TimerSys.Instance.GetCurrentDateTimeLong() - time;
    }

    /// <summary>
    /// A Unix time as the server's "yyyy-MM-dd HH:mm".
    /// </summary>
    public static string GetTimeStr(long time)
    {
        DateTime date = TimerSys.Instance.GetDateByUtcTime(time);
        return date.ToString("yyyy-MM-dd HH:mm");
    }

    private static string D2(long v)
    {
        return v.ToString("D2");
    }

    /// <summary>
    /// Seconds as "HH:MM:SS".
    /// </summary>
    public static string GetSecToStr(long sec)
    {
        if (sec < 0)
        {
            sec = 0;
        }
        return D2(sec / 3600) + ":" + D2(sec % 3600 / 60) + ":" + D2(sec % 60);
    }

    /// <summary>
    /// Seconds as "MM:SS".
    /// </summary>
    public static string GetSecToMSStr(long sec)
    {
        if (sec < 0)
        {
            sec = 0;
        }
        return D2(sec / 60) + ":" + D2(sec % 60);
    }

    /// <summary>
    /// Seconds as "HH:MM".
    /// </summary>
    public static string GetSecToHMStr(long sec)
    {
        if (sec < 0)
        {
            sec = 0;
        }
        return D2(sec / 3600) + ":" + D2(sec % 3600 / 60);
    }

    /// <summary>
    /// Seconds as "M分S秒".
    /// </summary>
    public static string GetTimeStrMinSec(float time)
    {
        long sec = time < 0 ? 0 : (long)time;
        return (sec / 60) + "分" + (sec % 60) + "秒";
    }

    /// <summary>
    /// Seconds since midnight as "HH:MM".
    /// </summary>
    public static string GetTimeStrHourMin(float time)
    {
        long sec = time < 0 ? 0 : (long)time;
        return D2(sec / 3600 % 24) + ":" + D2(sec % 3600 / 60);
    }

    /// <summary>
    /// Seconds as "H小时M分S秒".
    /// </summary>
    public static string GetTimeStrHourMinSec(float time)
    {
        long sec = time < 0 ? 0 : (long)time;
        return (sec / 3600) + "小时" + (sec % 3600 / 60) + "分" + (sec % 60) + "秒";
    }

    /// <summary>
    /// Seconds as "D天H小时M分".
    /// </summary>
    public static string GetTimeStrDayHourMin(float time)
    {
        long sec = time < 0 ? 0 : (long)time;
        return (sec / 86400) + "天" + (sec % 86400 / 3600) + "小时" + (sec % 3600 / 60) + "分";
    }

    /// <summary>
    /// Seconds as "D天H小时M分S秒".
    /// </summary>
    public static string GetTimeStrDayHourMinSec(float time)
    {
        long sec = time < 0 ? 0 : (long)time;
        return (sec / 86400) + "天" + (sec % 86400 / 3600) + "小时" + (sec % 3600 / 60) + "分" + (sec % 60) + "秒";
    }

    /// <summary>
    /// Time left in its largest units: days and hours, hours and minutes, or minutes and
    /// seconds (with showSec false, minutes only).
    /// </summary>
    public static string GetLeftTimeStr(int time, bool showSec = true)
    {
        if (time < 0)
        {
            time = 0;
        }
        if (time >= 86400)
        {
            return (time / 86400) + "天" + (time % 86400 / 3600) + "小时";
        }
        if (time >= 3600)
        {
            return (time / 3600) + "小时" + (time % 3600 / 60) + "分";
        }
        if (!showSec)
        {
            return Math.Max(1, (time + 59) / 60) + "分";
        }
        return (time / 60) + "分" + (time % 60) + "秒";
    }

    /// <summary>
    /// Time left in its largest unit only.
    /// </summary>
    public static string GetLeftTimeStrShortFormat(int time)
    {
        if (time < 0)
        {
            time = 0;
        }
        if (time >= 86400)
        {
            return (time / 86400) + "天";
        }
        if (time >= 3600)
        {
            return (time / 3600) + "小时";
        }
        if (time >= 60)
        {
            return (time / 60) + "分";
        }
        return time + "秒";
    }

    //============================== text ==============================

    private static readonly string[] ms_chineseDigits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

    /// <summary>
    /// A number in Chinese numerals: 3 gives "三", 12 gives "十二", 25 gives "二十五".
    /// </summary>
    public static string GetChineseNumeric(int num)
    {
        if (num < 0)
        {
            return "负" + GetChineseNumeric(-num);
        }
        if (num < 10)
        {
            return ms_chineseDigits[num];
        }
        if (num < 100)
        {
            int tens = num / 10;
            int ones = num % 10;
            return (tens == 1 ? "" : ms_chineseDigits[tens]) + "十" + (ones == 0 ? "" : ms_chineseDigits[ones]);
        }
        return num.ToString();
    }

    /// <summary>
    /// Display width of a text: a character outside ASCII counts 2.
    /// </summary>
    public static int GetCharacterCount(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }
        int count = 0;
        for (int i = 0; i < str.Length; ++i)
        {
            count += str[i] < 128 ? 1 : 2;
        }
        return count;
    }

    /// <summary>
    /// Substring that never runs past the text's end.
    /// </summary>
    public static string EZSubString(string str, int start, int length)
    {
        if (string.IsNullOrEmpty(str) || start >= str.Length || length <= 0)
        {
            return "";
        }
        if (start < 0)
        {
            start = 0;
        }
        if (start + length > str.Length)
        {
            length = str.Length - start;
        }
        return str.Substring(start, length);
    }

    public static bool IsNumString(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }
        for (int i = 0; i < str.Length; ++i)
        {
            if (str[i] < '0' || str[i] > '9')
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The text without NGUI colour tags ([ff0000] ... [-]).
    /// </summary>
    public static string GetNoColorStr(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        return Regex.Replace(str, @"\[([0-9a-fA-F]{6}|-)\]", "");
    }

    /// <summary>
    /// A name coloured for the country border: 1 yellow, 0 grey, others white.
    /// </summary>
    public static string GetCountryBorderTextMeshNameColor(int type, string name)
    {
        if (type == 1)
        {
            return "[ffd800]" + name + "[-]";
        }
        if (type == 0)
        {
            return "[a0a0a0]" + name + "[-]";
        }
        return "[ffffff]" + name + "[-]";
    }

    /// <summary>
    /// "RRGGBB" to a colour.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color(r / 255f, g / 255f, b / 255f, 1f);
    }

    public static bool JsonDataContainsKey(JsonData data, string key)
    {
        if (data == null || !data.IsObject)
        {
            return false;
        }
        return data.ContainsKey(key);
    }

    //============================== hashes and codes ==============================

    private static string ToHex(byte[] data)
    {
        StringBuilder sb = new StringBuilder(data.Length * 2);
        for (int i = 0; i < data.Length; ++i)
        {
            sb.Append(data[i].ToString("x2"));
        }
        return sb.ToString();
    }

    /// <summary>
    /// MD5 (hex) of the file at path; "" when it is not there.
    /// </summary>
    public static string GenMD5(string path)
    {
        byte[] data = ReadFileStream(path);
        if (data == null)
        {
            return "";
        }
        using (MD5 md5 = MD5.Create())
        {
            return ToHex(md5.ComputeHash(data));
        }
    }

    /// <summary>
    /// HMAC-SHA1 of the text with key, Base64.
    /// </summary>
    public static string GenHmacSha1Sign(string src, string key)
    {
        using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(key)))
        {
            return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(src)));
        }
    }

    /// <summary>
    /// HMAC-SHA1 of the parameters as "k1=v1&amp;k2=v2" with keys in order, Base64.
    /// </summary>
    public static string GenHmacSha1Sign(Dictionary<string, string> param, string key)
    {
        List<string> keys = new List<string>(param.Keys);
        keys.Sort(string.CompareOrdinal);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < keys.Count; ++i)
        {
            if (i > 0)
            {
                sb.Append('&');
            }
            sb.Append(keys[i]).Append('=').Append(param[keys[i]]);
        }
        return GenHmacSha1Sign(sb.ToString(), key);
    }

    public static string GenUrlCode(string str)
    {
        return Uri.EscapeDataString(str ?? "");
    }

    private static readonly byte[] ms_luaDesKey = Encoding.ASCII.GetBytes("TortaDor");

    /// <summary>
    /// A Lua number kept scrambled: its 8 bytes are one DES block (the client's own key), read back
    /// as a number. LuaDecryptDES gives the number back.
    /// </summary>
    public static double LuaEncryptDES(double value)
    {
        return LuaDES(value, true);
    }

    public static double LuaDecryptDES(double value)
    {
        return LuaDES(value, false);
    }

    private static double LuaDES(double value, bool encrypt)
    {
        using (DES des = DES.Create())
        {
            des.Key = ms_luaDesKey;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.None;
            byte[] block = BitConverter.GetBytes(value);
            ICryptoTransform transform = encrypt ? des.CreateEncryptor() : des.CreateDecryptor();
            return BitConverter.ToDouble(transform.TransformFinalBlock(block, 0, block.Length), 0);
        }
    }

    //============================== maths ==============================

    /// <summary>
    /// Distance leaving out one axle (y by default: the distance on the ground).
    /// </summary>
    public static float Get2DDistance(Vector3 a, Vector3 b, AxleType axle = AxleType.y)
    {
        switch (axle)
        {
            case AxleType.x:
                a.x = 0; b.x = 0;
                break;
            case AxleType.z:
                a.z = 0; b.z = 0;
                break;
            default:
                a.y = 0; b.y = 0;
                break;
        }
        return Vector3.Distance(a, b);
    }

    /// <summary>
    /// Ground distance between two creatures.
    /// </summary>
    public static float Get2MonsterDis(Transform a, Transform b)
    {
        return Get2DDistance(a.position, b.position, AxleType.y);
    }

    /// <summary>
    /// Whether a mover at pos going along dir has reached (or passed) targetPos. With
    /// needCheckAngelLv above 0, passing is judged by the direction to the target turning away
    /// from dir; otherwise only by being within 0.1.
    /// </summary>
    public static bool IsGetPosition(Vector3 pos, Vector3 targetPos, Vector3 dir, int needCheckAngelLv = 0)
    {
        Vector3 toTarget = targetPos - pos;
        toTarget.y = 0;
        if (toTarget.magnitude < 0.1f)
        {
            return true;
        }
        if (needCheckAngelLv > 0)
        {
            dir.y = 0;
            return Vector3.Dot(toTarget, dir) <= 0;
        }
        return false;
    }

    /// <summary>
    /// The first two numbers of a list as a vector (missing ones are 0).
    /// </summary>
    public static Vector2 ListToVect2(List<int> list)
    {
        Vector2 v = Vector2.zero;
        if (list != null)
        {
            if (list.Count > 0) v.x = list[0];
            if (list.Count > 1) v.y = list[1];
        }
        return v;
    }

    /// <summary>
    /// Damage formulas: param is (level, coef0, coef1).
    /// 1: coef0 + coef1 * level; 2: coef0 * level^2 + coef1; 3: coef0 * level * coef1;
    /// any other: coef0.
    /// </summary>
    public static float CalculateByFormulaID(int formulaID, float[] param)
    {
        float level = param.Length > 0 ? param[0] : 0;
        float c0 = param.Length > 1 ? param[1] : 0;
        float c1 = param.Length > 2 ? param[2] : 0;
        switch (formulaID)
        {
            case 1:
                return c0 + c1 * level;
            case 2:
                return c0 * level * level + c1;
            case 3:
                return c0 * level * c1;
            default:
                return c0;
        }
    }

    //============================== objects ==============================

    public static T GetComponent<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        return go.GetComponent<T>();
    }

    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }

    public static void SetActive(GameObject go, bool active = true)
    {
        if (go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }

    public static void SetActive(this Transform trans, bool active)
    {
        if (trans != null)
        {
            SetActive(trans.gameObject, active);
        }
    }

    public static void SetLayerRecursive(Transform trans, int layer)
    {
        if (trans == null)
        {
            return;
        }
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; ++i)
        {
            SetLayerRecursive(trans.GetChild(i), layer);
        }
    }

    public static void SetCameraDepth(Camera cam, float depth)
    {
        if (cam != null)
        {
            cam.depth = depth;
        }
    }

    public static void SetCameraDepth(Transform trans, float depth)
    {
        if (trans != null)
        {
            SetCameraDepth(trans.GetComponent<Camera>(), depth);
        }
    }

    /// <summary>
    /// Stops and hides every particle system under go.
    /// </summary>
    public static void HidePlayerPartilce(this GameObject go)
    {
        if (go == null)
        {
            return;
        }
        ParticleSystem[] particles = go.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; ++i)
        {
            particles[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Whether any collider whose name has tag lies within a sphere of diameter size around
    /// trans, on the layers of mask.
    /// </summary>
    public static bool CheckHasCollider(Transform trans, float size, int mask, string tag)
    {
        Collider[] colliders = Physics.OverlapSphere(trans.position, size * 0.5f, mask);
        for (int i = 0; i < colliders.Length; ++i)
        {
            if (colliders[i] != null && colliders[i].transform != trans && colliders[i].name.Contains(tag))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shows effect fxName (a skill item) at trans + offset for time seconds.
    /// </summary>
    public static GameObject AddFx(string fxName, float time, Transform trans, Vector3 offset)
    {
        GameObject fx = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, fxName) as GameObject;
        if (fx == null)
        {
            return null;
        }
        fx.SetActive(true);
        fx.transform.parent = trans;
        fx.transform.localPosition = offset;
        GameObject.Destroy(fx, time);
        return fx;
    }

    /// <summary>
    /// Moves from to where to is in time seconds, then calls onFinished.
    /// </summary>
    public static TweenPosition AddTweenPosition(Transform from, Transform to, double time, EventDelegate.Callback onFinished)
    {
        Vector3 dest = from.parent == null ? to.position : from.parent.InverseTransformPoint(to.position);
        TweenPosition tp = TweenPosition.Begin(from.gameObject, (float)time, dest);
        if (onFinished != null)
        {
            EventDelegate.Add(tp.onFinished, onFinished, true);
        }
        return tp;
    }

    /// <summary>
    /// The light map texture name in folder path.
    /// </summary>
    public static Object GetLightMap(string path, string name)
    {
        return Resources.Load(path + name);
    }

    /// <summary>
    /// Makes tex the main city's light map.
    /// </summary>
    public static void SetMainCityLightingMap(Texture2D tex)
    {
        if (tex == null)
        {
            return;
        }
        LightmapData data = new LightmapData();
        data.lightmapColor = tex;
        LightmapSettings.lightmaps = new LightmapData[] { data };
    }

    public static void IOSDefaultFPS()
    {
        Application.targetFrameRate = GameRoot.ms_uiFPS;
    }

    public static void IOSIntelligentFPS()
    {
        Application.targetFrameRate = GameRoot.ms_gameFPS;
    }

    //============================== animators ==============================

    /// <summary>
    /// The animator controller of a monster model for a use: the model's own for All, else the
    /// model's with the use appended (e.g. "xiongmao_UI").
    /// </summary>
    public static string GetMosnterAnimatorName(string model, PlayerAnimatorType type)
    {
        if (string.IsNullOrEmpty(model))
        {
            return null;
        }
        if (type == PlayerAnimatorType.All)
        {
            return model;
        }
        return model + "_" + type;
    }

    /// <summary>
    /// The animator controller of a player model for a sex and a use.
    /// </summary>
    public static string GetPlayerAnimName(string model, int sex, PlayerAnimatorType type)
    {
        if (string.IsNullOrEmpty(model))
        {
            return null;
        }
        string name = model + (sex == 1 ? "_nan" : "_nv");
        if (type == PlayerAnimatorType.All)
        {
            return name;
        }
        return name + "_" + type;
    }

    private static void SetAnimator(GameObject go, RessType ressType, string controllerName, TortaDorMonoBehaviour parentObj = null)
    {
        if (go == null || string.IsNullOrEmpty(controllerName))
        {
            return;
        }
        Animator animator = go.GetComponentInChildren<Animator>();
        if (animator == null)
        {
            return;
        }
        RuntimeAnimatorController controller = ResourceMgr.InitAsset(ressType, controllerName, RessStorgeType.RST_Never, parentObj) as RuntimeAnimatorController;
        if (controller != null)
        {
            animator.runtimeAnimatorController = controller;
        }
    }

    /// <summary>
    /// Gives a monster model its animator controller; parentObj, when given, keeps track of the
    /// controller loaded for it.
    /// </summary>
    public static void InitMonsterAnimator(this GameObject go, string model, PlayerAnimatorType type = PlayerAnimatorType.All, TortaDorMonoBehaviour parentObj = null)
    {
        SetAnimator(go, RessType.RT_MonsterUIController, GetMosnterAnimatorName(model, type), parentObj);
    }

    public static void InitPlayerAnimator(GameObject go, string model, int sex, PlayerAnimatorType type)
    {
        SetAnimator(go, RessType.RT_WeanponController, GetPlayerAnimName(model, sex, type));
    }

    public static void InitMountAnimator(GameObject go, string controllerName, PlayerAnimatorType type)
    {
        SetAnimator(go, RessType.RT_MonsterUIController, GetMosnterAnimatorName(controllerName, type));
    }

    public static void InitPetAnimator(GameObject go, string controllerName)
    {
        SetAnimator(go, RessType.RT_PetAinmController, controllerName);
    }

    /// <summary>
    /// The model of a weapon (its table row's model).
    /// </summary>
    public static string GetWeaponName(zenrelin.ResItem equip)
    {
        if (equip == null || equip.model == null || equip.model.Count == 0)
        {
            return null;
        }
        return equip.model[0];
    }
}
