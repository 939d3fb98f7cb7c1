/*
 * Registers the TaskWrap binding on a new LuaScriptMgr and checks traffic both ways. Objects built
 * in a Lua chunk come back to C# with the values set on them. C# objects passed through
 * CallLuaFunction return as the same instances. Binding errors surface either as pcall results or
 * as a LuaScriptException. Each test builds its own manager through NewMgr, so no Lua state
 * carries over between tests.
 */
using LuaInterface;
using Xunit;

/// <summary>
/// The game's TaskWrap (the uLua binding of zenrelin.Task) registered on a LuaScriptMgr and used from Lua chunks.
/// </summary>
public class LuaTests
{
	static LuaScriptMgr NewMgr()
	{
		LuaScriptMgr mgr = new LuaScriptMgr();
		TaskWrap.Register(mgr.lua.L);
		return mgr;
	}

	[Fact]
	public void WrapFunctionIsCalledFromLuaAndItsResultComesBack()
	{
		LuaScriptMgr mgr = NewMgr();

		object[] results = mgr.DoString("local t = zenrelin.Task.New() t.ID = 42 t.taskName = 'Find the well' return t, t.ID");

		zenrelin.Task task = Assert.IsType<zenrelin.Task>(results[0]);
		Assert.Equal(42, task.ID);
		Assert.Equal("Find the well", task.taskName);
		// Lua numbers come back as double, so the ID read in Lua compares as 42.0, while the field
		// on the object stays an int.
		Assert.Equal(42.0, results[1]);
	}

	[Fact]
	public void CallLuaFunctionReturnsTheResultsAndTheSameObjects()
	{
		LuaScriptMgr mgr = NewMgr();
		mgr.DoString("TaskTest = {} function TaskTest.Describe(t, n) return t.taskName, t.ID + n, t end");
		zenrelin.Task task = new zenrelin.Task();
		task.ID = 7;
		task.taskName = "Gather herbs";

		object[] results = mgr.CallLuaFunction("TaskTest.Describe", task, 3);

		Assert.Equal(new object[] { "Gather herbs", 10.0, task }, results);
		Assert.Same(task, results[2]);
	}

	[Fact]
	public void WrapErrorsRaiseInTheCallingScript()
	{
		LuaScriptMgr mgr = NewMgr();

		object[] caught = mgr.DoString("return pcall(zenrelin.Task.New, 1)");
		Assert.Equal(false, caught[0]);
		Assert.Equal("invalid arguments to method: Task.New", caught[1]);
		LuaScriptException e = Assert.Throws<LuaScriptException>(() => mgr.DoString("return zenrelin.Task.ID"));
		Assert.Equal("unknown member name ID", e.Message);
	}
}
