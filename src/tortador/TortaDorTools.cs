using System;
using System.IO;
using UnityEngine;

namespace tortador
{
  /// <summary>
  /// Local save files of protocol messages: LoadFile/SaveFile keep a message as protobuf bytes in
  /// Application.persistentDataPath under the given file name. The global TortaDorTools hands its
  /// LoadFile/SaveFile on to these.
  /// </summary>
  public static class TortaDorTools
  {
    /// <summary>
    /// The saved message, or default(T) when the file is missing or cannot be read.
    /// </summary>
    public static T LoadFile<T>(string fileName)
    {
      string path = GetPath(fileName);
      if (path == null || !File.Exists(path))
      {
        return default(T);
      }
      try
      {
        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
          return global::ProtoBuf.Serializer.Deserialize<T>(fs);
        }
      }
      catch (Exception e)
      {
        Debug.LogWarning("LoadFile " + fileName + " failed: " + e.Message);
        return default(T);
      }
    }

    /// <summary>
    /// Writes the message over the file; a null message deletes it.
    /// </summary>
    public static void SaveFile<T>(string fileName, T data)
    {
      string path = GetPath(fileName);
      if (path == null)
      {
        return;
      }
      if (data == null)
      {
        if (File.Exists(path))
        {
          File.Delete(path);
        }
        return;
      }
      string dir = Path.GetDirectoryName(path);
      if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
      {
        Directory.CreateDirectory(dir);
      }
      using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
      {
        global::ProtoBuf.Serializer.Serialize<T>(fs, data);
      }
    }

    private static string GetPath(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        return null;
      }
      return Path.Combine(Application.persistentDataPath ?? "", fileName);
    }
  }
}
