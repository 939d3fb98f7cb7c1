// Replacement of uLua over KeraLua: LuaDLL (the raw Lua calls the Wrap files make), LuaTypes, LuaCSFunction
// and MonoPInvokeCallbackAttribute. Each call hands on to KeraLua.Lua for the state (or coroutine) L.
using System;
using System.Runtime.InteropServices;

namespace LuaInterface
{
	public enum LuaTypes
	{
		LUA_TNONE = -1,
		LUA_TNIL = 0,
		LUA_TBOOLEAN = 1,
		LUA_TLIGHTUSERDATA = 2,
		LUA_TNUMBER = 3,
		LUA_TSTRING = 4,
		LUA_TTABLE = 5,
		LUA_TFUNCTION = 6,
		LUA_TUSERDATA = 7,
		LUA_TTHREAD = 8,
	}

	/// <summary>A C# function callable from Lua: reads its arguments from L, pushes its results, returns their count.</summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int LuaCSFunction(IntPtr luaState);

	/// <summary>Marks a callback that native code calls (needed by ahead-of-time builds; nothing to do here).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type t) { }
	}

	public static class LuaDLL
	{
		public static LuaTypes lua_type(IntPtr L, int index)
		{
			return (LuaTypes)(int)KeraLua.Lua.FromIntPtr(L).Type(index);
		}

		public static int lua_gettop(IntPtr L)
		{
			return KeraLua.Lua.FromIntPtr(L).GetTop();
		}

		/// <summary>The number at index, or 0 when the value there is not a number (nor a numeric string).</summary>
		public static double lua_tonumber(IntPtr L, int index)
		{
			return KeraLua.Lua.FromIntPtr(L).ToNumber(index);
		}

		/// <summary>
		/// Raises a Lua error with message and does not return. The error leaves the C# function as a LuaException;
		/// the function's trampoline (LuaScriptMgr) turns it into a Lua error in the calling script, so no native
		/// longjmp ever crosses C# frames.
		/// </summary>
		public static int luaL_error(IntPtr L, string message)
		{
			throw new LuaException(message);
		}
	}
}
