/*
 * Exposes tortador.SCLadder1MatchPush to Lua scripts. Register hands two tables to
 * LuaScriptMgr.RegisterLib: one with the New and GetClassType methods, and one that pairs each of
 * the thirteen members with a getter and a setter. Every callback takes the Lua state, reads its
 * arguments from that state's stack and returns how many results it pushed back. All getters and
 * setters share one pattern: fetch the wrapped object from stack slot 1, raise a Lua error when
 * nothing is found there, then cast it and copy one member across. Register must run on a state
 * before scripts there use the type.
 */
using System;
using tortador;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and tables, so no wrapper instance is ever made and each call works
/// only on the stack it is handed.
/// </summary>
public class SCLadder1MatchPushWrap
{
	/// <summary>
	/// The attribute marks this static method as a callback that native Lua code invokes, which
	/// ahead-of-time compiled runtimes need in order to allow the call from native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSCLadder1MatchPush(IntPtr L)
	{
		// New accepts only a call with an empty stack, so a script call such as New(5) gets the
		// error below instead of an object.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			tortador.SCLadder1MatchPush obj = new tortador.SCLadder1MatchPush();
			// Puts the new instance on the stack, and returning 1 tells Lua that one result is
			// waiting.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else 
		{
			// luaL_error raises a Lua error with this message, so the script sees the failure at
			// its call to New.
			LuaDLL.luaL_error(L, "invalid arguments to method: SCLadder1MatchPush.New");
		}

		// A return of 0 reports that nothing was pushed.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type of the class rather than an instance of it.
		LuaScriptMgr.Push(L, typeof(tortador.SCLadder1MatchPush));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Registers the type under the dotted name tortador.SCLadder1MatchPush, with System.Object
		// given as its base type. The static regs and fields arrays are initialized before this
		// first use of them.
		LuaScriptMgr.RegisterLib(L, "tortador.SCLadder1MatchPush", typeof(tortador.SCLadder1MatchPush), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_basicInfo(IntPtr L)
	{
		// Slot 1 holds the value being indexed, and GetLuaObject yields null when it does not
		// resolve to a managed object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			// The two null cases differ only in their message: a table at slot 1 reports an
			// unknown member, and any other value, such as nil or a number, reports indexing nil.
			// In both cases luaL_error raises a Lua error.
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name basicInfo");
			} else {
				LuaDLL.luaL_error(L, "attempt to index basicInfo on a nil value");
			}
		}
		// The cast requires that slot 1 wraps a SCLadder1MatchPush, and any other managed type
		// makes it throw InvalidCastException.
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// basicInfo goes out through PushObject, as detailInfo does below, while the plain members
		// further on use Push.
		LuaScriptMgr.PushObject(L, obj.basicInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_detailInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name detailInfo");
			} else {
				LuaDLL.luaL_error(L, "attempt to index detailInfo on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// Same lookup as get_basicInfo, applied to the detailInfo member.
		LuaScriptMgr.PushObject(L, obj.detailInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ip");
			} else {
				LuaDLL.luaL_error(L, "attempt to index ip on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// ip is a string member and goes out through Push; the getters from here on differ only in
		// the member they read.
		LuaScriptMgr.Push(L, obj.ip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_port(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name port");
			} else {
				LuaDLL.luaL_error(L, "attempt to index port on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		LuaScriptMgr.Push(L, obj.port);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mapfile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name mapfile");
			} else {
				LuaDLL.luaL_error(L, "attempt to index mapfile on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		LuaScriptMgr.Push(L, obj.mapfile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name flag");
			} else {
				LuaDLL.luaL_error(L, "attempt to index flag on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		LuaScriptMgr.Push(L, obj.flag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_zname(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name zname");
			} else {
				LuaDLL.luaL_error(L, "attempt to index zname on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		LuaScriptMgr.Push(L, obj.zname);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_zid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name zid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index zid on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		LuaScriptMgr.Push(L, obj.zid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_history_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name history_level");
			} else {
				LuaDLL.luaL_error(L, "attempt to index history_level on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// history_level is pushed as a number, just like zid, elo, direction and fight.
		LuaScriptMgr.Push(L, obj.history_level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_elo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name elo");
			} else {
				LuaDLL.luaL_error(L, "attempt to index elo on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		LuaScriptMgr.Push(L, obj.elo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_direction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name direction");
			} else {
				LuaDLL.luaL_error(L, "attempt to index direction on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		LuaScriptMgr.Push(L, obj.direction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name fight");
			} else {
				LuaDLL.luaL_error(L, "attempt to index fight on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		LuaScriptMgr.Push(L, obj.fight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name rid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index rid on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// rid is pushed the same way, and its setter below reads it back as a long.
		LuaScriptMgr.Push(L, obj.rid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_basicInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name basicInfo");
			} else {
				LuaDLL.luaL_error(L, "attempt to index basicInfo on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// Setters read the new value from slot 3 and leave slot 2 unread. basicInfo takes its
		// value as a tortador.Opponent through GetNetObject.
		obj.basicInfo = LuaScriptMgr.GetNetObject<tortador.Opponent>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_detailInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name detailInfo");
			} else {
				LuaDLL.luaL_error(L, "attempt to index detailInfo on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// detailInfo is read as a tortador.DetailInfo, in the same way as basicInfo.
		obj.detailInfo = LuaScriptMgr.GetNetObject<tortador.DetailInfo>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ip");
			} else {
				LuaDLL.luaL_error(L, "attempt to index ip on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// ip takes the string found at slot 3.
		obj.ip = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_port(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name port");
			} else {
				LuaDLL.luaL_error(L, "attempt to index port on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// The number at slot 3 is cast to int, which truncates toward zero: 7.9 stores 7 and -7.9
		// stores -7. The zid, history_level, elo, direction and fight setters follow the same
		// rule.
		obj.port = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mapfile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name mapfile");
			} else {
				LuaDLL.luaL_error(L, "attempt to index mapfile on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// mapfile is read as a string, like ip and zname.
		obj.mapfile = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name flag");
			} else {
				LuaDLL.luaL_error(L, "attempt to index flag on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// flag takes its value through GetBoolean rather than GetNumber.
		obj.flag = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_zname(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name zname");
			} else {
				LuaDLL.luaL_error(L, "attempt to index zname on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		obj.zname = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_zid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name zid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index zid on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// zid truncates the same way, so a script writing 4.5 stores 4.
		obj.zid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_history_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name history_level");
			} else {
				LuaDLL.luaL_error(L, "attempt to index history_level on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		obj.history_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_elo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name elo");
			} else {
				LuaDLL.luaL_error(L, "attempt to index elo on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		obj.elo = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_direction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name direction");
			} else {
				LuaDLL.luaL_error(L, "attempt to index direction on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		obj.direction = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name fight");
			} else {
				LuaDLL.luaL_error(L, "attempt to index fight on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		obj.fight = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
	if(o == null) {
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name rid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index rid on a nil value");
			}
		}
		tortador.SCLadder1MatchPush obj = (tortador.SCLadder1MatchPush)o;
		// rid is cast to long rather than int, with the same truncation, so 12.5 stores 12.
		obj.rid = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// Maps the Lua method names to their callbacks: New calls _CreateSCLadder1MatchPush, and
	/// GetClassType calls GetClassType. The array is public, unlike fields.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateSCLadder1MatchPush),
		new LuaMethod("GetClassType", GetClassType),
	};
	
	/// <summary>
	/// Each entry binds one Lua-visible name to its getter and setter. Renaming a member therefore
	/// means changing the string, the error messages inside both callbacks, and the member access
	/// together.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("basicInfo", get_basicInfo, set_basicInfo),
		new LuaField("detailInfo", get_detailInfo, set_detailInfo),
		new LuaField("ip", get_ip, set_ip),
		new LuaField("port", get_port, set_port),
		new LuaField("mapfile", get_mapfile, set_mapfile),
		new LuaField("flag", get_flag, set_flag),
		new LuaField("zname", get_zname, set_zname),
		new LuaField("zid", get_zid, set_zid),
		new LuaField("history_level", get_history_level, set_history_level),
		new LuaField("elo", get_elo, set_elo),
		new LuaField("direction", get_direction, set_direction),
		new LuaField("fight", get_fight, set_fight),
		new LuaField("rid", get_rid, set_rid),
	};
}
