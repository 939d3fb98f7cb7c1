// Writes the data the start path reads, where the game reads it: <folder>/Table/<TypeName>.bytes,
// each the protobuf-net serialization of a zenrelin ...List, and <folder>/Map/<scene>, a ReqMap.
// Only the tables and rows the start path reads, with the plainest values that let it go on.
// Not part of Game.slnx. From the repo root:
//   dotnet run --project tools/start-tables -- [data folder]      (default run-data)
using System;
using System.IO;
using ProtoBuf;
using tools.MapData;
using zenrelin;

public static class Program
{
    static string s_dir;

    public static int Main(string[] args)
    {
        string root = args.Length > 0 ? args[0] : "run-data";
        s_dir = Path.Combine(root, "Table");
        Directory.CreateDirectory(s_dir);

        // EquipSys.InitEquipMakeMenus parses these as comma-separated menu levels.
        var texts = new ResTextList();
        Text(texts, 2000559, "20,30,40,50,60,70,80");
        Text(texts, 2000560, "50");
        Text(texts, 2004022, "30,40,50,60,70,80");
        Write(texts);

        // Read at start-up with no row needed.
        Write(new ResConstantList());
        Write(new ResComposeList());
        Write(new ResMountEquipeComposeList());
        Write(new ResPlayerSkillLevelUpList());
        Write(new ResComBoList());
        Write(new ResCharacterCreateList());

        // The first start plays the cut scene: GameRoot enters GameState with the scene "yinzi",
        // whose map LoadingState reads from <folder>/Map/.
        var yinzi = new ReqMap();
        yinzi.m_GameType = (int)GameType.TYPE_CutScene;
        WriteFile(Path.Combine(root, "Map", "yinzi"), yinzi);
        return 0;
    }

    static void Text(ResTextList table, int id, string text)
    {
        table.list.Add(new ResText { ID = id, text = text, constantText = "" });
    }

    static void Write<T>(T table)
    {
        WriteFile(Path.Combine(s_dir, typeof(T).Name + ".bytes"), table);
    }

    static void WriteFile<T>(string path, T obj)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (FileStream fs = File.Create(path))
        {
            Serializer.Serialize(fs, obj);
        }
        Console.WriteLine(path);
    }
}
