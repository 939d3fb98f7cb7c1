/*
 * Each test builds the systems it needs (TimerSys, EventSys, ResourceSys) on new GameObjects,
 * calls Init, and then drives them by hand. EngineLoop.Step moves the engine on a frame, and a
 * system's SysUpdate runs its own update. So a test controls exactly how many updates pass before
 * it checks timers, daily server times, the five o'clock reset, owner-based event handlers, or
 * which table file is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the systems rest on: timers that are removed or added while firing, the server
/// clock's daily times, events by owner, and resource tables' file choice and field maps.
/// (The plain firing of a timer, an event and a table read is in ServicesTests.)
/// </summary>
[Collection("Engine")]
public class SystemsTests
{
    static TimerSys NewTimer()
    {
        TimerSys timer = new GameObject("TimerSys").AddComponent<TimerSys>();
        timer.Init();
        return timer;
    }

    /// <summary>
    /// Each round steps the engine first and then lets the timer see the new frame, so n rounds
    /// give the timer n updates.
    /// </summary>
    static void Frames(TimerSys timer, int n)
    {
        for (int i = 0; i < n; i++)
        {
            EngineLoop.Step();
            timer.SysUpdate();
        }
    }

    [Fact]
    public void TimersRemovedOrThrowingOrAddedWhileFiringKeepTheRestRight()
    {
        TimerSys timer = NewTimer();
        List<string> fired = new List<string>();
        // The id is kept so the timer can be removed before it fires; "removed" must never appear
        // in fired.
        int removed = timer.AddTimerEventByLeftTime(() => fired.Add("removed"), 0.1f);
        // This timer throws while firing; the expected lists show the other timers in the same
        // update still fire.
        timer.AddTimerEventByLeftTime(() => { throw new InvalidOperationException(); }, 0.1f);
        timer.AddTimerEventByLeftTime(() =>
        {
            fired.Add("first");
            // The timer added from inside a firing callback has zero delay, yet the assertions
            // show it waits for the next SysUpdate rather than firing in the same pass.
            timer.AddTimerEventByLeftTime(() => fired.Add("added"), 0f);
        }, 0.1f);
        // The expected order puts this two-frame event ahead of the 0.1 s timers.
        timer.AddFrameEvtByLeftFrame(() => fired.Add("frame"), 2);
        timer.RemoveTimerEvt(removed);

        // The loop stops in the update where "first" fires, so the timer added during that update
        // has not had its own update yet.
        for (int i = 0; i < 10 && !fired.Contains("first"); i++)
        {
            Frames(timer, 1);
        }
        Assert.Equal(new[] { "frame", "first" }, fired);
        timer.SysUpdate();
        Assert.Equal(new[] { "frame", "first", "added" }, fired);
        // Ten more frames add nothing: each timer fires once and is then gone.
        Frames(timer, 10);
        Assert.Equal(3, fired.Count);
    }

    [Fact]
    public void ServerDailyTimeIsTodayUntilItPassesThenTomorrow()
    {
        TimerSys timer = NewTimer();
        // The zone is an offset in seconds: 8 * 3600 = 28800 for UTC+8.
        timer.UTCZone = 8 * 3600;
        // 2026-01-01 04:00 at UTC+8 is 2025-12-31 20:00 UTC.
        int at4 = (int)new DateTimeOffset(2025, 12, 31, 20, 0, 0, TimeSpan.Zero).ToUnixTimeSeconds();
        // 05:00 local on the same day is one hour after 04:00.
        int today5 = at4 + 3600;

        timer.UpdateCurrentDataTime(at4);
        Assert.Equal(today5, timer.GetUtcTime(false, 5, 0, 0));
        Assert.Equal(new DateTime(2026, 1, 1, 4, 0, 0), timer.GetCurrentDate());

        // At 06:00 local, today's 05:00 has passed. With false the call gives tomorrow's 05:00
        // (today5 + 86400); with true it gives today's.
        timer.UpdateCurrentDataTime(at4 + 2 * 3600);
        Assert.Equal(today5 + 86400, timer.GetUtcTime(false, 5, 0, 0));
        Assert.Equal(today5, timer.GetUtcTime(true, 5, 0, 0));
        // From 06:00 local to midnight is 18 hours, 64800 seconds.
        Assert.Equal(18 * 3600, timer.UtcNeedSeconds());
    }

    [Fact]
    public void DailyResetEventComesAtFiveServerTimeAndOnlyOnce()
    {
        TimerSys timer = NewTimer();
        EventSys events = new GameObject("EventSys").AddComponent<EventSys>();
        events.Init();
        int resets = 0;
        events.AddHander(EEventType.SysResetEvt5AM, (id, p1, p2) => resets++);
        timer.UTCZone = 8 * 3600;
        // 04:59:59 at UTC+8.
        timer.UpdateCurrentDataTime((int)new DateTimeOffset(2025, 12, 31, 20, 59, 59, TimeSpan.Zero).ToUnixTimeSeconds());
        timer.Add5AMEvent();

        // The first 15 frames bring no reset. Over the next 60 frames the clock crosses 05:00 and
        // the handler runs exactly once.
        for (int i = 0; i < 15; i++) { Frames(timer, 1); events.SysUpdate(); }
        Assert.Equal(0, resets);
        for (int i = 0; i < 60; i++) { Frames(timer, 1); events.SysUpdate(); }
        Assert.Equal(1, resets);
    }

    /// <summary>
    /// The handlers are methods of a Listener instance, so RemoveHander can drop all the handlers
    /// of one owner at once.
    /// </summary>
    class Listener
    {
        public List<object> got = new List<object>();
        public void On(EEventType id, object p1, object p2) { got.Add(p1); }
        public void Throw(EEventType id, object p1, object p2) { throw new InvalidOperationException(); }
    }

    [Fact]
    public void EventsReachOnlyRemainingOwnersAndEventsSentFromHandlersWaitAnUpdate()
    {
        EventSys events = new GameObject("EventSys").AddComponent<EventSys>();
        events.Init();
        Listener window = new Listener(), sys = new Listener();
        events.AddHander(EEventType.GamePause, window.On);
        events.AddHander(EEventType.GamePause, sys.Throw);
        events.AddHander(EEventType.GamePause, sys.On);
        // This handler queues a GamePause event while events are being processed.
        events.AddHander(EEventType.ChangeGameState, (id, p1, p2) => events.AddEvent(EEventType.GamePause, "later"));

        // Removing by owner drops window.On only; both of sys's handlers stay registered.
        events.RemoveHander(window);
        // AddEventNow delivers at once. sys.Throw runs before sys.On, yet On still receives "now".
        events.AddEventNow(EEventType.GamePause, "now");
        Assert.Empty(window.got);
        Assert.Equal(new object[] { "now" }, sys.got);

        events.AddEvent(EEventType.ChangeGameState);
        // The first update handles the queued ChangeGameState; the GamePause it queues waits for
        // the second update.
        events.SysUpdate();
        Assert.Single(sys.got);
        events.SysUpdate();
        Assert.Equal(new object[] { "now", "later" }, sys.got);
    }

    /// <summary>
    /// Rows are serialized with protobuf into a ResEmailList.bytes file in the given folder.
    /// </summary>
    static void WriteTable(string dir, params (int id, string name, int day)[] rows)
    {
        Directory.CreateDirectory(dir);
        zenrelin.ResEmailList list = new zenrelin.ResEmailList();
        foreach (var r in rows)
        {
            zenrelin.ResEmailItem row = new zenrelin.ResEmailItem();
            row.ID = r.id;
            row.name = r.name;
            row.day = r.day;
            list.list.Add(row);
        }
        using (FileStream fs = File.Create(Path.Combine(dir, "ResEmailList.bytes")))
        {
            ProtoBuf.Serializer.Serialize(fs, list);
        }
    }

    [Fact]
    public void DownloadedTableWinsAndMapsGroupItsRowsByField()
    {
        string root = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
        Application.SetPaths(root);
        WriteTable(Application.streamingAssetsPath + "/TableData", (1, "shipped", 3));
        // ID 1 is written in both folders; the persistentDataPath copy ("mail") is the one read.
        WriteTable(Application.persistentDataPath + "/Table", (1, "mail", 3), (2, "gift", 3), (5, "notice", 7));
        ResourceSys res = new GameObject("ResourceSys").AddComponent<ResourceSys>();
        res.Init();

        zenrelin.ResEmailItem mail = res.GetEntry<zenrelin.ResEmailList>(1L);
        Assert.Equal("mail", mail.name);
        // A missing ID gives null, and a table with no file gives an empty table.
        Assert.Null(res.GetEntry<zenrelin.ResEmailList>(3));
        Assert.Empty(res.GetTable<zenrelin.ResMonsterList>());
        // Rows are grouped by their day field: day 3 holds IDs 1 and 2, and the keys are 3 and 7.
        res.GenMap<zenrelin.ResEmailList>("byDay", "day");
        Assert.Equal(new List<object> { 1, 2 }, res.GetListFromMap("byDay", 3, null));
        Assert.Equal(new System.Collections.ArrayList { 3, 7 }, res.GetKeysFromMap("byDay", null));
        Directory.Delete(root, true);
    }
}
