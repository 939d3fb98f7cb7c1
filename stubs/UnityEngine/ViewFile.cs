// Stand-in of the Unity engine: the prefab and scene files that Resources.Load and Application.LoadLevel read.
// Unity's own asset format is not read; a prefab is a plain text "view" file, one object a line:
//   Name [ComponentType ...] [member=value ...]
// (a name with spaces is double-quoted, like a value).
// The tree goes by indentation (two spaces a level), '#' starts a comment line. A ComponentType is a type's short
// name, looked up across the loaded assemblies and added in order with AddComponent. `active=false`, `tag=X` and
// `layer=N` set the GameObject's; any other member=value sets the public field or property of that name on the
// first component of the line that has it (then on the object's other components), converted to its type: string,
// bool, whole and decimal numbers, enum by name, Vector2/Vector3/Color as "x,y[,z[,w]]", Material (a new material
// of the named shader), Shader (by name), AudioClip (a silent clip of that name, one second long, or SECONDS long as "NAME,SECONDS"), and a GameObject or component (the object of that name in the same view,
// depth-first). A value with spaces is double-quoted, with \" \n \\ escapes. A malformed line fails with the file
// and line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class ViewFile
    {
        class Setting
        {
            public GameObject go;
            public List<Component> listed;
            public string member;
            public string value;
            public int line;
        }

        /// <summary>Reads a view file into a prefab (a GameObject tree out of the scene).</summary>
        public static GameObject Read(string file)
        {
            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            GameObject root = null;
            List<GameObject> stack = new List<GameObject>();
            List<Setting> refs = new List<Setting>();
            for (int n = 0; n < lines.Length; n++)
            {
                string raw = lines[n].TrimEnd('\r');
                string trimmed = raw.Trim();
                if (trimmed.Length == 0 || trimmed[0] == '#') continue;
                int line = n + 1;
                int spaces = 0;
                while (spaces < raw.Length && raw[spaces] == ' ') spaces++;
                if (raw[spaces] == '\t') throw Fail(file, line, "indent with spaces, not tabs");
                if (spaces % 2 != 0) throw Fail(file, line, "indentation is two spaces a level");
                int depth = spaces / 2;
                if (depth > stack.Count) throw Fail(file, line, "indented more than one level below the line above");
                if (depth == 0 && root != null) throw Fail(file, line, "a second object at the top level (a view has one root)");

                List<string> tokens = Tokenize(raw.Substring(spaces), file, line);
                string name = tokens[0];
                if (name.IndexOf('=') >= 0) throw Fail(file, line, "the line starts with a member, not the object's name");

                GameObject go = new GameObject(name, false);
                if (depth == 0)
                {
                    root = go;
                    go.m_IsAsset = true;
                }
                else
                {
                    Transform parent = stack[depth - 1].m_Transform;
                    go.m_Transform.m_Parent = parent;
                    parent.m_Children.Add(go.m_Transform);
                }
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);

                List<Component> listed = new List<Component>();
                List<Setting> settings = new List<Setting>();
                for (int i = 1; i < tokens.Count; i++)
                {
                    string tok = tokens[i];
                    int eq = tok.IndexOf('=');
                    if (eq < 0)
                    {
                        Type type = EngineLoop.FindType(tok);
                        if (type == null) throw Fail(file, line, "unknown component type '" + tok + "'");
                        Component c = go.GetComponent(type);
                        try
                        {
                            if (c == null || c.GetType() != type) c = go.AddComponent(type);
                        }
                        catch (Exception e)
                        {
                            throw Fail(file, line, "cannot add " + tok + ": " + (e.InnerException ?? e).Message);
                        }
                        listed.Add(c);
                        continue;
                    }
                    if (eq == 0) throw Fail(file, line, "'" + tok + "' has no member name");
                    Setting s = new Setting();
                    s.go = go;
                    s.listed = listed;
                    s.member = tok.Substring(0, eq);
                    s.value = tok.Substring(eq + 1);
                    s.line = line;
                    settings.Add(s);
                }
                foreach (Setting s in settings)
                {
                    if (!Apply(s, root, file, false)) refs.Add(s);
                }
            }
            if (root == null) throw Fail(file, 0, "no object in the file");
            // References to other objects of the view are set once the whole tree is there.
            foreach (Setting s in refs) Apply(s, root, file, true);
            return root;
        }

        static Exception Fail(string file, int line, string what)
        {
            return new FormatException(file + ":" + line + ": " + what);
        }

        // Splits a line at spaces; a double-quoted part (anywhere in a token) keeps its spaces and takes \" \n \\.
        static List<string> Tokenize(string text, string file, int line)
        {
            List<string> tokens = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool inToken = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (ch == ' ')
                {
                    if (inToken) tokens.Add(sb.ToString());
                    sb.Clear();
                    inToken = false;
                    continue;
                }
                inToken = true;
                if (ch != '"')
                {
                    sb.Append(ch);
                    continue;
                }
                bool closed = false;
                for (i++; i < text.Length; i++)
                {
                    ch = text[i];
                    if (ch == '"')
                    {
                        closed = true;
                        break;
                    }
                    if (ch != '\\')
                    {
                        sb.Append(ch);
                        continue;
                    }
                    if (++i >= text.Length) break;
                    switch (text[i])
                    {
                        case 'n': sb.Append('\n'); break;
                        case '"': sb.Append('"'); break;
                        case '\\': sb.Append('\\'); break;
                        default: throw Fail(file, line, "unknown escape \\" + text[i]);
                    }
                }
                if (!closed) throw Fail(file, line, "a quoted value is not closed");
            }
            if (inToken) tokens.Add(sb.ToString());
            return tokens;
        }

        // Sets one member=value; returns false (to be set later) when the value names another object of the view.
        static bool Apply(Setting s, GameObject root, string file, bool resolveRefs)
        {
            GameObject go = s.go;
            switch (s.member)
            {
                case "active":
                    go.m_ActiveSelf = (bool)Convert(typeof(bool), s, root, file);
                    return true;
                case "tag":
                    go.tag = s.value;
                    return true;
                case "layer":
                    go.layer = (int)Convert(typeof(int), s, root, file);
                    return true;
            }
            List<Component> order = new List<Component>(s.listed);
            foreach (Component c in go.m_Components)
            {
                if (!order.Contains(c)) order.Add(c);
            }
            foreach (Component c in order)
            {
                Type type = c.GetType();
                FieldInfo f = type.GetField(s.member, BindingFlags.Instance | BindingFlags.Public);
                PropertyInfo p = f == null ? type.GetProperty(s.member, BindingFlags.Instance | BindingFlags.Public) : null;
                if (f == null && (p == null || !p.CanWrite || p.GetSetMethod() == null)) continue;
                Type memberType = f != null ? f.FieldType : p.PropertyType;
                bool isRef = typeof(GameObject).IsAssignableFrom(memberType) || typeof(Component).IsAssignableFrom(memberType);
                if (isRef && !resolveRefs) return false;
                object v = Convert(memberType, s, root, file);
                try
                {
                    if (f != null) f.SetValue(c, v);
                    else p.SetValue(c, v);
                }
                catch (TargetInvocationException e)
                {
                    throw Fail(file, s.line, s.member + "=" + s.value + ": " + (e.InnerException ?? e).Message);
                }
                return true;
            }
            throw Fail(file, s.line, "no component of '" + go.name + "' has a public member '" + s.member + "'");
        }

        static object Convert(Type type, Setting s, GameObject root, string file)
        {
            string v = s.value;
            CultureInfo inv = CultureInfo.InvariantCulture;
            try
            {
                if (type == typeof(string)) return v;
                if (type == typeof(bool))
                {
                    if (v == "true") return true;
                    if (v == "false") return false;
                    throw new FormatException("not true or false");
                }
                if (type.IsEnum) return Enum.Parse(type, v, false);
                if (type == typeof(int)) return int.Parse(v, inv);
                if (type == typeof(long)) return long.Parse(v, inv);
                if (type == typeof(uint)) return uint.Parse(v, inv);
                if (type == typeof(float)) return float.Parse(v, inv);
                if (type == typeof(double)) return double.Parse(v, inv);
                if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color))
                {
                    string[] parts = v.Split(',');
                    float[] f = new float[4];
                    f[3] = 1f;
                    for (int i = 0; i < parts.Length && i < 4; i++) f[i] = float.Parse(parts[i].Trim(), inv);
                    if (type == typeof(Vector2)) return new Vector2(f[0], f[1]);
                    if (type == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
                    return new Color(f[0], f[1], f[2], f[3]);
                }
                if (type == typeof(Shader)) return Shader.Find(v);
                if (type == typeof(Material)) return new Material(Shader.Find(v));
                if (type == typeof(AudioClip))
                {
                    string[] clip = v.Split(',');
                    int ms = clip.Length > 1 ? (int)Math.Round(float.Parse(clip[1].Trim(), inv) * 1000f) : 1000;
                    return AudioClip.Create(clip[0], ms, 1, 1000, false, false);
                }
                if (typeof(GameObject).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type))
                {
                    GameObject target = FindInTree(root, v);
                    if (target == null) throw new FormatException("no object named '" + v + "' in the view");
                    if (type == typeof(GameObject)) return target;
                    Component c = target.GetComponent(type);
                    if (c == null) throw new FormatException("'" + v + "' has no " + type.Name);
                    return c;
                }
            }
            catch (Exception e) when (!(e is FormatException && e.Message.StartsWith(file, StringComparison.Ordinal)))
            {
                throw Fail(file, s.line, s.member + "=" + v + ": " + e.Message);
            }
            throw Fail(file, s.line, s.member + ": values of type " + type.Name + " are not read from views");
        }

        static GameObject FindInTree(GameObject go, string name)
        {
            if (go.name == name) return go;
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject found = FindInTree(child.m_GameObject, name);
                if (found != null) return found;
            }
            return null;
        }
    }
}
