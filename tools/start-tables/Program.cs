// Writes the data the start path reads, where the game reads it: <folder>/Table/<TypeName>.bytes,
// each the protobuf-net serialization of a zenrelin ...List, and <folder>/Map/<scene>, a ReqMap.
// The rows come from plain JSON files beside this one, so that each part of the game keeps its own:
//   rows/<ListType>.json or rows/<ListType>.<part>.json   an array of rows (objects of the list's row type);
//                                                        the files of one list are joined in name order
//   rows/Map/<scene>.json                                one ReqMap object
// Only the tables and rows that the jobs read, with the plainest values that let them go on.
// Not part of Game.slnx. From the repo root:
//   dotnet run --project tools/start-tables -- [data folder]      (default run-data)
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using ProtoBuf;
using tools.MapData;

public static class Program
{
    static readonly JsonSerializerOptions s_json = new JsonSerializerOptions
    {
        IncludeFields = true,
        PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
        ReadCommentHandling = JsonCommentHandling.Skip,
        AllowTrailingCommas = true,
        Converters = { new JsonStringEnumConverter() },
    };

    public static int Main(string[] args)
    {
        string root = args.Length > 0 ? args[0] : "run-data";
        string rows = Path.Combine(AppContext.BaseDirectory, "rows");
        if (!Directory.Exists(rows))
        {
            rows = Path.Combine("tools", "start-tables", "rows");
        }

        var game = typeof(ReqMap).Assembly;
        foreach (var group in Directory.GetFiles(rows, "*.json").OrderBy(f => f, StringComparer.Ordinal)
                     .GroupBy(f => Path.GetFileName(f).Split('.')[0]))
        {
            Type listType = game.GetType("zenrelin." + group.Key) ?? throw new Exception("no table type zenrelin." + group.Key);
            object table = Activator.CreateInstance(listType);
            IList list = (IList)listType.GetProperty("list").GetValue(table);
            Type rowType = list.GetType().GetGenericArguments()[0];
            foreach (string file in group)
            {
                var part = (IList)JsonSerializer.Deserialize(File.ReadAllText(file), typeof(System.Collections.Generic.List<>).MakeGenericType(rowType), s_json);
                foreach (object row in part) list.Add(row);
            }
            WriteFile(Path.Combine(root, "Table", group.Key + ".bytes"), listType, table);
        }

        string maps = Path.Combine(rows, "Map");
        if (Directory.Exists(maps))
        {
            foreach (string file in Directory.GetFiles(maps, "*.json"))
            {
                var map = JsonSerializer.Deserialize<ReqMap>(File.ReadAllText(file), s_json);
                WriteFile(Path.Combine(root, "Map", Path.GetFileNameWithoutExtension(file)), typeof(ReqMap), map);
            }
        }
        return 0;
    }

    static void WriteFile(string path, Type type, object obj)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (FileStream fs = File.Create(path))
        {
            Serializer.NonGeneric.Serialize(fs, obj);
        }
        Console.WriteLine(path);
    }
}
