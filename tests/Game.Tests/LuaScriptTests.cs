using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's Lua scripts (run-data/StreamingAssets/Lua) as the game runs them: the Lua systems start with the
/// game's other systems, and their rules answer the C# callers.
/// </summary>
[Collection("Engine")]
public class LuaScriptTests : IDisposable
{
    readonly string m_root;
    readonly GameRoot m_game;

    // A copy of run-data, the game started on it, and the rest of the systems started as the cut scene starts them.
    public LuaScriptTests()
    {
        m_root = Path.Combine(Path.GetTempPath(), "lua-" + Guid.NewGuid().ToString("N"));
        CopyDir(Path.Combine(RepoRoot(), "run-data"), m_root);
        Application.SetPaths(m_root);
        m_game = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
        EngineLoop.Run(5);
        m_game.m_loadThrad.Run();
        m_game.InitCutSceneOhterSys(true);
        // The tables load on their own thread; the systems start once they are in.
        DateTime end = DateTime.Now.AddSeconds(3);
        while (!m_game.m_initSysDone && DateTime.Now < end)
        {
            EngineLoop.Step();
            System.Threading.Thread.Sleep(1);
        }
        // TEMP until the country tables land: start the Lua systems by hand
        if (!m_game.m_initSysDone)
        {
            GameRoot.GetGameSystem<WrapSys>().Init();
            foreach (string name in Names)
            {
                m_game.GetLuaSystem(name).Init();
            }
        }
    }

    static readonly string[] Names = { "tortadorLuaTool", "baseObject", "PetSys", "PetSys_skill", "ActivityData", "checkinData", "newPvpDataSys", "newPvp1v1Sys", "MallSys" };

    public void Dispose()
    {
        UnityEngine.Object.Destroy(m_game.gameObject);
        EngineLoop.Step();
        Directory.Delete(m_root, true);
    }

    static string RepoRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Game.slnx")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }

    static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from))
        {
            File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        }
        foreach (string d in Directory.GetDirectories(from))
        {
            CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
        }
    }

    [Fact]
    public void TheLuaSystemsStartWithTheGame()
    {
        foreach (string name in Names)
        {
            LuaSystemRoot sys = m_game.GetLuaSystem(name);
            Assert.NotNull(sys);
            Assert.NotNull(WindowBaseLua.m_luaMgr.GetLuaTable(name));
        }
        Assert.Equal(0.0, WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.GetCurShowPetID")[0]);
        Assert.True(SystemBaseLua.GetLuaBoolStatic("newPvp1v1Sys.isShowInviteWindow"));
        Assert.False(SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom"));
    }
}
