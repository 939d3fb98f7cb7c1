using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The window events and hooks the windows and systems wait for: a window opening or closing
/// tells its kind and Lua name (OpenNewWin, CloseWin) and hides the windows under it, or stops
/// their input, when it asks to; a request the server refuses for a wrong client time fails and
/// reports the time; a numbered row list takes no drag while its window switches touch off.
/// </summary>
[Collection("Engine")]
public class WindowEventTests
{
    /// <summary>
    /// A full window that hides the windows under it and is modal, as the pack and task windows ask.
    /// </summary>
    class HidingWindow : WindowRoot
    {
        public override void InitWindow(bool open = true, int state = 0)
        {
            InitCamera(open, true, true, true);
            base.InitWindow(open, state);
        }
    }

    static void Loaded<T>(string name) where T : WindowRoot
    {
        GameObject loaded = new GameObject(name);
        loaded.AddComponent<T>();
        ResourceMgr.InsertAsset(loaded, zenrelin.RessType.RT_Window, name);
    }

    [Fact]
    public void WindowsTellTheirKindOnOpenAndCloseAndAHidingModalOneHidesAndBlocksThoseBelow()
    {
        EventSys events = new GameObject("EventSys").AddComponent<EventSys>();
        events.Init();
        List<string> told = new List<string>();
        events.AddHander(EEventType.OpenNewWin, (id, p1, p2) => told.Add("open " + (TortaDorWindowEnum)p1 + " '" + (string)p2 + "'"));
        events.AddHander(EEventType.CloseWin, (id, p1, p2) => told.Add("close " + (TortaDorWindowEnum)p1 + " '" + (string)p2 + "'"));
        Loaded<HandleNavTipWindow>("nav_tip_window");
        Loaded<HandleTimeErrorWindow>("error_time_ui_window");
        Loaded<HidingWindow>("store_ui_window");
        TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;

        mgr.SetWindowStatus(TortaDorWindowEnum.nav_tip_window, zenrelin.RessType.RT_Window, true);
        WindowRoot nav = mgr.GetWindowRoot(TortaDorWindowEnum.nav_tip_window);
        // A message box drawn in the top band, over every window opened after it.
        mgr.SetWindowStatus(TortaDorWindowEnum.error_time_ui_window, zenrelin.RessType.RT_Window, true);
        WindowRoot box = mgr.GetWindowRoot(TortaDorWindowEnum.error_time_ui_window);
        // The window's layer is its camera's: the camera on that layer is the window's own.
        Assert.Equal(nav.m_cameraStruct.m_layer, nav.GetLayer());
        Assert.Equal(nav.GetLayer(), nav.m_cameraStruct.m_camera.gameObject.layer);

        mgr.SetWindowStatus(TortaDorWindowEnum.store_ui_window, zenrelin.RessType.RT_Window, true);
        WindowRoot store = mgr.GetWindowRoot(TortaDorWindowEnum.store_ui_window);
        Assert.NotEqual(nav.GetLayer(), store.GetLayer());
        Assert.False(nav.m_cameraStruct.m_camera.enabled);
        Assert.False(nav.m_cameraStruct.m_uicamera.enabled);
        Assert.True(store.m_cameraStruct.m_camera.enabled);
        Assert.True(box.m_cameraStruct.m_camera.enabled && box.m_cameraStruct.m_uicamera.enabled);

        mgr.SetWindowStatus(TortaDorWindowEnum.store_ui_window, false);
        Assert.True(nav.m_cameraStruct.m_camera.enabled);
        Assert.True(nav.m_cameraStruct.m_uicamera.enabled);
        mgr.SetWindowStatus(TortaDorWindowEnum.nav_tip_window, false);
        mgr.SetWindowStatus(TortaDorWindowEnum.error_time_ui_window, false);

        Assert.Equal(new[] { "open nav_tip_window ''", "open error_time_ui_window ''", "open store_ui_window ''",
            "close store_ui_window ''", "close nav_tip_window ''", "close error_time_ui_window ''" }, told);
        EngineLoop.Step();
        EngineLoop.Step();
        events.Release();
        UnityEngine.Object.Destroy(events.gameObject);
    }

    [Fact]
    public void AServerTimeErrorFailsTheRequestThenReportsTheTimeAsUnlawful()
    {
        EventSys events = new GameObject("EventSys").AddComponent<EventSys>();
        events.Init();
        TimerSys timer = new GameObject("TimerSys").AddComponent<TimerSys>();
        timer.Init();
        tortador.SCPackage failed = null;
        object reported = null;
        events.AddHander(EEventType.TimeUnlegalEvt, (id, p1, p2) => reported = p1);
        tortador.SCPackage msg = new tortador.SCPackage();
        msg.head = new tortador.SCPackageHead();
        msg.head.errno = tortador.CS_ERRNO.COMMON_SERVER_TIME_ERROR;

        // As CNetSys raises it for a reply with COMMON_SERVER_TIME_ERROR.
        events.AddEventNow(EEventType.TimeNetReq, msg, (NetMsgSpecialFailCallBack)(m => failed = m));

        Assert.Same(msg, failed);
        Assert.Null(reported);
        events.SysUpdate();
        Assert.Same(msg, reported);
        events.Release();
        UnityEngine.Object.Destroy(timer.gameObject);
        UnityEngine.Object.Destroy(events.gameObject);
    }

    [Fact]
    public void ANumberedRowListTakesNoDragWhileTouchIsOff()
    {
        GameObject root = new GameObject("priceBagScrollRoot");
        BoxCollider box = root.AddComponent<BoxCollider>();
        box.size = new Vector3(600f, 120f, 0f);
        GameObject item = new GameObject("item");
        TortaDorScollView view = new TortaDorScollView(root.transform, item, new Vector2(107f, 120f), ScrollViewDirection.SVD_Horizontal, 1, 2);

        view.InitCameraRowAndColumn(1, 5);

        TortaDorDraggableCamraNumRow camera = view.getDraggableCamera() as TortaDorDraggableCamraNumRow;
        Assert.NotNull(camera);
        // The box shows five cells of 107 in one row.
        Assert.Equal(new Vector3(535f, 120f, 0f), camera.GetComponent<BoxCollider>().size);
        Vector3 start = camera.transform.localPosition;
        camera.m_isCanTouch = false;
        camera.gameObject.SendMessage("OnPress", true);
        camera.gameObject.SendMessage("OnDrag", new Vector2(-50f, 0f));
        camera.gameObject.SendMessage("OnDrag", new Vector2(-50f, 0f));
        Assert.Equal(start, camera.transform.localPosition);

        camera.m_isCanTouch = true;
        camera.gameObject.SendMessage("OnPress", true);
        camera.gameObject.SendMessage("OnDrag", new Vector2(-50f, 0f));
        camera.gameObject.SendMessage("OnDrag", new Vector2(-50f, 0f));
        Assert.Equal(start.x + 50f, camera.transform.localPosition.x, 3);
        UnityEngine.Object.Destroy(root);
    }
}
