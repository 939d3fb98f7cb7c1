using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine loop and the systems' singletons are static: no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game MonoBehaviour under the engine loop: the OBB check polls in Update and, once the main
/// expansion file is there, calls back once and destroys its object.
/// </summary>
[Collection("Engine")]
public class EngineLoopTests
{
    [Fact]
    public void ObbCheckPollsEachFrameThenCallsBackOnceAndGoes()
    {
        string root = Path.Combine(Path.GetTempPath(), "tests-" + System.Guid.NewGuid().ToString("N"));
        Application.SetPaths(root);
        int called = 0;
        CGoogleObbCheckComponent check = CGoogleObbCheckComponent.Create(() => called++);

        EngineLoop.Run(3);
        Assert.Equal(0, called);
        Directory.CreateDirectory(Path.Combine(root, "obb"));
        File.WriteAllBytes(Path.Combine(root, "obb", "main.1.com.game.obb"), new byte[1]);
        EngineLoop.Run(3);

        Assert.Equal(1, called);
        Assert.True(check == null);
        Directory.Delete(root, true);
    }
}

/// <summary>
/// A game behaviour (TortaDorMonoBehaviour) under the engine loop: Update each frame, a coroutine
/// across frames and a wait, its tracked timers dropped when it is destroyed, and no coroutine
/// started while its object is inactive.
/// </summary>
[Collection("Engine")]
public class TortaDorMonoBehaviourTests
{
    public class Ticker : TortaDorMonoBehaviour
    {
        public int updates;
        public List<string> log = new List<string>();
        void Update() { updates++; }
        public Coroutine Begin() { return StartCoroutine(Steps()); }
        public void Track(int timerSeq) { AddTimerIndex(timerSeq); }
        IEnumerator Steps()
        {
            log.Add("begun");
            yield return null;
            log.Add("next frame");
            yield return new WaitForSeconds(0.1f);
            log.Add("later");
        }
    }

    [Fact]
    public void BehaviourUpdatesRunsACoroutineAndDropsItsTimersWhenDestroyed()
    {
        TimerSys timer = new GameObject("TimerSys").AddComponent<TimerSys>();
        timer.Init();
        Ticker t = new GameObject("ticker").AddComponent<Ticker>();
        EngineLoop.Run(2);
        Assert.Equal(2, t.updates);

        Assert.NotNull(t.Begin());
        EngineLoop.Run(1);
        Assert.Equal(new[] { "begun", "next frame" }, t.log);
        EngineLoop.Run(5);
        Assert.Equal(3, t.log.Count);

        int fired = 0;
        t.Track(timer.AddTimerEventByLeftTime(() => fired++, 0.2f));
        Object.Destroy(t.gameObject);
        for (int i = 0; i < 20; i++) { EngineLoop.Step(); timer.SysUpdate(); }
        Assert.Equal(0, fired);
        Assert.True(t.m_destroyed);

        Ticker off = new GameObject("off").AddComponent<Ticker>();
        off.gameObject.SetActive(false);
        Assert.Null(off.Begin());
    }
}
