// Replacement of uLua over KeraLua: the registration records the Wrap files build and hand to
// LuaScriptMgr.RegisterLib (a method, a field's getter/setter pair, an enum member). Global namespace, as the
// Wrap files name them without a using.
using LuaInterface;

public class LuaMethod
{
	public string name;
	public LuaCSFunction func;

	public LuaMethod(string name, LuaCSFunction func)
	{
		this.name = name;
		this.func = func;
	}
}

public class LuaField
{
	public string name;
	public LuaCSFunction getter;
	public LuaCSFunction setter;

	/// <summary>A null setter makes the member read-only from Lua.</summary>
	public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter)
	{
		this.name = name;
		this.getter = getter;
		this.setter = setter;
	}
}

public class LuaEnum
{
	public string name;
	public object val;

	public LuaEnum(string name, object val)
	{
		this.name = name;
		this.val = val;
	}
}
