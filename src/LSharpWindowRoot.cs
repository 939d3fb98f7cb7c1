/*
 * Unity window root that forwards its lifecycle and click calls to a script-side window object,
 * identified by m_className and invoked through LSharpContentMgr. Init must run first, because it
 * constructs that object with this root as the argument and passes it the class name. The public
 * Base* methods let the script object call back into the base TopBarRoot behaviour.
 */
using UnityEngine;

public class LSharpWindowRoot : TopBarRoot
{
    /// <summary>
    /// The three m_has* flags start true and are overwritten by the out result of each script
    /// invocation. Once one turns false, that callback goes straight to the base path from then on.
    /// </summary>
    private bool m_hasUpdate = true;

    private bool m_hasLateUpdate = true;

    private bool m_hasUpdatePerSec = true;

    public string m_className;

    private object m_windowInstance;

    /// <summary>
    /// Set only by TopBarCreateWindow, and it decides which base update BaseUpdate runs.
    /// </summary>
    private bool m_hasTopBarRoot;

    public void Init(string className)
    {
        this.m_className = className;
        this.m_windowInstance = LSharpContentMgr.Instance.Invoke(this.m_className, null, ".ctor", new object[]
        {
            this
        });
        LSharpContentMgr.Instance.Invoke(this.m_className, this.m_windowInstance, "SetClassName", new object[]
        {
            this.m_className
        });
    }

    public void TopBarCreateWindow()
    {
        base.CreateWindow();
        this.m_hasTopBarRoot = true;
    }

    public void BaseCreateWindow()
    {
        base.BaseCreateWindow();
    }

    protected override void CreateWindow()
    {
        LSharpContentMgr.Instance.Invoke(this.m_className, this.m_windowInstance, "CreateWindow", null);
    }

    public void BaseInitWindow(bool open, int state)
    {
        base.InitWindow(open, state);
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        LSharpContentMgr.Instance.Invoke(this.m_className, this.m_windowInstance, "InitWindow", new object[]
        {
            open,
            state
        });
    }

    public void BaseHandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks are forwarded only when CheckBtnCanClick accepts the object.
        if (this.CheckBtnCanClick(gb, false))
        {
            LSharpContentMgr.Instance.Invoke(this.m_className, this.m_windowInstance, "HandleWidgetClick", new object[]
            {
                gb
            });
        }
    }

    /// <summary>
    /// Runs TopBarRoot.Update for windows created through TopBarCreateWindow, and the plainer base
    /// update for all others.
    /// </summary>
    public void BaseUpdate()
    {
        if (this.m_hasTopBarRoot)
        {
            base.Update();
        }
        else
        {
            base.BaseUpdate();
        }
    }

    protected void Update()
    {
        if (this.m_hasUpdate)
        {
            LSharpContentMgr.Instance.InvokeOnlyLocal(this.m_className, this.m_windowInstance, "Update", out this.m_hasUpdate, null);
        }
        else
        {
            this.BaseUpdate();
        }
    }

    public void BaseLateUpdate()
    {
        base.LateUpdate();
    }

    protected override void LateUpdate()
    {
        if (this.m_hasLateUpdate)
        {
            LSharpContentMgr.Instance.InvokeOnlyLocal(this.m_className, this.m_windowInstance, "LateUpdate", out this.m_hasLateUpdate, null);
        }
        else
        {
            this.BaseLateUpdate();
        }
    }

    public void BaseUpdatePerSec()
    {
        base.UpdatePerSecond();
    }

    protected override void UpdatePerSecond()
    {
        if (this.m_hasUpdatePerSec)
        {
            LSharpContentMgr.Instance.InvokeOnlyLocal(this.m_className, this.m_windowInstance, "UpdatePerSecond", out this.m_hasUpdatePerSec, null);
        }
        else
        {
            base.UpdatePerSecond();
        }
    }

    public void BaseOnFocus()
    {
        base.OnFucus();
    }

    protected override void OnFucus()
    {
        bool hasFocus = false;
        // The out value is discarded, so base focus handling runs only if the script calls
        // BaseOnFocus.
        LSharpContentMgr.Instance.InvokeOnlyLocal(this.m_className, this.m_windowInstance, "OnFucus", out hasFocus, null);
    }

    public void BaseOnDisable()
    {
        base.OnDisable();
    }

    protected override void OnDisable()
    {
        bool handled = false;
        LSharpContentMgr.Instance.Invoke(this.m_className, this.m_windowInstance, "OnDisable", out handled, null);
        // The base OnDisable runs only when the script reports that it did not handle the call.
        if (!handled)
        {
            this.BaseOnDisable();
        }
    }

    /// <summary>
    /// Besides the base teardown, it unregisters from GameRoot when one exists and cancels pending
    /// invocations targeting the script instance.
    /// </summary>
    public void BaseOnDestory()
    {
        base.OnDestroy();
        if (GameRoot.Instance != null)
        {
            GameRoot.RemoveHandle(this);
        }
        LSharpInvokeMgr.Instance.CancelByTarget(this.m_windowInstance);
    }

    protected void OnDestroy()
    {
        bool handled = false;
        LSharpContentMgr.Instance.Invoke(this.m_className, this.m_windowInstance, "OnDestroy", out handled, null);
        if (!handled)
        {
            this.BaseOnDestory();
        }
    }

    public void BaseStartCoroutine()
    {
    }
}
