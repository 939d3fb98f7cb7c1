using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The scene job: SceneManager keeps its objects in one manager per kind and finds an object by
/// its id across all of them; a destroyed object is gone from the scene.
/// </summary>
[Collection("Engine")]
public class SceneTests
{
    [Fact]
    public void SceneObjectsAddedToTheirManagersAreFoundByIdAndGoneWhenDestroyed()
    {
        // The game's data (the start reads the update's window and texts from it).
        string root = StartRun.CopyData();
        File.WriteAllText(Path.Combine(root, "pre_config.cf"), "pre;|;127.0.0.1;127.0.0.1");
        Application.SetPaths(root);
        // The game's systems (resources, events) as GameRoot starts them.
        GameRoot game = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
        EngineLoop.Run(30);

        SceneManager scene = new GameObject("SceneManager").AddComponent<SceneManager>();
        scene.Init();
        ScenePlayerManager players = scene.GetManager<ScenePlayerManager>();
        SceneNPCManager npcs = scene.GetManager<SceneNPCManager>();
        Assert.NotNull(players);
        Assert.NotNull(npcs);

        ScenePlayer player = new GameObject("player").AddComponent<ScenePlayer>();
        SceneNPC npc = new GameObject("npc").AddComponent<SceneNPC>();
        players.AddObject(new SceneObjectID(42, SceneObjectIDType.Player), player);
        npcs.AddObject(new SceneObjectID(42, SceneObjectIDType.OtherNPC), npc);

        // Ids are values: a new id with the same rid and type finds the object, the type tells
        // the player from the NPC with the same rid.
        Assert.Same(player, scene.GetSceneObject(new SceneObjectID(42, SceneObjectIDType.Player)));
        Assert.Same(npc, scene.GetSceneObject(new SceneObjectID(42, SceneObjectIDType.OtherNPC)));
        Assert.Null(scene.GetSceneObject(new SceneObjectID(43, SceneObjectIDType.Player)));
        // The other players' manager sits in the one slot that SceneManager's readers of players use.
        Assert.Same(player, scene.GetScenePlayerByRid(42));
        int seen = 0;
        scene.ForeachSceneObjectByValue(so => seen++);
        Assert.Equal(2, seen);

        npcs.DestroyObject(new SceneObjectID(42, SceneObjectIDType.OtherNPC));
        Assert.Null(scene.GetSceneObject(new SceneObjectID(42, SceneObjectIDType.OtherNPC)));
        Assert.Same(player, scene.GetSceneObject(new SceneObjectID(42, SceneObjectIDType.Player)));

        // The scene and the game leave with their objects, so later tests see no scene.
        Object.Destroy(player.gameObject);
        Object.Destroy(scene.gameObject);
        Object.Destroy(game.gameObject);
        SceneManager.Instance = null;
        EngineLoop.Step();
        Directory.Delete(root, true);
    }
}
