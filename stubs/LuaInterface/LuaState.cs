// Replacement of uLua over KeraLua: LuaState, the Lua state of a LuaScriptMgr (its native handle L, running
// chunks, globals by dotted path). The work is done by the LuaScriptMgr that owns it.
using System;

namespace LuaInterface
{
	public class LuaState : IDisposable
	{
		readonly LuaScriptMgr mgr;

		/// <summary>The native lua_State, as the Wrap files' Register(IntPtr L) take it.</summary>
		public IntPtr L { get { return mgr.state.Handle; } }

		internal LuaState(LuaScriptMgr mgr)
		{
			this.mgr = mgr;
		}

		public object[] DoString(string chunk)
		{
			return mgr.DoString(chunk);
		}

		public object[] DoFile(string fileName)
		{
			return mgr.DoFile(fileName);
		}

		/// <summary>The global at the dotted path fullPath ("PetSys.m_curPetID").</summary>
		public object this[string fullPath]
		{
			get { return mgr.GetPath(fullPath); }
			set { mgr.SetPath(fullPath, value); }
		}

		public LuaFunction GetFunction(string fullPath)
		{
			return mgr.GetLuaFunction(fullPath);
		}

		public LuaTable GetTable(string fullPath)
		{
			return mgr.GetLuaTable(fullPath);
		}

		public void Close()
		{
			mgr.Destroy();
		}

		public void Dispose()
		{
			Close();
		}
	}
}
