using System;
using LuaInterface;
using Xunit;

/// <summary>
/// A binding of the game's tortador.CSTitleSetReq written the way the game's *Wrap.cs files write theirs
/// (none of them is in the build yet), registered on a LuaScriptMgr and used from Lua chunks.
/// </summary>
public class CSTitleSetReqTestWrap
{
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateCSTitleSetReq),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("id", get_id, set_id),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "tortador.CSTitleSetReq", typeof(tortador.CSTitleSetReq), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCSTitleSetReq(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			LuaScriptMgr.PushObject(L, new tortador.CSTitleSetReq());
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: CSTitleSetReq.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name id");
			else
				LuaDLL.luaL_error(L, "attempt to index id on a nil value");
		}
		LuaScriptMgr.Push(L, ((tortador.CSTitleSetReq)o).id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		tortador.CSTitleSetReq obj = (tortador.CSTitleSetReq)LuaScriptMgr.GetLuaObject(L, 1);
		obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}

public class LuaTests
{
	[Fact]
	public void WrapFunctionIsCalledFromLuaAndObjectsComeBackTheSame()
	{
		LuaScriptMgr mgr = new LuaScriptMgr();
		CSTitleSetReqTestWrap.Register(mgr.lua.L);
		tortador.CSTitleSetReq req = new tortador.CSTitleSetReq();
		req.id = 4;

		mgr.DoString("function Title_Raise(r, n) r.id = r.id + n return r, r.id end");
		object[] results = mgr.CallLuaFunction("Title_Raise", req, 3);

		Assert.Same(req, results[0]);
		Assert.Equal(7.0, results[1]);
		Assert.Equal(7, req.id);
		object[] made = mgr.DoString("local r = tortador.CSTitleSetReq.New() r.id = 12 return r");
		Assert.Equal(12, ((tortador.CSTitleSetReq)made[0]).id);
	}

	[Fact]
	public void WrapErrorsRaiseInTheScript()
	{
		LuaScriptMgr mgr = new LuaScriptMgr();
		CSTitleSetReqTestWrap.Register(mgr.lua.L);

		object[] caught = mgr.DoString("return pcall(tortador.CSTitleSetReq.New, 1)");
		Assert.Equal(false, caught[0]);
		Assert.Equal("invalid arguments to method: CSTitleSetReq.New", caught[1]);
		LuaScriptException e = Assert.Throws<LuaScriptException>(() => mgr.DoString("return tortador.CSTitleSetReq.id"));
		Assert.Equal("unknown member name id", e.Message);
	}
}
