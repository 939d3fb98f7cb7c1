/// <summary>
/// Hands a behavior to a Lua script named in Init(string). Init loads the file, takes the behavior
/// type from its GetBehavior function (falling back to Lua when nothing is returned) and then calls
/// its Init. Release, Execute, Update, EndExecute and ForceEndExecute each run the C# base step
/// first, then the script function of the same name prefixed with the file name, such as
/// "fish.Update" for the file "fish". Because of this order, ForceEndExecute calls the script's
/// EndExecute before its ForceEndExecute. CanExecute returns the script's first result as a bool,
/// or false when the script returns nothing.
/// </summary>
public class SceneObjectBehaviorLua : SceneObjectBehavior
{
    private string m_luaFile;

    public SceneObjectBehaviorLua()
    {
    }

    public void Init(string luaFile)
    {
        base.Init();
        this.m_luaFile = luaFile;
        WindowBaseLua.LoadLua(this.m_luaFile);
        this.SetBehavior();
        WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".Init", new object[0]);
    }

    private void SetBehavior()
    {
        object[] objArray1 = WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".GetBehavior", new object[0]);
        if (objArray1.Length != 0)
        {
            this.m_behaviorType = (SceneObjectBehaviorType) objArray1[0];
        }
        else
        {
            this.m_behaviorType = SceneObjectBehaviorType.Lua;
        }
    }

    public override void Release()
    {
        base.Release();
        WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".Release", new object[0]);
    }

    public override void Execute()
    {
        base.Execute();
        WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".Execute", new object[0]);
    }

    public override void Update()
    {
        base.Update();
        WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".Update", new object[0]);
    }

    public override bool CanExecute()
    {
        base.CanExecute();
        object[] objArray1 = WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".CanExecute", new object[0]);
        return ((objArray1.Length != 0) && ((bool) objArray1[0]));
    }

    protected override void EndExecute()
    {
        base.EndExecute();
        WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".EndExecute", new object[0]);
    }

    public override void ForceEndExecute()
    {
        base.ForceEndExecute();
        WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".ForceEndExecute", new object[0]);
    }
}
