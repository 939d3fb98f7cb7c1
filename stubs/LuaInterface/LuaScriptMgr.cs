// Replacement of uLua over KeraLua: LuaScriptMgr, the game's Lua state and the bridge between C# and Lua.
// It keeps the C# objects pushed to Lua (each one is a Lua userdata holding an id; pushing the same object again
// gives the same userdata, reading it back gives the same object), registers the Wrap files' libraries
// (RegisterLib/RegisterFunc), reads and checks the arguments the Wrap functions get (GetNumber, GetNetObject, ...)
// and calls Lua functions by name (CallLuaFunction). Errors a C# function raises (luaL_error, failed checks, any
// exception) leave it as C# exceptions and are raised in the calling script as Lua errors by a small Lua wrapper
// around every registered function, so no native longjmp crosses C# frames; errors of a script called from C#
// come back as LuaScriptException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using LuaInterface;
using LuaFunction = LuaInterface.LuaFunction;

// Global namespace, as the Wrap files name it without a using.
public partial class LuaScriptMgr
{
	const string Bootstrap = @"
local gc, tostr, eq, rget, rset = ...
local rawequal, rawget, rawset, error, select, type, tostring, setmetatable, gmatch =
rawequal, rawget, rawset, error, select, type, tostring, setmetatable, string.gmatch
local sentinel = {}
local function ret(...)
if rawequal((...), sentinel) then error(select(2, ...), 0) end
return ...
end
local function wrap(cf)
return function(...) return ret(cf(...)) end
end
gc, tostr, eq, rget, rset = wrap(gc), wrap(tostr), wrap(eq), wrap(rget), wrap(rset)
local function objectmt() return { __csobj = true, __gc = gc, __tostring = tostr, __eq = eq, __index = rget, __newindex = rset } end
local classes = {}
local function newclass(name, lib, base)
local cls = { lib = lib, getters = {}, setters = {}, base = base }
local function index(self, k)
	local c = cls
	while c do
		local g = c.getters[k]
		if g then return g(self, k) end
		local f = rawget(c.lib, k)
		if f ~= nil then return f end
		c = classes[c.base]
	end
	if type(self) == 'userdata' then return rget(self, k) end
	return nil
end
local function newindex(self, k, v)
	local c = cls
	while c do
		local s = c.setters[k]
		if s then s(self, k, v) return end
		if c.getters[k] then error('field or property ' .. tostring(k) .. ' is read-only', 2) end
		c = classes[c.base]
	end
	if type(self) == 'table' then rawset(self, k, v) return end
	if type(self) == 'userdata' then rset(self, k, v) return end
	error('field or property ' .. tostring(k) .. ' does not exist', 2)
end
local mt = objectmt()
mt.__index, mt.__newindex = index, newindex
setmetatable(lib, { __index = index, __newindex = newindex })
cls.mt = mt
classes[name] = cls
return cls
end
local function find(name)
local v = _G
for part in gmatch(name, '[^%.]+') do
	if type(v) ~= 'table' then return nil end
	v = v[part]
end
return v
end
local function lib(name)
local t = _G
for part in gmatch(name, '[^%.]+') do
	local n = rawget(t, part)
	if type(n) ~= 'table' then n = {} rawset(t, part, n) end
	t = n
end
return t
end
local function setpath(name, v)
local parent, key = name:match('^(.*)%.([^%.]+)$')
if parent then find(parent)[key] = v else _G[name] = v end
end
return sentinel, wrap, setmetatable({}, { __mode = 'v' }), objectmt(), newclass, find, lib, setpath,
function(t, k) return t[k] end, function(t, k, v) t[k] = v end
";

	public static LuaScriptMgr Instance { get; private set; }

	public LuaState lua;

	static readonly Dictionary<IntPtr, LuaScriptMgr> mgrs = new Dictionary<IntPtr, LuaScriptMgr>();
	// The trampolines handed to native Lua, kept alive for as long as the process runs.
	static readonly Dictionary<LuaCSFunction, KeraLua.LuaFunction> trampolines = new Dictionary<LuaCSFunction, KeraLua.LuaFunction>();

	internal readonly Lua state;
	readonly Dictionary<int, object> objects = new Dictionary<int, object>();
	readonly Dictionary<object, int> backMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
	int nextId = 1;
	readonly Dictionary<Type, int> classMt = new Dictionary<Type, int>();
	readonly Dictionary<Type, int> resolvedMt = new Dictionary<Type, int>();
	readonly int sentinelRef, wrapRef, cacheRef, genericMtRef, newClassRef, findRef, libRef, setPathRef, getRef, setRef;

	public LuaScriptMgr()
	{
		state = new Lua(true);
		state.Encoding = Encoding.UTF8;
		mgrs[state.Handle] = this;
		lua = new LuaState(this);
		Instance = this;

		if (state.LoadString(Bootstrap, "LuaScriptMgr") != LuaStatus.OK)
			throw new LuaException(state.ToString(-1, false));
		state.PushCFunction(Trampoline(ObjectGc));
		state.PushCFunction(Trampoline(ObjectToString));
		state.PushCFunction(Trampoline(ObjectEquals));
		state.PushCFunction(Trampoline(ReflectGet));
		state.PushCFunction(Trampoline(ReflectSet));
		if (state.PCall(5, 10, 0) != LuaStatus.OK)
			throw new LuaException(state.ToString(-1, false));
		setRef = state.Ref(LuaRegistry.Index);
		getRef = state.Ref(LuaRegistry.Index);
		setPathRef = state.Ref(LuaRegistry.Index);
		libRef = state.Ref(LuaRegistry.Index);
		findRef = state.Ref(LuaRegistry.Index);
		newClassRef = state.Ref(LuaRegistry.Index);
		genericMtRef = state.Ref(LuaRegistry.Index);
		cacheRef = state.Ref(LuaRegistry.Index);
		wrapRef = state.Ref(LuaRegistry.Index);
		sentinelRef = state.Ref(LuaRegistry.Index);

		RegisterImportType();
		Bind();
	}

	/// <summary>
	/// The binder: registers every Wrap class of the loaded assemblies (a class named ...Wrap with a
	/// public static Register(IntPtr)), as uLua's generated binder does when the manager is made.
	/// </summary>
	void Bind()
	{
		foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
		{
			if (asm.IsDynamic || asm == typeof(LuaScriptMgr).Assembly || !Array.Exists(asm.GetReferencedAssemblies(), a => a.Name == "LuaInterface"))
				continue;
			Type[] types;
			try { types = asm.GetTypes(); }
			catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
			foreach (Type t in types)
			{
				if (!t.Name.EndsWith("Wrap") || t.IsGenericTypeDefinition)
					continue;
				MethodInfo reg = t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IntPtr) }, null);
				if (reg != null && reg.ReturnType == typeof(void))
					reg.Invoke(null, new object[] { state.Handle });
			}
		}
	}

	public void Destroy()
	{
		mgrs.Remove(state.Handle);
		if (Instance == this)
			Instance = null;
		lua = null;
		state.Close();
	}

	// ---------------------------------------------------------------- running scripts

	public object[] DoString(string chunk)
	{
		return DoBuffer(Encoding.UTF8.GetBytes(chunk), "chunk");
	}

	/// <summary>Runs the Lua file at fileName as given (where scripts live is the caller's business).</summary>
	public object[] DoFile(string fileName)
	{
		return DoBuffer(File.ReadAllBytes(fileName), "@" + fileName);
	}

	object[] DoBuffer(byte[] buffer, string chunkName)
	{
		int oldTop = state.GetTop();
		if (state.LoadBuffer(buffer, chunkName) != LuaStatus.OK)
		{
			string msg = state.ToString(-1, false);
			state.SetTop(oldTop);
			throw new LuaScriptException(msg);
		}
		return PCall(0, oldTop);
	}

	/// <summary>
	/// Calls the Lua function at the dotted path name ("PetSys.GetCurShowPetID") with args and returns its
	/// results (numbers as double, tables as LuaTable, ...); null when there is no function there.
	/// </summary>
	public object[] CallLuaFunction(string name, params object[] args)
	{
		LuaFunction func = GetLuaFunction(name);
		if (func == null)
			return null;
		try { return func.Call(args); }
		finally { func.Dispose(); }
	}

	public LuaFunction GetLuaFunction(string name)
	{
		return CallHelper(findRef, name)[0] as LuaFunction;
	}

	public LuaTable GetLuaTable(string name)
	{
		return CallHelper(findRef, name)[0] as LuaTable;
	}

	internal object GetPath(string name)
	{
		return CallHelper(findRef, name)[0];
	}

	internal void SetPath(string name, object value)
	{
		CallHelper(setPathRef, name, value);
	}

	internal object GetField(LuaBase t, object key)
	{
		return CallHelper(getRef, t, key)[0];
	}

	internal void SetField(LuaBase t, object key, object value)
	{
		CallHelper(setRef, t, key, value);
	}

	object[] CallHelper(int reference, params object[] args)
	{
		return CallRef(reference, args);
	}

	internal object[] CallRef(int reference, object[] args)
	{
		int oldTop = state.GetTop();
		int n = args == null ? 0 : args.Length;
		state.CheckStack(n + 2);
		state.RawGetInteger(LuaRegistry.Index, reference);
		for (int i = 0; i < n; i++)
			PushVar(state, args[i]);
		return PCall(n, oldTop);
	}

	/// <summary>Calls the function under its nargs arguments; returns its results or throws the script's error.</summary>
	object[] PCall(int nargs, int oldTop)
	{
		if (state.PCall(nargs, -1, 0) != LuaStatus.OK)
		{
			object err = ToVar(state, -1);
			state.SetTop(oldTop);
			throw new LuaScriptException(err == null ? "nil" : err.ToString());
		}
		int top = state.GetTop();
		object[] results = new object[top - oldTop];
		for (int i = oldTop + 1; i <= top; i++)
			results[i - oldTop - 1] = ToVar(state, i);
		state.SetTop(oldTop);
		return results;
	}

	// ---------------------------------------------------------------- registration

	/// <summary>
	/// Registers the class libName (a dotted path of tables): regs on the library table, fields as members of the
	/// objects of type t (and of the library table, for static members), with the members of the library
	/// baseType standing behind them.
	/// </summary>
	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, string baseType)
	{
		LuaScriptMgr mgr = Of(L);
		Lua s = mgr.state;
		LuaTable lib = (LuaTable)mgr.CallHelper(mgr.libRef, libName)[0];
		LuaTable cls = (LuaTable)mgr.CallHelper(mgr.newClassRef, libName, lib, baseType)[0];
		foreach (LuaMethod m in regs)
			mgr.SetField(lib, m.name, mgr.MakeFunction(m.func));
		LuaTable getters = (LuaTable)mgr.GetField(cls, "getters");
		LuaTable setters = (LuaTable)mgr.GetField(cls, "setters");
		foreach (LuaField f in fields)
		{
			if (f.getter != null)
				mgr.SetField(getters, f.name, mgr.MakeFunction(f.getter));
			if (f.setter != null)
				mgr.SetField(setters, f.name, mgr.MakeFunction(f.setter));
		}
		LuaTable mt = (LuaTable)mgr.GetField(cls, "mt");
		s.RawGetInteger(LuaRegistry.Index, mt.reference);
		if (mgr.classMt.TryGetValue(t, out int old))
			s.Unref(LuaRegistry.Index, old);
		mgr.classMt[t] = s.Ref(LuaRegistry.Index);
		mgr.resolvedMt.Clear();
		getters.Dispose();
		setters.Dispose();
		mt.Dispose();
		cls.Dispose();
		lib.Dispose();
	}

	/// <summary>Registers the enum library libName: a table of the named values.</summary>
	public static void RegisterLib(IntPtr L, string libName, LuaEnum[] enums)
	{
		LuaScriptMgr mgr = Of(L);
		LuaTable lib = (LuaTable)mgr.CallHelper(mgr.libRef, libName)[0];
		foreach (LuaEnum e in enums)
			mgr.SetField(lib, e.name, new EnumValue(e.val));
		lib.Dispose();
	}

	/// <summary>Adds the function funcName to the library libName.</summary>
	public static void RegisterFunc(IntPtr L, string libName, LuaCSFunction func, string funcName)
	{
		LuaScriptMgr mgr = Of(L);
		LuaTable lib = (LuaTable)mgr.CallHelper(mgr.libRef, libName)[0];
		mgr.SetField(lib, funcName, mgr.MakeFunction(func));
		lib.Dispose();
	}

	/// <summary>A Lua function that calls func and raises its errors in the caller.</summary>
	LuaFunction MakeFunction(LuaCSFunction func)
	{
		int oldTop = state.GetTop();
		state.RawGetInteger(LuaRegistry.Index, wrapRef);
		state.PushCFunction(Trampoline(func));
		state.Call(1, 1);
		LuaFunction f = new LuaFunction(state.Ref(LuaRegistry.Index), this);
		state.SetTop(oldTop);
		return f;
	}

	static KeraLua.LuaFunction Trampoline(LuaCSFunction func)
	{
		lock (trampolines)
		{
			if (!trampolines.TryGetValue(func, out KeraLua.LuaFunction t))
			{
				t = L => Invoke(func, L);
				trampolines[func] = t;
			}
			return t;
		}
	}

	/// <summary>Runs func; an exception becomes the marker value plus its message, which the Lua wrapper raises.</summary>
	static int Invoke(LuaCSFunction func, IntPtr L)
	{
		try
		{
			return func(L);
		}
		catch (Exception e)
		{
			Lua s = Lua.FromIntPtr(L);
			LuaScriptMgr mgr = Of(L);
			s.SetTop(0);
			s.RawGetInteger(LuaRegistry.Index, mgr.sentinelRef);
			s.PushString(e is LuaException ? e.Message : e.ToString());
			return 2;
		}
	}

	internal static LuaScriptMgr Of(IntPtr L)
	{
		Lua s = Lua.FromIntPtr(L);
		if (s == null || !mgrs.TryGetValue(s.MainThread.Handle, out LuaScriptMgr mgr))
			throw new LuaException("no LuaScriptMgr for this Lua state");
		return mgr;
	}

	// ---------------------------------------------------------------- objects

	/// <summary>An enum value as Lua holds it: a userdata standing for the boxed value (compares by value).</summary>
	sealed class EnumValue
	{
		public readonly object val;
		public EnumValue(object val) { this.val = val; }
	}

	void PushUserData(Lua s, object o)
	{
		bool byReference = !o.GetType().IsValueType;
		int id;
		if (byReference && backMap.TryGetValue(o, out id))
		{
			s.RawGetInteger(LuaRegistry.Index, cacheRef);
			if (s.RawGetInteger(-1, id) == LuaType.UserData)
			{
				s.Remove(-2);
				return;
			}
			s.Pop(2);
		}
		else
		{
			id = nextId++;
			objects[id] = o;
			if (byReference)
				backMap[o] = id;
		}
		IntPtr block = s.NewUserData(4);
		Marshal.WriteInt32(block, id);
		s.RawGetInteger(LuaRegistry.Index, MetatableOf(o.GetType()));
		s.SetMetaTable(-2);
		s.RawGetInteger(LuaRegistry.Index, cacheRef);
		s.PushCopy(-2);
		s.RawSetInteger(-2, id);
		s.Pop(1);
	}

	int MetatableOf(Type type)
	{
		if (resolvedMt.TryGetValue(type, out int mt))
			return mt;
		mt = genericMtRef;
		for (Type t = type; t != null; t = t.BaseType)
		{
			if (classMt.TryGetValue(t, out int m))
			{
				mt = m;
				break;
			}
		}
		resolvedMt[type] = mt;
		return mt;
	}

	/// <summary>The id of the object userdata at index, or 0 when the value there is not one.</summary>
	static int ObjectId(Lua s, int index)
	{
		if (s.Type(index) != LuaType.UserData || !s.GetMetaTable(index))
			return 0;
		s.PushString("__csobj");
		LuaType marker = s.RawGet(-2);
		s.Pop(2);
		if (marker != LuaType.Boolean)
			return 0;
		return Marshal.ReadInt32(s.ToUserData(index));
	}

	object ObjectAt(Lua s, int index)
	{
		int id = ObjectId(s, index);
		if (id == 0 || !objects.TryGetValue(id, out object o))
			return null;
		return o is EnumValue e ? e.val : o;
	}

	static int ObjectGc(IntPtr L)
	{
		Lua s = Lua.FromIntPtr(L);
		LuaScriptMgr mgr = Of(L);
		int id = ObjectId(s, 1);
		if (id == 0)
			return 0;
		s.RawGetInteger(LuaRegistry.Index, mgr.cacheRef);
		// Pushed again after the userdata became garbage: the new userdata holds the id now.
		if (s.RawGetInteger(-1, id) != LuaType.Nil)
			return 0;
		if (mgr.objects.TryGetValue(id, out object o))
		{
			mgr.objects.Remove(id);
			if (!o.GetType().IsValueType)
				mgr.backMap.Remove(o);
		}
		return 0;
	}

	static int ObjectToString(IntPtr L)
	{
		object o = GetLuaObject(L, 1);
		Lua.FromIntPtr(L).PushString(o == null ? "null" : o.ToString());
		return 1;
	}

	static int ObjectEquals(IntPtr L)
	{
		object a = GetLuaObject(L, 1);
		object b = GetLuaObject(L, 2);
		Lua.FromIntPtr(L).PushBoolean(a == null ? b == null : a.Equals(b));
		return 1;
	}

	/// <summary>Pushes o by its runtime type: nil, boolean, number, string, Lua table/function, enum or object.</summary>
	internal void PushVar(Lua s, object o)
	{
		switch (o)
		{
			case null: s.PushNil(); return;
			case string str: s.PushString(str); return;
			case bool b: s.PushBoolean(b); return;
			case int or uint or long or short or ushort or byte or sbyte or char:
				s.PushInteger(Convert.ToInt64(o)); return;
			case ulong u: s.PushInteger((long)u); return;
			case float or double or decimal: s.PushNumber(Convert.ToDouble(o)); return;
			case LuaBase lb: s.RawGetInteger(LuaRegistry.Index, lb.reference); return;
			case Enum: PushUserData(s, new EnumValue(o)); return;
			case UnityEngine.Object uo when uo == null: s.PushNil(); return; // destroyed
		}
		PushUserData(s, o);
	}

	/// <summary>The value at index as C#: null, bool, double, string, LuaTable, LuaFunction or the pushed object.</summary>
	internal object ToVar(Lua s, int index)
	{
		switch (s.Type(index))
		{
			case LuaType.Boolean: return s.ToBoolean(index);
			case LuaType.Number: return s.ToNumber(index);
			case LuaType.String: return s.ToString(index, false);
			case LuaType.Table:
				s.PushCopy(index);
				return new LuaTable(s.Ref(LuaRegistry.Index), this);
			case LuaType.Function:
				s.PushCopy(index);
				return new LuaFunction(s.Ref(LuaRegistry.Index), this);
			case LuaType.UserData: return ObjectAt(s, index);
			default: return null;
		}
	}

	// ---------------------------------------------------------------- the Wrap functions' side

	public static void Push(IntPtr L, object o)
	{
		Of(L).PushVar(Lua.FromIntPtr(L), o);
	}

	/// <summary>Pushes o as a C# object (userdata), whatever its type; null as nil.</summary>
	public static void PushObject(IntPtr L, object o)
	{
		Lua s = Lua.FromIntPtr(L);
		if (o == null)
			s.PushNil();
		else
			Of(L).PushUserData(s, o);
	}

	public static void PushEnum(IntPtr L, object e)
	{
		Lua s = Lua.FromIntPtr(L);
		if (e == null)
			s.PushNil();
		else
			Of(L).PushUserData(s, new EnumValue(e));
	}

	public static void PushVarObject(IntPtr L, object o)
	{
		Push(L, o);
	}

	/// <summary>The C# object at index, or null when the value there is not one.</summary>
	public static object GetLuaObject(IntPtr L, int index)
	{
		return Of(L).ObjectAt(Lua.FromIntPtr(L), index);
	}

	/// <summary>The object at index, which must be of type t (nil gives null); raises an error otherwise.</summary>
	public static object GetNetObject(IntPtr L, int index, Type t)
	{
		Lua s = Lua.FromIntPtr(L);
		if (s.IsNil(index))
			return null;
		// A Lua function where a delegate is wanted becomes that delegate, as uLua's translator makes it.
		if (s.Type(index) == LuaType.Function && typeof(Delegate).IsAssignableFrom(t))
			return MakeDelegate(t, (LuaFunction)GetVarObject(L, index));
		object o = GetLuaObject(L, index);
		if (o == null)
			throw new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", index, t.Name, s.TypeName(index)));
		if (!t.IsInstanceOfType(o))
			throw new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", index, t.Name, o.GetType().Name));
		return o;
	}

	public static T GetNetObject<T>(IntPtr L, int index)
	{
		return (T)GetNetObject(L, index, typeof(T));
	}

	public static double GetNumber(IntPtr L, int index)
	{
		Lua s = Lua.FromIntPtr(L);
		if (!s.IsNumber(index))
			throw TypeError(s, index, "number");
		return s.ToNumber(index);
	}

	public static bool GetBoolean(IntPtr L, int index)
	{
		Lua s = Lua.FromIntPtr(L);
		if (!s.IsBoolean(index))
			throw TypeError(s, index, "boolean");
		return s.ToBoolean(index);
	}

	/// <summary>The string at index (a number is turned into one); nil gives null; other values raise an error.</summary>
	public static string GetString(IntPtr L, int index)
	{
		Lua s = Lua.FromIntPtr(L);
		switch (s.Type(index))
		{
			case LuaType.Nil:
			case LuaType.None:
				return null;
			case LuaType.String:
			case LuaType.Number:
				return GetLuaString(L, index);
		}
		throw TypeError(s, index, "string");
	}

	/// <summary>Any value at index as a string: strings as they are, numbers, booleans, objects' ToString; nil gives null.</summary>
	public static string GetLuaString(IntPtr L, int index)
	{
		Lua s = Lua.FromIntPtr(L);
		switch (s.Type(index))
		{
			case LuaType.Nil:
			case LuaType.None:
				return null;
			case LuaType.String:
				return s.ToString(index, false);
			case LuaType.Number:
				return s.IsInteger(index) ? s.ToInteger(index).ToString() : s.ToNumber(index).ToString(System.Globalization.CultureInfo.InvariantCulture);
			case LuaType.Boolean:
				return s.ToBoolean(index) ? "true" : "false";
			case LuaType.UserData:
				object o = GetLuaObject(L, index);
				if (o != null)
					return o.ToString();
				break;
		}
		return s.TypeName(index);
	}

	/// <summary>The value at index by its Lua type (number as double, string, bool, table, function, object; nil as null).</summary>
	public static object GetVarObject(IntPtr L, int index)
	{
		return Of(L).ToVar(Lua.FromIntPtr(L), index);
	}

	public static string[] GetParamsString(IntPtr L, int begin, int count)
	{
		string[] list = new string[Math.Max(count, 0)];
		for (int i = 0; i < list.Length; i++)
			list[i] = GetLuaString(L, begin + i);
		return list;
	}

	public static object[] GetParamsObject(IntPtr L, int begin, int count)
	{
		object[] list = new object[Math.Max(count, 0)];
		for (int i = 0; i < list.Length; i++)
			list[i] = GetVarObject(L, begin + i);
		return list;
	}

	/// <summary>Raises an error unless exactly count values were passed.</summary>
	public static void CheckArgsCount(IntPtr L, int count)
	{
		int n = LuaDLL.lua_gettop(L);
		if (n != count)
			throw new LuaException(string.Format("no overload for method takes '{0}' arguments (expected {1})", n, count));
	}

	/// <summary>Whether the values from index begin on match types, one by one.</summary>
	public static bool CheckTypes(IntPtr L, Type[] types, int begin)
	{
		for (int i = 0; i < types.Length; i++)
		{
			if (!CheckType(L, types[i], begin + i))
				return false;
		}
		return true;
	}

	/// <summary>Whether the count values from index begin on are all of type t.</summary>
	public static bool CheckParamsType(IntPtr L, Type t, int begin, int count)
	{
		for (int i = 0; i < count; i++)
		{
			if (!CheckType(L, t, begin + i))
				return false;
		}
		return true;
	}

	static bool CheckType(IntPtr L, Type t, int index)
	{
		Lua s = Lua.FromIntPtr(L);
		LuaType lt = s.Type(index);
		if (t == typeof(object))
			return lt != LuaType.None;
		if (t == typeof(string))
			return lt == LuaType.String || lt == LuaType.Nil;
		if (t == typeof(bool))
			return lt == LuaType.Boolean;
		if (t.IsPrimitive || t == typeof(decimal))
			return lt == LuaType.Number;
		if (t == typeof(LuaFunction))
			return lt == LuaType.Function || lt == LuaType.Nil;
		if (t == typeof(LuaTable))
			return lt == LuaType.Table || lt == LuaType.Nil;
		if (lt == LuaType.Nil)
			return !t.IsValueType;
		object o = GetLuaObject(L, index);
		return o != null && t.IsInstanceOfType(o);
	}

	static LuaException TypeError(Lua s, int index, string expected)
	{
		return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", index, expected, s.TypeName(index)));
	}
}
