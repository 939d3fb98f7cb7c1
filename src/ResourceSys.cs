using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// 资源表系统: loads the zenrelin tables and looks rows up by key.
/// A table T (e.g. zenrelin.ResMonsterList) is the file "T.bytes", the protobuf-serialized T, read
/// from m_updatePath when a downloaded copy is there, else from m_basicPath. Its rows are the items
/// of its field 1 (list), and a row's key is the row's field 1 (an int id, or an ID message that
/// compares by value). Tables load once and stay until RemoveTable. GetTable may run on the loading
/// thread (CLoadThread) while the game thread reads, so the table store is locked.
/// </summary>
public class ResourceSys : ISystem
{
    public static ResourceSys Instance = null;

    // Tables shipped with the game.
    public string m_basicPath;
    // Tables downloaded by an update.
    public string m_updatePath;

    public const string TABLE_FILE_EXT = ".bytes";

    private Dictionary<Type, ResourceTable> m_tableDic = new Dictionary<Type, ResourceTable>();
    // Type of each table's key, so an int id can find a row keyed by another integer type.
    private Dictionary<Type, Type> m_keyTypeDic = new Dictionary<Type, Type>();

    /// <summary>
    /// A map built by GenMap: a table's row keys grouped by the values of one or two of the rows'
    /// fields.
    /// </summary>
    private class FieldMap
    {
        public Type m_tableType;
        public int m_fieldNum;
        // field value -> row keys (one field), or field value -> (second field value -> row keys).
        public Dictionary<object, object> m_root = new Dictionary<object, object>();
        // First field values in the order first met.
        public ArrayList m_rootKeys = new ArrayList();
    }

    private Dictionary<string, FieldMap> m_mapDic = new Dictionary<string, FieldMap>();

    private static NetCrypte ms_crypte = null;

    void Awake()
    {
        Instance = this;
        m_basicPath = Application.streamingAssetsPath + "/TableData/";
        m_updatePath = Application.persistentDataPath + "/Table/";
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
        InitCry();
    }

    public override void Release()
    {
        base.Release();
        lock (m_tableDic)
        {
            m_tableDic.Clear();
            m_mapDic.Clear();
        }
    }

    //============================== tables ==============================

    /// <summary>
    /// The rows of table T by key, loading the table the first time. A table with no file is empty.
    /// </summary>
    public ResourceTable GetTable<T>() where T : IExtensible
    {
        Type type = typeof(T);
        lock (m_tableDic)
        {
            ResourceTable table;
            if (m_tableDic.TryGetValue(type, out table))
            {
                return table;
            }

            table = LoadTable(type);
            m_tableDic[type] = table;
            return table;
        }
    }

    /// <summary>
    /// The row of table T with this key, or null. Typed dynamic because callers both cast the row
    /// and assign it straight to the row's type.
    /// </summary>
    public dynamic GetEntry<T>(object key) where T : IExtensible
    {
        if (key == null)
        {
            return null;
        }

        ResourceTable table = GetTable<T>();
        IExtensible entry;
        if (table.TryGetValue(NormalizeKey(typeof(T), key), out entry))
        {
            return entry;
        }
        return null;
    }

    /// <summary>
    /// For Lua (WrapSys.ResourceSys_ForeachTable_Lua): calls the Lua function cb with each row of table T, its
    /// key and the row as its row type T1.
    /// </summary>
    public void ForeachTable_Lua<T, T1>(object cb) where T : IExtensible
    {
        LuaInterface.LuaFunction func = (LuaInterface.LuaFunction)cb;
        foreach (KeyValuePair<object, IExtensible> row in GetTable<T>())
        {
            func.Call(row.Key, (T1)(object)row.Value);
        }
    }

    /// <summary>
    /// Drops table T; the next GetTable reads it again.
    /// </summary>
    public void RemoveTable<T>() where T : IExtensible
    {
        lock (m_tableDic)
        {
            m_tableDic.Remove(typeof(T));
        }
    }

    private ResourceTable LoadTable(Type type)
    {
        ResourceTable table = new ResourceTable();
        string fileName = type.Name + TABLE_FILE_EXT;
        string updatePath = m_updatePath + fileName;
        byte[] data = null;
        if (File.Exists(updatePath))
        {
            data = ReadFileStream(updatePath);
        }
        else
        {
            data = ReadFile(m_basicPath + fileName);
        }

        if (data == null)
        {
            CDebug.LogError("ResourceSys: no table file " + fileName);
            return table;
        }

        object tableObj;
        using (MemoryStream stream = new MemoryStream(data))
        {
            tableObj = Serializer.NonGeneric.Deserialize(type, stream);
        }

        PropertyInfo listProp = GetFieldProperty(type, 1);
        IList rows = listProp == null ? null : listProp.GetValue(tableObj, null) as IList;
        if (rows == null)
        {
            return table;
        }

        PropertyInfo keyProp = null;
        for (int i = 0; i < rows.Count; ++i)
        {
            IExtensible row = rows[i] as IExtensible;
            if (row == null)
            {
                continue;
            }
            if (keyProp == null)
            {
                keyProp = GetFieldProperty(row.GetType(), 1);
                if (keyProp == null)
                {
                    break;
                }
                m_keyTypeDic[type] = keyProp.PropertyType;
            }
            object key = keyProp.GetValue(row, null);
            if (key != null)
            {
                // A repeated key keeps the later row.
                table[key] = row;
            }
        }
        return table;
    }

    // The property a type serializes as field number tag.
    private static PropertyInfo GetFieldProperty(Type type, int tag)
    {
        PropertyInfo[] props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
        for (int i = 0; i < props.Length; ++i)
        {
            ProtoMemberAttribute attr = (ProtoMemberAttribute)Attribute.GetCustomAttribute(props[i], typeof(ProtoMemberAttribute));
            if (attr != null && attr.Tag == tag)
            {
                return props[i];
            }
        }
        return null;
    }

    private object NormalizeKey(Type tableType, object key)
    {
        Type keyType;
        lock (m_tableDic)
        {
            if (!m_keyTypeDic.TryGetValue(tableType, out keyType))
            {
                return key;
            }
        }
        if (keyType != key.GetType() && keyType.IsPrimitive && key is IConvertible)
        {
            try
            {
                return Convert.ChangeType(key, keyType);
            }
            catch (OverflowException)
            {
                return key;
            }
        }
        return key;
    }

    //============================== maps ==============================

    /// <summary>
    /// Groups the rows of table T by the value of field (e.g. "SkillID"), or by field1 then field2,
    /// under mapName. A map that exists already is kept.
    /// </summary>
    public void GenMap<T>(string mapName, string field1, string field2 = null) where T : IExtensible
    {
        lock (m_tableDic)
        {
            if (m_mapDic.ContainsKey(mapName))
            {
                return;
            }
        }

        ResourceTable table = GetTable<T>();
        FieldMap map = new FieldMap();
        map.m_tableType = typeof(T);
        map.m_fieldNum = field2 == null ? 1 : 2;

        foreach (KeyValuePair<object, IExtensible> kv in table)
        {
            Type rowType = kv.Value.GetType();
            PropertyInfo p1 = rowType.GetProperty(field1);
            if (p1 == null)
            {
                continue;
            }
            object v1 = p1.GetValue(kv.Value, null);
            if (v1 == null)
            {
                continue;
            }

            List<object> rowKeys;
            if (field2 == null)
            {
                object node;
                if (!map.m_root.TryGetValue(v1, out node))
                {
                    node = new List<object>();
                    map.m_root.Add(v1, node);
                    map.m_rootKeys.Add(v1);
                }
                rowKeys = (List<object>)node;
            }
            else
            {
                PropertyInfo p2 = rowType.GetProperty(field2);
                object v2 = p2 == null ? null : p2.GetValue(kv.Value, null);
                if (v2 == null)
                {
                    continue;
                }
                object node;
                if (!map.m_root.TryGetValue(v1, out node))
                {
                    node = new Dictionary<object, List<object>>();
                    map.m_root.Add(v1, node);
                    map.m_rootKeys.Add(v1);
                }
                Dictionary<object, List<object>> sub = (Dictionary<object, List<object>>)node;
                if (!sub.TryGetValue(v2, out rowKeys))
                {
                    rowKeys = new List<object>();
                    sub.Add(v2, rowKeys);
                }
            }
            rowKeys.Add(kv.Key);
        }

        lock (m_tableDic)
        {
            m_mapDic[mapName] = map;
        }
    }

    private FieldMap GetMap(string mapName)
    {
        lock (m_tableDic)
        {
            FieldMap map;
            m_mapDic.TryGetValue(mapName, out map);
            return map;
        }
    }

    /// <summary>
    /// The first row whose fields have these values (key2 only in a map of two fields); or null.
    /// </summary>
    public IExtensible GetEntryFromMap(string mapName, object key, object key2 = null)
    {
        List<object> rowKeys = GetListFromMap(mapName, key, key2);
        if (rowKeys == null || rowKeys.Count == 0)
        {
            return null;
        }

        FieldMap map = GetMap(mapName);
        ResourceTable table;
        lock (m_tableDic)
        {
            if (!m_tableDic.TryGetValue(map.m_tableType, out table))
            {
                return null;
            }
        }
        IExtensible entry;
        table.TryGetValue(rowKeys[0], out entry);
        return entry;
    }

    /// <summary>
    /// The keys of the rows whose fields have these values (key2 only in a map of two fields); or
    /// null.
    /// </summary>
    public List<object> GetListFromMap(string mapName, object key1, object key2)
    {
        FieldMap map = GetMap(mapName);
        object node;
        if (map == null || key1 == null || !map.m_root.TryGetValue(key1, out node))
        {
            return null;
        }

        if (map.m_fieldNum == 1)
        {
            return (List<object>)node;
        }

        List<object> rowKeys;
        if (key2 == null || !((Dictionary<object, List<object>>)node).TryGetValue(key2, out rowKeys))
        {
            return null;
        }
        return rowKeys;
    }

    /// <summary>
    /// The values of the map's first field (key null), or of its second field under the first
    /// field's value key.
    /// </summary>
    public ArrayList GetKeysFromMap(string mapName, object key)
    {
        FieldMap map = GetMap(mapName);
        if (map == null)
        {
            return new ArrayList();
        }
        if (key == null)
        {
            return new ArrayList(map.m_rootKeys);
        }

        object node;
        if (map.m_fieldNum == 2 && map.m_root.TryGetValue(key, out node))
        {
            return new ArrayList(((Dictionary<object, List<object>>)node).Keys);
        }
        return new ArrayList();
    }

    //============================== files ==============================

    /// <summary>
    /// The bytes of a file, or null when it is not there.
    /// </summary>
    public static byte[] ReadFile(string path)
    {
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            return null;
        }
        return File.ReadAllBytes(path);
    }

    /// <summary>
    /// The bytes of a downloaded file, or null when it is not there.
    /// </summary>
    public static byte[] ReadFileStream(string path)
    {
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            return null;
        }
        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            byte[] buffer = new byte[fs.Length];
            int read = 0;
            while (read < buffer.Length)
            {
                int n = fs.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    break;
                }
                read += n;
            }
            return buffer;
        }
    }

    /// <summary>
    /// Makes the cipher the client's own saved files are written with.
    /// </summary>
    public static void InitCry()
    {
        if (ms_crypte == null)
        {
            ms_crypte = new NetCrypte();
            // A 4-byte length head, so files over 32 KB keep their length.
            ms_crypte.pkgLen = 4;
        }
    }

    public byte[] Encrypte(byte[] data)
    {
        InitCry();
        lock (ms_crypte)
        {
            return ms_crypte.Encrypte(data);
        }
    }

    public static byte[] Decrypte(byte[] data)
    {
        InitCry();
        lock (ms_crypte)
        {
            return ms_crypte.Decrypte(data);
        }
    }

    /// <summary>
    /// Base64 text of gzip data to the UTF-8 text it holds.
    /// </summary>
    public static string DeCompressByte64(string str)
    {
        byte[] data = Convert.FromBase64String(str);
        using (MemoryStream input = new MemoryStream(data))
        using (ICSharpCode.SharpZipLib.GZip.GZipInputStream zip = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(input))
        using (MemoryStream output = new MemoryStream())
        {
            zip.CopyTo(output);
            return Encoding.UTF8.GetString(output.ToArray());
        }
    }
}
