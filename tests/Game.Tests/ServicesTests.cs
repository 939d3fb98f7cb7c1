/*
 * Checks three engine services one at a time: a timer that fires after its delay as frames pass,
 * an event delivered either from the queue on SysUpdate or at once, and a table read back from a
 * protobuf file. Each test builds its service on a fresh GameObject and calls Init before using
 * it.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ServicesTests
{
    [Fact]
    public void TimerSysFiresATimerAfterItsTime()
    {
        TimerSys timer = new GameObject("TimerSys").AddComponent<TimerSys>();
        timer.Init();
        int fired = 0;
        // The handler counts its calls, so the later assert checks that the timer fired exactly
        // once.
        timer.AddTimerEventByLeftTime(() => fired++, 0.5f);

        // 10 frames of 1/30 s: 0.33 s, not yet.
        for (int i = 0; i < 10; i++) { EngineLoop.Step(); timer.SysUpdate(); }
        Assert.Equal(0, fired);

        // 10 more: 0.67 s, fired once.
        for (int i = 0; i < 10; i++) { EngineLoop.Step(); timer.SysUpdate(); }
        Assert.Equal(1, fired);
    }

    [Fact]
    public void EventSysDeliversAnEvent()
    {
        EventSys events = new GameObject("EventSys").AddComponent<EventSys>();
        events.Init();
        object received = null;
        events.AddHander(EEventType.GamePause, (id, p1, p2) => received = p1);

        // AddEvent only queues the event, and the handler runs when SysUpdate drains the queue;
        // AddEventNow below calls the handler at once.
        events.AddEvent(EEventType.GamePause, "queued");
        Assert.Null(received);
        events.SysUpdate();
        Assert.Equal("queued", received);

        events.AddEventNow(EEventType.GamePause, "now");
        Assert.Equal("now", received);
    }

    [Fact]
    public void ResourceSysGetTableReadsATableFile()
    {
        // The GUID in the folder name keeps separate runs from sharing files.
        string dir = Path.Combine(Path.GetTempPath(), "svc-tables-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        zenrelin.ResEmailList list = new zenrelin.ResEmailList();
        zenrelin.ResEmailItem row = new zenrelin.ResEmailItem();
        row.ID = 7;
        row.name = "system";
        row.day = 3;
        list.list.Add(row);
        using (FileStream fs = File.Create(Path.Combine(dir, "ResEmailList.bytes")))
        {
            ProtoBuf.Serializer.Serialize(fs, list);
        }

        ResourceSys res = new GameObject("ResourceSys").AddComponent<ResourceSys>();
        res.Init();
        // Both paths end in a slash. The update folder is never created, so the table's only copy
        // is under the basic path.
        res.m_basicPath = dir + "/";
        res.m_updatePath = Path.Combine(dir, "update") + "/";

        Assert.Single(res.GetTable<zenrelin.ResEmailList>());
        // Looks the row up by its ID, 7.
        zenrelin.ResEmailItem entry = res.GetEntry<zenrelin.ResEmailList>(7) as zenrelin.ResEmailItem;
        Assert.NotNull(entry);
        Assert.Equal("system", entry.name);
        Assert.Equal(3, entry.day);
    }
}
