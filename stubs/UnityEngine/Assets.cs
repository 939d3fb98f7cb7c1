// Stand-in of the Unity engine: assets (materials, shaders, textures, meshes) and their loading (Resources, AssetBundle).
// No Unity file format is read: Resources.Load answers what the host or a test registered, else the view file
// <dataPath>/Resources/<path>.view (see ViewFile), read once and kept as a prefab.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector4> m_Vectors = new Dictionary<string, Vector4>();
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        public Material(Shader shader)
        {
            this.shader = shader;
            if (shader != null) name = shader.name;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            foreach (KeyValuePair<string, Color> kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, float> kv in source.m_Floats) m_Floats[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Vector4> kv in source.m_Vectors) m_Vectors[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Texture> kv in source.m_Textures) m_Textures[kv.Key] = kv.Value;
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;

        public void SetColor(string propertyName, Color color) { m_Colors[propertyName] = color; }
        public Color GetColor(string propertyName)
        {
            Color c;
            return m_Colors.TryGetValue(propertyName, out c) ? c : Color.white;
        }

        public void SetFloat(string propertyName, float value) { m_Floats[propertyName] = value; }

        public void SetVector(string propertyName, Vector4 vector) { m_Vectors[propertyName] = vector; }

        public void SetTexture(string propertyName, Texture texture) { m_Textures[propertyName] = texture; }
        public Texture GetTexture(string propertyName)
        {
            Texture t;
            return m_Textures.TryGetValue(propertyName, out t) ? t : null;
        }

        internal Material Copy() { return new Material(this); }

        internal override Object CloneAsset() { return Copy(); }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        Shader() { }

        // Every shader name is known here (nothing is drawn): the same name gives the same Shader.
        public static Shader Find(string name)
        {
            // Unlike Unity, whose Shader.Find gives null for a name no shader has, any non-empty
            // name gives a shader here, made on its first request.
            if (string.IsNullOrEmpty(name)) return null;
            lock (s_Shaders)
            {
                Shader s;
                if (!s_Shaders.TryGetValue(name, out s))
                {
                    s = new Shader();
                    s.name = name;
                    s_Shaders[name] = s;
                }
                return s;
            }
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color32[] m_Pixels;

        /// <summary>
        /// The format and mipmap arguments are ignored: every texture keeps 8-bit RGBA pixels,
        /// while Unity stores the format asked for and, with mipmap true, builds mip levels as
        /// well.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            base.width = width;
            base.height = height;
            m_Pixels = new Color32[Math.Max(0, width * height)];
        }

        // Nothing is rendered: the pixels read from the screen or a render texture are black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    int px = destX + x, py = destY + y;
                    if (px < 0 || py < 0 || px >= width || py >= height) continue;
                    m_Pixels[py * width + px] = new Color32(0, 0, 0, 255);
                }
            }
        }

        /// <summary>
        /// Does nothing in this stub, while Unity uploads the changed pixels to the graphics card.
        /// </summary>
        public void Apply() { }

        // Writes a real PNG (8-bit RGBA) of the texture's pixels, bottom row last like Unity.
        public byte[] EncodeToPNG()
        {
            using (MemoryStream raw = new MemoryStream())
            {
                for (int y = height - 1; y >= 0; y--)
                {
                    raw.WriteByte(0);
                    for (int x = 0; x < width; x++)
                    {
                        Color32 c = m_Pixels[y * width + x];
                        raw.WriteByte(c.r);
                        raw.WriteByte(c.g);
                        raw.WriteByte(c.b);
                        raw.WriteByte(c.a);
                    }
                }
                byte[] data;
                using (MemoryStream z = new MemoryStream())
                {
                    using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
                    data = z.ToArray();
                }
                using (MemoryStream png = new MemoryStream())
                {
                    png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                    byte[] ihdr = new byte[13];
                    WriteBE(ihdr, 0, (uint)width);
                    WriteBE(ihdr, 4, (uint)height);
                    ihdr[8] = 8;
                    ihdr[9] = 6;
                    WriteChunk(png, "IHDR", ihdr);
                    WriteChunk(png, "IDAT", data);
                    WriteChunk(png, "IEND", new byte[0]);
                    return png.ToArray();
                }
            }
        }

        static void WriteBE(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] len = new byte[4];
            WriteBE(len, 0, (uint)data.Length);
            s.Write(len, 0, 4);
            byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(t, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = Crc32(t, 0xFFFFFFFFu);
            crc = Crc32(data, crc) ^ 0xFFFFFFFFu;
            byte[] c = new byte[4];
            WriteBE(c, 0, crc);
            s.Write(c, 0, 4);
        }

        static uint Crc32(byte[] data, uint crc)
        {
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            return crc;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            base.width = width;
            base.height = height;
            this.depth = depth;
        }

        public int depth { get; set; }

        public static RenderTexture active { get; set; }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapColor { get; set; }
    }

    // Nothing is lit: the scene's light maps are only kept.
    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }

    public class Mesh : Object
    {
    }

    public class AssetBundle : Object
    {
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();

        // Registers an asset under a Resources path (without extension), as the host or a test provides it.
        // A GameObject registered becomes a prefab: out of the scene, only copied by Instantiate.
        public static void Register(string path, Object asset)
        {
            GameObject go = asset as GameObject;
            if (go != null) EngineLoop.MakeAsset(go);
            s_Assets[path] = asset;
        }

        public static Object Load(string path)
        {
            Object o;
            if (path == null) return null;
            if (s_Assets.TryGetValue(path, out o) && o != null) return o;
            string file = Path.Combine(Application.dataPath, "Resources", path + ".view");
            if (!File.Exists(file)) return null;
            GameObject prefab = ViewFile.Read(file);
            Register(path, prefab);
            return prefab;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o = Load(path);
            return o != null && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>
        /// Nothing is unloaded in this stub, while Unity frees the assets that nothing refers to
        /// any more.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
