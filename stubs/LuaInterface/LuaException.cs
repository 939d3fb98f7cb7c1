// Replacement of uLua over KeraLua: the exceptions. LuaException is a Lua error raised from C# (luaL_error and the
// argument checks); LuaScriptException is a Lua error that a script raised, thrown to the C# caller of the script.
using System;

namespace LuaInterface
{
	public class LuaException : Exception
	{
		public LuaException(string message) : base(message) { }
	}

	public class LuaScriptException : LuaException
	{
		public LuaScriptException(string message) : base(message) { }
	}
}
