/*
 * Exposes WorldBossSys to Lua scripts through static callbacks that follow one pattern: read
 * arguments from the Lua stack, call the matching WorldBossSys member, push any result and return
 * how many values were pushed. In every instance method, stack slot 1 holds the WorldBossSys
 * object and the real arguments start at slot 2. Register passes the regs method table and the
 * fields table to LuaScriptMgr.RegisterLib under the Lua name "WorldBossSys", so every callback is
 * reachable only through the names listed in those two arrays. The class keeps no state of its own
 * beyond those two static arrays.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds only static members; nothing here is meant to be instantiated, and each callback works on
/// the WorldBossSys object or value it reads from the Lua stack.
/// </summary>
public class WorldBossSysWrap
{
	/// <summary>
	/// Registered in regs under the Lua name "New"; the MonoPInvokeCallback attribute marks the
	/// static method as a callback that native Lua code can invoke.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateWorldBossSys(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, so this branch accepts only New()
		// called with no arguments; New(5) or any other argument count goes to the error branch.
		if (LuaInterface.LuaDLL.lua_gettop(L) == 0)
		{
			WorldBossSys obj = new WorldBossSys();
			// Push leaves the new object on top of the stack, and returning 1 tells Lua that one
			// result is there.
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error in the calling script; the 0 returned after it means
			// no results.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: WorldBossSys.New");
			return 0;
		}
	}
	/// <summary>
	/// Registered as "GetClassType"; it ignores whatever is on the stack and pushes the System.Type
	/// of WorldBossSys rather than an instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(WorldBossSys));
		return 1;
	}
	/// <summary>
	/// Must run before any Lua script refers to WorldBossSys; regs and fields are static
	/// initializers, so they are filled before this method can use them.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "WorldBossSys", typeof(WorldBossSys), regs, fields, "ISystem");
	}
	/// <summary>
	/// Getter half of the "Instance" entry in fields; it pushes whatever WorldBossSys.Instance
	/// holds at the moment of the read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, WorldBossSys.Instance);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		// The value being assigned is read from slot 3 because a field assignment reaches the
		// setter with the table in slot 1, the key in slot 2 and the new value in slot 3, as in a
		// Lua __newindex call.
		WorldBossSys.Instance = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 3, typeof(WorldBossSys));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// CheckArgsCount demands exactly one value on the stack, the instance that a colon call
		// such as obj:Init() passes as self; a dot call with no self, or any extra argument, fails
		// this check before Init runs.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObject converts the value in slot 1 to the WorldBossSys object that the call then
		// runs on.
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		obj.Init();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Returning 0 after the call means the Lua expression yields no values.
		obj.Reset();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SysUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same one-argument shape as Init; this wrapper runs SysUpdate once per Lua call.
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		obj.SysUpdate();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitData(IntPtr L)
	{
		// Two values are required here: the instance plus the server response object in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Slot 2 must hold an SCWorldBossInfoRsp object, which is passed unchanged to InitData.
		var arg0 = (tortador.SCWorldBossInfoRsp)LuaScriptMgr.GetNetObject(L, 2, typeof(tortador.SCWorldBossInfoRsp));
		obj.InitData(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetPrizeByRank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The Lua number comes back as a floating value and the cast truncates toward zero, so a
		// rank of 3.9 becomes 3 and -1.5 becomes -1 before GetPrizeByRank sees it.
		var arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		var o = obj.GetPrizeByRank(arg0);
		// The prize result is pushed with PushObject, the general object path, while the number,
		// string and bool style results further down go through the typed Push overloads.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSelfRank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Takes no arguments beyond self; the rank result goes back through PushObject.
		var o = obj.GetSelfRank();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRankLs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The rank list result is pushed as a single object, so Lua receives one value for the
		// whole list.
		var o = obj.GetRankLs();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetWorldBossLv(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		var o = obj.GetWorldBossLv();
		// The Push overload is picked by the compile-time type of o, the return type of
		// GetWorldBossLv.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetWorldBossMonster(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Passes back whatever GetWorldBossMonster returns through Push, as one Lua value.
		var o = obj.GetWorldBossMonster();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetWorldBossName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The boss name result goes through the matching Push overload as one value.
		var o = obj.GetWorldBossName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitBossData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Slot 2 must hold a CMonster object, which InitBossData receives as its only argument.
		var arg0 = (CMonster)LuaScriptMgr.GetNetObject(L, 2, typeof(CMonster));
		obj.InitBossData(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SendBeginTimeLeft(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Yields nothing to Lua; any effect of SendBeginTimeLeft stays on the C# side.
		obj.SendBeginTimeLeft();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LeftBeginDoubleTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The time value from LeftBeginDoubleTime is returned to Lua as one result.
		var o = obj.LeftBeginDoubleTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearThisWarData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Takes only self and returns nothing to Lua.
		obj.ClearThisWarData();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitPortal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Slot 2 is converted to a CPortal object before InitPortal gets it.
		var arg0 = (CPortal)LuaScriptMgr.GetNetObject(L, 2, typeof(CPortal));
		obj.InitPortal(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitHeroGB(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Slot 2 must convert to a UnityEngine.GameObject, which InitHeroGB receives.
		var arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.GameObject));
		obj.InitHeroGB(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Despite its name, arg0 holds the returned state, which is an enum and therefore goes
		// back through PushEnum rather than Push.
		var arg0 = obj.GetState();
		LuaScriptMgr.PushEnum(L, arg0);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckHasReborn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The result of CheckHasReborn is returned as one value.
		var o = obj.CheckHasReborn();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckNeedShowRank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Yields one value to Lua, the result of CheckNeedShowRank.
		var o = obj.CheckNeedShowRank();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OpenPortal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Like the other void wrappers it returns 0, so the Lua call has no result.
		obj.OpenPortal();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetResurrectionLeftTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Returned to Lua unchanged; no unit conversion happens in this wrapper.
		var o = obj.GetResurrectionLeftTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetActivityLeftTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The activity time value is pushed as returned, with no rounding or conversion here.
		var o = obj.GetActivityLeftTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetACEndLeft(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Same shape as GetActivityLeftTime, calling GetACEndLeft instead.
		var o = obj.GetACEndLeft();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetResurrectionPrice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The price is pushed with Push as returned by GetResurrectionPrice.
		var o = obj.GetResurrectionPrice();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFirstPrize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Prize data goes back through PushObject, as in GetPrizeByRank.
		var o = obj.GetFirstPrize();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetKillerPrize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The killer prize result is pushed as one object.
		var o = obj.GetKillerPrize();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentBossDefState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// An enum result again, so PushEnum is used.
		var o = obj.GetCurrentBossDefState();
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentHPStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The HP string from GetCurrentHPStr is returned as one Lua value.
		var o = obj.GetCurrentHPStr();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLastFirstPlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Player data from GetLastFirstPlayer is returned through PushObject.
		var o = obj.GetLastFirstPlayer();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentHPRate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The HP rate is pushed with Push as the value GetCurrentHPRate returns.
		var o = obj.GetCurrentHPRate();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLastRankTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The title from GetLastRankTitle is passed back as one value.
		var o = obj.GetLastRankTitle();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddSelfDamamge(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// As in GetPrizeByRank, the damage number is truncated toward zero by the int cast, so
		// 120.8 arrives as 120.
		var arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AddSelfDamamge(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SendRevive(IntPtr L)
	{
		// Three values are required: self, a boolean in slot 2 and a NetMsgCallBack object in slot
		// 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// GetBoolean reads slot 2 as the first argument to SendRevive.
		var arg0 = LuaScriptMgr.GetBoolean(L, 2);
		var arg1 = (NetMsgCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(NetMsgCallBack));
		obj.SendRevive(arg0,arg1);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HandleSelfEnterWorldBoss(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The boolean in slot 2 is the only argument passed to HandleSelfEnterWorldBoss.
		var arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.HandleSelfEnterWorldBoss(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetResult(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The result object is returned through PushObject.
		var o = obj.GetResult();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetWorldBossLastShotName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The name from GetWorldBossLastShotName is pushed as one value.
		var o = obj.GetWorldBossLastShotName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckIsGoing(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Returns one value to Lua, whatever CheckIsGoing yields.
		var o = obj.CheckIsGoing();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsWorldBossBegin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Same shape as CheckIsGoing, calling IsWorldBossBegin.
		var o = obj.IsWorldBossBegin();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GoWorldBossScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Takes only self and pushes nothing back.
		obj.GoWorldBossScene();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int EnterWorldBoss(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Calls EnterWorldBoss with no arguments; the Lua call yields nothing.
		obj.EnterWorldBoss();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PortalIsTransfering(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The value from PortalIsTransfering is pushed back as one result.
		var o = obj.PortalIsTransfering();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetWorldBossEndTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The end time is returned to Lua exactly as GetWorldBossEndTime produces it.
		var o = obj.GetWorldBossEndTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetWorldBossActiveLeftTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// Pushed with Push as one value, like the other time getters in this class.
		var o = obj.GetWorldBossActiveLeftTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsWorldBossSoonBegin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WorldBossSys obj = (WorldBossSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WorldBossSys));
		// The last wrapper in the class; it takes self only and returns one value.
		var o = obj.IsWorldBossSoonBegin();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	/// <summary>
	/// Maps each Lua-visible name to its callback; a wrapper that is missing from this array cannot
	/// be called from Lua, and "New" is the Lua name for _CreateWorldBossSys.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Init", Init),
		new LuaMethod("Reset", Reset),
		new LuaMethod("SysUpdate", SysUpdate),
		new LuaMethod("InitData", InitData),
		new LuaMethod("GetPrizeByRank", GetPrizeByRank),
		new LuaMethod("GetSelfRank", GetSelfRank),
		new LuaMethod("GetRankLs", GetRankLs),
		new LuaMethod("GetWorldBossLv", GetWorldBossLv),
		new LuaMethod("GetWorldBossMonster", GetWorldBossMonster),
		new LuaMethod("GetWorldBossName", GetWorldBossName),
		new LuaMethod("InitBossData", InitBossData),
		new LuaMethod("SendBeginTimeLeft", SendBeginTimeLeft),
		new LuaMethod("LeftBeginDoubleTime", LeftBeginDoubleTime),
		new LuaMethod("ClearThisWarData", ClearThisWarData),
		new LuaMethod("InitPortal", InitPortal),
		new LuaMethod("InitHeroGB", InitHeroGB),
		new LuaMethod("GetState", GetState),
		new LuaMethod("CheckHasReborn", CheckHasReborn),
		new LuaMethod("CheckNeedShowRank", CheckNeedShowRank),
		new LuaMethod("OpenPortal", OpenPortal),
		new LuaMethod("GetResurrectionLeftTime", GetResurrectionLeftTime),
		new LuaMethod("GetActivityLeftTime", GetActivityLeftTime),
		new LuaMethod("GetACEndLeft", GetACEndLeft),
		new LuaMethod("GetResurrectionPrice", GetResurrectionPrice),
		new LuaMethod("GetFirstPrize", GetFirstPrize),
		new LuaMethod("GetKillerPrize", GetKillerPrize),
		new LuaMethod("GetCurrentBossDefState", GetCurrentBossDefState),
		new LuaMethod("GetCurrentHPStr", GetCurrentHPStr),
		new LuaMethod("GetLastFirstPlayer", GetLastFirstPlayer),
		new LuaMethod("GetCurrentHPRate", GetCurrentHPRate),
		new LuaMethod("GetLastRankTitle", GetLastRankTitle),
		new LuaMethod("AddSelfDamamge", AddSelfDamamge),
		new LuaMethod("SendRevive", SendRevive),
		new LuaMethod("HandleSelfEnterWorldBoss", HandleSelfEnterWorldBoss),
		new LuaMethod("GetResult", GetResult),
		new LuaMethod("GetWorldBossLastShotName", GetWorldBossLastShotName),
		new LuaMethod("CheckIsGoing", CheckIsGoing),
		new LuaMethod("IsWorldBossBegin", IsWorldBossBegin),
		new LuaMethod("GoWorldBossScene", GoWorldBossScene),
		new LuaMethod("EnterWorldBoss", EnterWorldBoss),
		new LuaMethod("PortalIsTransfering", PortalIsTransfering),
		new LuaMethod("GetWorldBossEndTime", GetWorldBossEndTime),
		new LuaMethod("GetWorldBossActiveLeftTime", GetWorldBossActiveLeftTime),
		new LuaMethod("IsWorldBossSoonBegin", IsWorldBossSoonBegin),
		new LuaMethod("New", _CreateWorldBossSys),
		new LuaMethod("GetClassType", GetClassType),
	};
	/// <summary>
	/// Lists the properties Lua can read and assign; Instance uses get_Instance for reads and
	/// set_Instance for assignments.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Instance", get_Instance, set_Instance),
	};
}
