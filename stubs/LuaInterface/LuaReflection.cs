// Replacement of uLua over KeraLua: the reflection side of uLua (its LuaInterface part), which lets a script use
// the public members of a C# object whose type no Wrap class registers: properties and fields are read and set by
// name, methods are called with `obj:Method(...)` (the overload whose parameters take the arguments), a Lua
// function passed where a delegate is expected becomes that delegate, and a list is indexed by number from 0.
// `luanet.import_type("Name")` gives a class's static members the same way (`CAccMgr.Instance.Level`).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using KeraLua;
using LuaInterface;
using LuaFunction = LuaInterface.LuaFunction;

public partial class LuaScriptMgr
{
	const BindingFlags MemberFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
	readonly Dictionary<(Type, string), LuaFunction> methodFuncs = new Dictionary<(Type, string), LuaFunction>();

	/// <summary>A class as luanet.import_type gives it: its static members by name.</summary>
	sealed class StaticClass
	{
		public readonly Type type;
		public StaticClass(Type type) { this.type = type; }
		public override string ToString() { return type.FullName; }
	}

	void RegisterImportType()
	{
		RegisterFunc(state.Handle, "luanet", ImportType, "import_type");
	}

	static int ImportType(IntPtr L)
	{
		string name = GetString(L, 1);
		Type t = null;
		foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
		{
			t = asm.GetType(name);
			if (t != null)
				break;
		}
		if (t == null)
			throw new LuaException("no type " + name);
		PushObject(L, new StaticClass(t));
		return 1;
	}

	// The member of that name declared nearest to t (a member hidden with `new` gives way to the one hiding it).
	static PropertyInfo FindProperty(Type t, string name)
	{
		for (Type c = t; c != null; c = c.BaseType)
		{
			foreach (PropertyInfo p in c.GetProperties(MemberFlags | BindingFlags.DeclaredOnly))
			{
				if (p.Name == name && p.GetIndexParameters().Length == 0)
					return p;
			}
		}
		return null;
	}

	static FieldInfo FindField(Type t, string name)
	{
		for (Type c = t; c != null; c = c.BaseType)
		{
			FieldInfo f = c.GetField(name, MemberFlags | BindingFlags.DeclaredOnly);
			if (f != null)
				return f;
		}
		return null;
	}

	static int ReflectGet(IntPtr L)
	{
		Lua s = Lua.FromIntPtr(L);
		LuaScriptMgr mgr = Of(L);
		object o = mgr.ObjectAt(s, 1);
		if (o == null)
		{
			s.PushNil();
			return 1;
		}
		Type t = o.GetType();
		if (o is StaticClass sc)
		{
			t = sc.type;
			o = null;
		}
		if (s.Type(2) == LuaType.Number && o is IList list)
		{
			int i = (int)s.ToNumber(2);
			mgr.PushVar(s, i >= 0 && i < list.Count ? list[i] : null);
			return 1;
		}
		string name = s.ToString(2, false);
		PropertyInfo p = FindProperty(t, name);
		if (p != null && p.CanRead)
		{
			mgr.PushVar(s, p.GetValue(o));
			return 1;
		}
		FieldInfo f = FindField(t, name);
		if (f != null)
		{
			mgr.PushVar(s, f.GetValue(o));
			return 1;
		}
		if (!mgr.methodFuncs.TryGetValue((t, name), out LuaFunction func))
		{
			MethodInfo[] methods = Array.FindAll(t.GetMethods(MemberFlags), m => m.Name == name && !m.IsGenericMethodDefinition);
			if (methods.Length == 0)
			{
				s.PushNil();
				return 1;
			}
			func = mgr.MakeFunction(CallL => CallMethod(CallL, t, methods));
			mgr.methodFuncs[(t, name)] = func;
		}
		s.RawGetInteger(LuaRegistry.Index, func.reference);
		return 1;
	}

	static int ReflectSet(IntPtr L)
	{
		Lua s = Lua.FromIntPtr(L);
		LuaScriptMgr mgr = Of(L);
		object o = mgr.ObjectAt(s, 1);
		string name = s.ToString(2, false);
		if (o == null)
			throw new LuaException("field or property " + name + " does not exist");
		Type t = o.GetType();
		if (o is StaticClass sc)
		{
			t = sc.type;
			o = null;
		}
		PropertyInfo p = FindProperty(t, name);
		FieldInfo f = p == null ? FindField(t, name) : null;
		Type target = p != null ? p.PropertyType : f != null ? f.FieldType : null;
		if (target == null || (p != null && !p.CanWrite))
			throw new LuaException("field or property " + name + " does not exist");
		if (!mgr.TryConvert(s, 3, target, out object v))
			throw new LuaException(string.Format("cannot set {0} ({1} expected, got {2})", name, target.Name, s.TypeName(3)));
		if (p != null)
			p.SetValue(o, v);
		else
			f.SetValue(o, v);
		return 0;
	}

	// obj:Method(...) — the first argument is the object; the overload is the first whose parameters take the rest.
	static int CallMethod(IntPtr L, Type t, MethodInfo[] methods)
	{
		Lua s = Lua.FromIntPtr(L);
		LuaScriptMgr mgr = Of(L);
		object self = mgr.ObjectAt(s, 1);
		bool onClass = self is StaticClass;
		int top = s.GetTop();
		foreach (MethodInfo m in methods)
		{
			int first = 2;
			if (m.IsStatic && !onClass && !t.IsInstanceOfType(self))
				first = 1;
			else if (!m.IsStatic && !t.IsInstanceOfType(self))
				continue;
			ParameterInfo[] ps = m.GetParameters();
			int given = top - first + 1;
			if (given > ps.Length || given < ps.Count(p => !p.IsOptional))
				continue;
			object[] args = new object[ps.Length];
			bool ok = true;
			for (int i = 0; i < ps.Length && ok; i++)
			{
				if (i >= given)
					args[i] = ps[i].DefaultValue;
				else
					ok = mgr.TryConvert(s, first + i, ps[i].ParameterType, out args[i]);
			}
			if (!ok)
				continue;
			object result;
			try
			{
				result = m.Invoke(m.IsStatic ? null : self, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
			if (m.ReturnType == typeof(void))
				return 0;
			mgr.PushVar(s, result);
			return 1;
		}
		throw new LuaException(string.Format("no overload of {0}.{1} takes these arguments", t.Name, methods[0].Name));
	}

	/// <summary>The Lua value at index as a value of type target, when it can be one.</summary>
	bool TryConvert(Lua s, int index, Type target, out object value)
	{
		value = null;
		Type under = Nullable.GetUnderlyingType(target);
		switch (s.Type(index))
		{
			case LuaType.Nil:
			case LuaType.None:
				return !target.IsValueType || under != null;
			case LuaType.Number:
				Type nt = under ?? target;
				if (nt.IsEnum)
				{
					value = Enum.ToObject(nt, (long)s.ToNumber(index));
					return true;
				}
				if (nt == typeof(object) || nt == typeof(double))
				{
					value = s.ToNumber(index);
					return true;
				}
				if (nt.IsPrimitive && nt != typeof(bool) && nt != typeof(char) || nt == typeof(decimal))
				{
					value = Convert.ChangeType(s.IsInteger(index) ? (object)s.ToInteger(index) : s.ToNumber(index), nt);
					return true;
				}
				if (nt == typeof(string))
				{
					value = GetLuaString(s.Handle, index);
					return true;
				}
				return false;
			case LuaType.String:
				if (target == typeof(string) || target == typeof(object))
				{
					value = s.ToString(index, false);
					return true;
				}
				return false;
			case LuaType.Boolean:
				if ((under ?? target) == typeof(bool) || target == typeof(object))
				{
					value = s.ToBoolean(index);
					return true;
				}
				return false;
			case LuaType.Table:
				if (target.IsAssignableFrom(typeof(LuaTable)))
				{
					value = ToVar(s, index);
					return true;
				}
				return false;
			case LuaType.Function:
				if (target.IsAssignableFrom(typeof(LuaFunction)))
				{
					value = ToVar(s, index);
					return true;
				}
				if (typeof(Delegate).IsAssignableFrom(target))
				{
					value = MakeDelegate(target, (LuaFunction)ToVar(s, index));
					return true;
				}
				return false;
			default:
				object o = ObjectAt(s, index);
				if (o != null && target.IsInstanceOfType(o))
				{
					value = o;
					return true;
				}
				return false;
		}
	}

	/// <summary>A delegate of type dt that calls f with its arguments and gives back f's first result.</summary>
	static Delegate MakeDelegate(Type dt, LuaFunction f)
	{
		MethodInfo invoke = dt.GetMethod("Invoke");
		ParameterExpression[] ps = Array.ConvertAll(invoke.GetParameters(), p => Expression.Parameter(p.ParameterType, p.Name));
		Expression args = Expression.NewArrayInit(typeof(object), Array.ConvertAll(ps, p => (Expression)Expression.Convert(p, typeof(object))));
		Expression call = Expression.Call(Expression.Constant(f), typeof(LuaFunction).GetMethod("Call"), args);
		Expression body = invoke.ReturnType == typeof(void)
			? call
			: Expression.Convert(Expression.Call(typeof(LuaScriptMgr).GetMethod(nameof(FirstResult), BindingFlags.NonPublic | BindingFlags.Static),
				call, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
		return Expression.Lambda(dt, body, ps).Compile();
	}

	static object FirstResult(object[] results, Type type)
	{
		object r = results != null && results.Length > 0 ? results[0] : null;
		if (r == null)
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		if (type.IsInstanceOfType(r))
			return r;
		return type.IsEnum ? Enum.ToObject(type, Convert.ToInt64(r)) : Convert.ChangeType(r, type);
	}
}
