/*
 * Base for worker threads: holds the thread handle plus quit and stop flags, with empty virtual
 * lifecycle hooks for subclasses.
 */
using System.Threading;
#region CThread

public class CThread
{
    protected Thread m_thread = null;
    protected bool m_quit = false;
    protected bool m_stop = false;

    public CThread()
    {

    }

    public virtual void Run()
    {

    }

    public virtual void Main()
    {

    }

    public virtual void Stop()
    {

    }
    public virtual void ReStart()
    {
    }


    public virtual void Close()
    {

    }
}

#endregion
