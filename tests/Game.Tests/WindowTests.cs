using UnityEngine;
using Xunit;

/// <summary>
/// The window job: the window manager opens a game window from its loaded asset, makes it the
/// current window, and on close hides it and (kept only while shown) releases it a frame later.
/// </summary>
[Collection("Engine")]
public class WindowTests
{
    [Fact]
    public void WindowMgrOpensAndClosesAGameWindow()
    {
        // The window's object as the loader hands it: an object carrying the game's window class.
        GameObject loaded = new GameObject("nav_tip_window");
        loaded.AddComponent<HandleNavTipWindow>();
        ResourceMgr.InsertAsset(loaded, zenrelin.RessType.RT_Window, "nav_tip_window");
        TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
        mgr.InitWindowDic(TortaDorWindowEnum.nav_tip_window, zenrelin.RessType.RT_Window, RessStorgeType.RST_Never);

        mgr.SetWindowStatus(TortaDorWindowEnum.nav_tip_window, true);

        WindowRoot window = mgr.GetWindowRoot(TortaDorWindowEnum.nav_tip_window);
        Assert.IsType<HandleNavTipWindow>(window);
        Assert.True(window.m_hasCreated && window.m_open && window.gameObject.activeSelf);
        Assert.NotNull(window.m_cameraStruct);
        Assert.Same(window, mgr.GetCurWindowRoot());
        Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.nav_tip_window));

        mgr.SetWindowStatus(TortaDorWindowEnum.nav_tip_window, false);
        Assert.False(window.m_open || window.gameObject.activeSelf);
        // A window kept only while shown is released on the next frame.
        EngineLoop.Step();
        EngineLoop.Step();

        Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.nav_tip_window));
        Assert.Null(mgr.GetWindowRoot(TortaDorWindowEnum.nav_tip_window));
        Assert.True(window == null);
        Assert.Null(mgr.GetCurWindowRoot());
    }
}
