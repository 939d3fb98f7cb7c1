// Replacement of uLua over KeraLua: LuaBase, LuaTable and LuaFunction, C# handles of Lua values (a reference in the
// Lua registry of their LuaScriptMgr). Values read back are C# values as LuaScriptMgr gives them (numbers as double).
using System;
using System.Collections;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
	public abstract class LuaBase : IDisposable
	{
		internal int reference;
		internal LuaScriptMgr mgr;

		internal LuaBase(int reference, LuaScriptMgr mgr)
		{
			this.reference = reference;
			this.mgr = mgr;
		}

		/// <summary>Lets Lua collect the value once nothing else holds it.</summary>
		public void Dispose()
		{
			if (reference != 0 && mgr.lua != null)
			{
				mgr.state.Unref(LuaRegistry.Index, reference);
				reference = 0;
			}
		}
	}

	public class LuaTable : LuaBase, IEnumerable
	{
		internal LuaTable(int reference, LuaScriptMgr mgr) : base(reference, mgr) { }

		public object this[string field]
		{
			get { return mgr.GetField(this, field); }
			set { mgr.SetField(this, field, value); }
		}

		public object this[object field]
		{
			get { return mgr.GetField(this, field); }
			set { mgr.SetField(this, field, value); }
		}

		/// <summary>The table's pairs (a snapshot; keys and values as C# values).</summary>
		public Dictionary<object, object> ToDictTable()
		{
			Lua s = mgr.state;
			Dictionary<object, object> dict = new Dictionary<object, object>();
			int oldTop = s.GetTop();
			s.RawGetInteger(LuaRegistry.Index, reference);
			s.PushNil();
			while (s.Next(oldTop + 1))
			{
				object key = mgr.ToVar(s, -2);
				dict[key] = mgr.ToVar(s, -1);
				s.Pop(1);
			}
			s.SetTop(oldTop);
			return dict;
		}

		public IDictionaryEnumerator GetEnumerator()
		{
			return ToDictTable().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class LuaFunction : LuaBase
	{
		internal LuaFunction(int reference, LuaScriptMgr mgr) : base(reference, mgr) { }

		/// <summary>Calls the function with args; returns its results or throws LuaScriptException on a Lua error.</summary>
		public object[] Call(params object[] args)
		{
			return mgr.CallRef(reference, args);
		}

		/// <summary>As Call; where returnTypes names a type for a result, the result is converted to it.</summary>
		public object[] call(object[] args, Type[] returnTypes)
		{
			object[] results = Call(args);
			if (returnTypes != null)
			{
				for (int i = 0; i < results.Length && i < returnTypes.Length; i++)
				{
					if (results[i] is IConvertible && returnTypes[i] != null && !returnTypes[i].IsInstanceOfType(results[i]))
						results[i] = Convert.ChangeType(results[i], returnTypes[i]);
				}
			}
			return results;
		}
	}
}
