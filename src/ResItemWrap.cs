/*
 * Exposes zenrelin.ResItem objects to Lua scripts as one registered library table: a constructor,
 * a type query, and 57 named members. The regs array pairs two static names with their callbacks.
 * The fields array pairs each member name with a getter and, for all but eight names, a setter.
 * Register hands both arrays to LuaScriptMgr.RegisterLib. Every member callback first turns stack
 * slot 1 into a ResItem through LuaScriptMgr.GetLuaObject, and raises a Lua error if that yields
 * null. Getters then push one value and return 1; setters convert slot 3 to the member's type,
 * store it and return 0. No state is kept between calls apart from the two static arrays, so each
 * access reads or writes the live object.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for zenrelin.ResItem. Every accessor below is a LuaCSFunction callback, so
/// each one reads its arguments from the Lua stack and returns how many results it pushed.
/// </summary>
public class ResItemWrap
{
	/// <summary>
	/// Static entries on the class table rather than per-instance members. The string in each entry
	/// is the name scripts call, so renaming a string here renames it for every script that uses
	/// it.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateResItem),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Pairs each script-visible member name with its getter and setter. The eight entries with a
	/// null setter (CopyId, attr, equip, buff, model, rateDis, discountWeight, deequip) have no
	/// set_ callback in this class. They are also exactly the getters that use PushObject, apart
	/// from femaleModelScale. The name strings here are repeated inside each callback's error
	/// messages, so a rename must touch both places.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("ID", get_ID, set_ID),
		new LuaField("value", get_value, set_value),
		new LuaField("CopyId", get_CopyId, null),
		new LuaField("beginCost", get_beginCost, set_beginCost),
		new LuaField("name", get_name, set_name),
		new LuaField("type", get_type, set_type),
		new LuaField("attr", get_attr, null),
		new LuaField("price", get_price, set_price),
		new LuaField("describe", get_describe, set_describe),
		new LuaField("icon", get_icon, set_icon),
		new LuaField("maxHP", get_maxHP, set_maxHP),
		new LuaField("attack", get_attack, set_attack),
		new LuaField("defense", get_defense, set_defense),
		new LuaField("magicDefense", get_magicDefense, set_magicDefense),
		new LuaField("hit", get_hit, set_hit),
		new LuaField("dodge", get_dodge, set_dodge),
		new LuaField("crit", get_crit, set_crit),
		new LuaField("angerMul", get_angerMul, set_angerMul),
		new LuaField("maxHPMul", get_maxHPMul, set_maxHPMul),
		new LuaField("atkMul", get_atkMul, set_atkMul),
		new LuaField("magicMul", get_magicMul, set_magicMul),
		new LuaField("defMul", get_defMul, set_defMul),
		new LuaField("magicDefMul", get_magicDefMul, set_magicDefMul),
		new LuaField("hitMul", get_hitMul, set_hitMul),
		new LuaField("dodgeMul", get_dodgeMul, set_dodgeMul),
		new LuaField("critMul", get_critMul, set_critMul),
		new LuaField("parry", get_parry, set_parry),
		new LuaField("parryMul", get_parryMul, set_parryMul),
		new LuaField("equiplevel", get_equiplevel, set_equiplevel),
		new LuaField("quality", get_quality, set_quality),
		new LuaField("score", get_score, set_score),
		new LuaField("salecoin", get_salecoin, set_salecoin),
		new LuaField("icon1", get_icon1, set_icon1),
		new LuaField("information", get_information, set_information),
		new LuaField("color", get_color, set_color),
		new LuaField("gemlevel", get_gemlevel, set_gemlevel),
		new LuaField("discount", get_discount, set_discount),
		new LuaField("pos", get_pos, set_pos),
		new LuaField("set", get_set, set_set),
		new LuaField("esdescrib", get_esdescrib, set_esdescrib),
		new LuaField("star", get_star, set_star),
		new LuaField("getequip", get_getequip, set_getequip),
		new LuaField("equip", get_equip, null),
		new LuaField("buff", get_buff, null),
		new LuaField("model", get_model, null),
		new LuaField("costc", get_costc, set_costc),
		new LuaField("exp", get_exp, set_exp),
		new LuaField("damtype", get_damtype, set_damtype),
		new LuaField("femaleModelScale", get_femaleModelScale, set_femaleModelScale),
		new LuaField("extrascore", get_extrascore, set_extrascore),
		new LuaField("rateDis", get_rateDis, null),
		new LuaField("discountWeight", get_discountWeight, null),
		new LuaField("sysinfo", get_sysinfo, set_sysinfo),
		new LuaField("awake", get_awake, set_awake),
		new LuaField("ratio", get_ratio, set_ratio),
		new LuaField("buygold", get_buygold, set_buygold),
		new LuaField("deequip", get_deequip, null),
	};

	/// <summary>
	/// Accepts only an empty argument list, because lua_gettop counts every value passed.
	/// ResItem.New() builds a default instance. ResItem.New(5) falls through to the error, and so
	/// does ResItem:New(), since the colon form passes the class table as argument 1 and makes the
	/// count 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateResItem(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			zenrelin.ResItem obj = new zenrelin.ResItem();
			// The fresh instance goes onto the stack as an object value, and returning 1 tells Lua
			// that exactly that one value is the call's result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// luaL_error raises a Lua error and does not return normally, so the return 0 below exists
		// only because every C# path must return a value.
		LuaDLL.luaL_error(L, "invalid arguments to method: ResItem.New");
		return 0;
	}
	
	/// <summary>
	/// Ignores any arguments passed to it. It always leaves exactly one value, the System.Type of
	/// zenrelin.ResItem, so scripts can obtain the type without holding an instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(zenrelin.ResItem));
		return 1;
	}
	
	/// <summary>
	/// Registers the table under its full namespaced name with System.Object as the base. This must
	/// run before any script touches zenrelin.ResItem.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The table name, the Type, regs and fields are handed over in one call. The static field
		// initializers of this class run before Register can read regs or fields, so both arrays
		// are complete by the time they are passed.
		LuaScriptMgr.RegisterLib(L, "zenrelin.ResItem", typeof(zenrelin.ResItem), regs, fields, "System.Object");
	}

	/// <summary>
	/// Pattern every get_ callback below repeats. It resolves slot 1 to a ResItem and raises a Lua
	/// error if that fails. It then pushes the member and returns 1, so Lua takes exactly one
	/// value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// Slot 1 holds the value the script indexed; GetLuaObject maps it to the C# object it
		// stands for, or to null.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// A null result covers two cases, told apart by the Lua type of slot 1. A plain table gets
		// the "unknown member name" message. Nil or any other value that maps to no object gets
		// the "attempt to index … on a nil value" message.
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// luaL_error does not return normally, so on either branch the cast below is never
				// reached with a null obj.
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// The cast assumes slot 1 wraps a ResItem; a non-null object of another class raises
		// InvalidCastException here instead of a Lua error message.
		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		// Push is an overloaded call chosen by the member's static C# type at compile time. The
		// object-valued members further down use PushObject instead.
		LuaScriptMgr.Push(L, o.ID);
		return 1;
	}

	/// <summary>
	/// Returns value. Because set_value stores through an int cast, a script that writes 4.6 reads
	/// back 4 here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_value(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.value);
		return 1;
	}

	/// <summary>
	/// Read-only to scripts: fields lists no setter for CopyId. It leaves through PushObject rather
	/// than Push, the same route used for attr, equip, buff, model, rateDis, discountWeight and
	/// deequip.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CopyId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CopyId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CopyId on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.PushObject(L, o.CopyId);
		return 1;
	}

	/// <summary>
	/// Returns beginCost with no clamping or conversion of its own, so the script sees exactly what
	/// the last write stored.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_beginCost(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name beginCost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index beginCost on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.beginCost);
		return 1;
	}

	/// <summary>
	/// Returns name. set_name fills it from GetString, as do the setters of describe, icon, icon1,
	/// information and esdescrib: six members written that way.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.name);
		return 1;
	}

	/// <summary>
	/// Returns the member called type. Its error texts embed that word; for example, "attempt to
	/// index type on a nil value" appears when slot 1 is nil.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.type);
		return 1;
	}

	/// <summary>
	/// Read-only to scripts: attr has no setter in fields and leaves through PushObject, so nothing
	/// in this binding replaces attr from Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attr(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attr on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.PushObject(L, o.attr);
		return 1;
	}

	/// <summary>
	/// Returns price. set_price truncates toward zero, so storing -2.7 from Lua and reading it back
	/// here yields -2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_price(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name price");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index price on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.price);
		return 1;
	}

	/// <summary>
	/// Returns describe, one of the members written through GetString; this getter hands the member
	/// to Push with no conversion.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_describe(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name describe");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index describe on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.describe);
		return 1;
	}

	/// <summary>
	/// Returns icon. icon and icon1 are separate members with separate callbacks, so writing one
	/// never changes the other.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_icon(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.icon);
		return 1;
	}

	/// <summary>
	/// Returns maxHP. The slot-1 checks match every other getter and differ only in the member name
	/// embedded in the messages.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxHP(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHP on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.maxHP);
		return 1;
	}

	/// <summary>
	/// Returns attack. Like the other combat stats around it, it is written back through an int
	/// cast, so fractions written from Lua do not survive the round trip.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attack on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.attack);
		return 1;
	}

	/// <summary>
	/// Returns defense. Reading it from a plain Lua table produces "unknown member name defense" as
	/// a Lua error, because the type check above runs before the cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defense(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name defense");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index defense on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.defense);
		return 1;
	}

	/// <summary>
	/// Returns magicDefense, which is distinct from magicDefMul further down. Each has its own
	/// getter and setter, and neither reads the other.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magicDefense(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name magicDefense");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index magicDefense on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.magicDefense);
		return 1;
	}

	/// <summary>
	/// Returns hit. hitMul is a separate member with its own pair of callbacks.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hit on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.hit);
		return 1;
	}

	/// <summary>
	/// Returns dodge. The cast further down relies on the null checks above having already stopped
	/// every case in which GetLuaObject yields null.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dodge(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dodge");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dodge on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.dodge);
		return 1;
	}

	/// <summary>
	/// Returns crit. Writes go through set_crit, which truncates, so 0.25 written from Lua is
	/// stored and read back as 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_crit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name crit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index crit on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.crit);
		return 1;
	}

	/// <summary>
	/// Returns angerMul. Although it is named like a multiplier, set_angerMul stores it through an
	/// int cast, so 1.5 written from Lua reads back here as 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_angerMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name angerMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index angerMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.angerMul);
		return 1;
	}

	/// <summary>
	/// Returns maxHPMul. The same int truncation as angerMul applies on the way in; for example,
	/// 2.9 becomes 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxHPMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHPMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHPMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.maxHPMul);
		return 1;
	}

	/// <summary>
	/// Returns atkMul. Its setter also casts to int, so only whole values reach this getter from
	/// Lua writes.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_atkMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name atkMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index atkMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.atkMul);
		return 1;
	}

	/// <summary>
	/// Returns magicMul; the pattern and the int truncation on the write side are the same as for
	/// atkMul.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magicMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name magicMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index magicMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.magicMul);
		return 1;
	}

	/// <summary>
	/// Returns defMul, written back through an int cast like the other Mul members.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name defMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index defMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.defMul);
		return 1;
	}

	/// <summary>
	/// Returns magicDefMul, which is independent of magicDefense despite the similar name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magicDefMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name magicDefMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index magicDefMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.magicDefMul);
		return 1;
	}

	/// <summary>
	/// Returns hitMul; writing 0.5 from Lua stores 0, which this getter then reports.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hitMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hitMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hitMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.hitMul);
		return 1;
	}

	/// <summary>
	/// Returns dodgeMul; the slot-1 resolution and error texts follow the shared getter pattern,
	/// with the name dodgeMul embedded.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dodgeMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dodgeMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dodgeMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.dodgeMul);
		return 1;
	}

	/// <summary>
	/// Returns critMul, the last of the Mul members before parry. It is written back with the same
	/// int truncation.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_critMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name critMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index critMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.critMul);
		return 1;
	}

	/// <summary>
	/// Returns parry; parryMul is read and written through its own separate callbacks.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_parry(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parry");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parry on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.parry);
		return 1;
	}

	/// <summary>
	/// Returns parryMul. Its setter casts to int, so -1.5 becomes -1 because the cast rounds toward
	/// zero.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_parryMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parryMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parryMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.parryMul);
		return 1;
	}

	/// <summary>
	/// Returns equiplevel as one value; the setter stores only its integer part.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_equiplevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equiplevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equiplevel on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.equiplevel);
		return 1;
	}

	/// <summary>
	/// Returns quality, written back through an int cast like the stats above it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_quality(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index quality on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.quality);
		return 1;
	}

	/// <summary>
	/// Returns score. extrascore is a separate member further down, and neither getter combines the
	/// two.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_score(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name score");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index score on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.score);
		return 1;
	}

	/// <summary>
	/// Returns salecoin; values written from Lua are truncated to int before they are stored.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_salecoin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name salecoin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index salecoin on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.salecoin);
		return 1;
	}

	/// <summary>
	/// Returns icon1, written through GetString like icon but stored in its own member.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_icon1(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name icon1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index icon1 on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.icon1);
		return 1;
	}

	/// <summary>
	/// Returns information, one of the six GetString-written members; nothing here formats or trims
	/// it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_information(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name information");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index information on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.information);
		return 1;
	}

	/// <summary>
	/// Returns color. set_color stores the number from slot 3 through an int cast, so scripts
	/// exchange color here as a number, not as a string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_color(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index color on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.color);
		return 1;
	}

	/// <summary>
	/// Returns gemlevel; the setter truncates, so 3.99 is stored as 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_gemlevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gemlevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gemlevel on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.gemlevel);
		return 1;
	}

	/// <summary>
	/// Returns discount. discountWeight is a different member, read-only and pushed with
	/// PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_discount(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name discount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index discount on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.discount);
		return 1;
	}

	/// <summary>
	/// Returns pos, written back as an int taken from the number in slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pos(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.pos);
		return 1;
	}

	/// <summary>
	/// Returns the member called set. Its setter is therefore named set_set, and its error texts
	/// read "unknown member name set".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_set(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name set");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index set on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.set);
		return 1;
	}

	/// <summary>
	/// Returns esdescrib, written through GetString; it is a separate member from describe.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_esdescrib(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name esdescrib");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index esdescrib on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.esdescrib);
		return 1;
	}

	/// <summary>
	/// Returns star; set_star stores the truncated integer part of whatever number the script
	/// assigns.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_star(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name star");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index star on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.star);
		return 1;
	}

	/// <summary>
	/// Returns getequip, a writable member pushed with Push. equip and deequip, by contrast, are
	/// read-only and pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_getequip(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name getequip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index getequip on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.getequip);
		return 1;
	}

	/// <summary>
	/// Read-only to scripts: equip has no setter in fields and leaves through PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_equip(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equip on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.PushObject(L, o.equip);
		return 1;
	}

	/// <summary>
	/// Read-only to scripts: buff has no setter in fields and leaves through PushObject, like equip
	/// above.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_buff(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name buff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index buff on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.PushObject(L, o.buff);
		return 1;
	}

	/// <summary>
	/// Read-only to scripts: model has no setter in fields and is handed to PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_model(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name model");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index model on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.PushObject(L, o.model);
		return 1;
	}

	/// <summary>
	/// Returns costc. set_costc narrows the incoming double to float, so a stored 0.1 reads back
	/// with float precision, about 0.100000001.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_costc(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name costc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index costc on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.costc);
		return 1;
	}

	/// <summary>
	/// Returns exp, which is written back through an int cast like most numeric members.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_exp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name exp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index exp on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.exp);
		return 1;
	}

	/// <summary>
	/// Returns damtype, stored as an int taken from the number the script assigns.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_damtype(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name damtype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index damtype on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.damtype);
		return 1;
	}

	/// <summary>
	/// Resolves slot 1 exactly like the other getters before reading femaleModelScale; a failure
	/// names femaleModelScale in its message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_femaleModelScale(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name femaleModelScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index femaleModelScale on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		// femaleModelScale is pushed as an zenrelin.Scale object. Unlike the other
		// object-valued fields, it also has a setter.
		LuaScriptMgr.PushObject(L, o.femaleModelScale);
		return 1;
	}

	/// <summary>
	/// Returns extrascore, which is separate from score; each member is stored through its own int
	/// cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_extrascore(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name extrascore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index extrascore on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.extrascore);
		return 1;
	}

	/// <summary>
	/// Read-only to scripts: rateDis has no setter in fields and leaves through PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rateDis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rateDis");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rateDis on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.PushObject(L, o.rateDis);
		return 1;
	}

	/// <summary>
	/// Read-only to scripts: discountWeight has no setter in fields and leaves through PushObject.
	/// It is unrelated to the writable discount.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_discountWeight(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name discountWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index discountWeight on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.PushObject(L, o.discountWeight);
		return 1;
	}

	/// <summary>
	/// Returns sysinfo, written back as an int from the number in slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_sysinfo(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sysinfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sysinfo on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.sysinfo);
		return 1;
	}

	/// <summary>
	/// Returns awake; its setter truncates toward zero, like the other int members.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_awake(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name awake");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index awake on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.awake);
		return 1;
	}

	/// <summary>
	/// Returns ratio, one of three members (with costc and buygold) that the setters narrow to
	/// float instead of truncating to int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ratio(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ratio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ratio on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.ratio);
		return 1;
	}

	/// <summary>
	/// Returns buygold. A value written from Lua passes through a float cast, so 1e40 becomes
	/// infinity, since it is beyond float range.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_buygold(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name buygold");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index buygold on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.Push(L, o.buygold);
		return 1;
	}

	/// <summary>
	/// Last getter. deequip is read-only, pushed with PushObject, and has no set_ callback below.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_deequip(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name deequip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index deequip on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		LuaScriptMgr.PushObject(L, o.deequip);
		return 1;
	}

	/// <summary>
	/// Pattern every set_ callback repeats. It resolves slot 1 with the same two-way error check as
	/// the getters, converts slot 3 to the member's type, stores it and returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		// These checks guard the write as well, so assigning to a member of nil fails in Lua
		// before anything is stored.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		// Slot 2 holds the key and is skipped; slot 3 carries the assigned value. GetNumber yields
		// a double, and the cast truncates toward zero: 12.9 gives 12 and -0.5 gives 0. In an
		// unchecked context, a double outside the int range gives an unspecified result.
		o.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		// An assignment hands nothing back to the script, so no value is pushed and the count is
		// 0.
		return 0;
	}

	/// <summary>
	/// Stores value from slot 3 truncated to int; how a non-number in slot 3 is treated is left to
	/// GetNumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_value(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.value = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores beginCost as the integer part of slot 3; for example, 7.8 becomes 7.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_beginCost(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name beginCost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index beginCost on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.beginCost = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores name from slot 3 via GetString, with no length or content check; the previous string
	/// is replaced outright.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores the member called type as an int, so 2.5 assigned from Lua becomes 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_type(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores price truncated toward zero; -2.7 becomes -2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_price(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name price");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index price on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.price = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores describe straight from GetString on slot 3, with no conversion.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_describe(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name describe");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index describe on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.describe = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores icon from GetString on slot 3; icon1 is left untouched.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_icon(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores maxHP through an int cast. 1e10 from Lua is outside the int range, so the unchecked
	/// cast gives an unspecified value rather than an error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_maxHP(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHP on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.maxHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores attack as the integer part of slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attack on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.attack = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores defense as the integer part of slot 3; negative input truncates toward zero, so -3.2
	/// becomes -3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_defense(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name defense");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index defense on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.defense = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores magicDefense through an int cast; magicDefMul is unaffected.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_magicDefense(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name magicDefense");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index magicDefense on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.magicDefense = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores hit as the integer part of slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hit on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.hit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores dodge through the same int truncation as the other stats.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dodge(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dodge");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dodge on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.dodge = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores crit through an int cast, so 0.25 becomes 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_crit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name crit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index crit on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.crit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores angerMul through an int cast, so 1.5 becomes 1 and 0.9 becomes 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_angerMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name angerMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index angerMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.angerMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores maxHPMul through an int cast; 2.9 becomes 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_maxHPMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHPMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHPMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.maxHPMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores atkMul as the integer part of slot 3, like the other Mul members.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_atkMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name atkMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index atkMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.atkMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores magicMul through an int cast; fractional multipliers from Lua lose their fraction.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_magicMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name magicMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index magicMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.magicMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores defMul through an int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_defMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name defMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index defMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.defMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores magicDefMul through an int cast; magicDefense is unaffected.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_magicDefMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name magicDefMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index magicDefMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.magicDefMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores hitMul through an int cast, so 0.5 becomes 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hitMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hitMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hitMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.hitMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores dodgeMul through an int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dodgeMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dodgeMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dodgeMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.dodgeMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores critMul through an int cast, the last Mul setter before parry.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_critMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name critMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index critMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.critMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores parry as the integer part of slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_parry(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parry");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parry on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.parry = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores parryMul through an int cast; -1.5 becomes -1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_parryMul(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parryMul");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parryMul on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.parryMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores equiplevel as the integer part of slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_equiplevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equiplevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equiplevel on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.equiplevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores quality through an int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_quality(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index quality on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores score through an int cast; extrascore is unaffected.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_score(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name score");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index score on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores salecoin as the integer part of slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_salecoin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name salecoin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index salecoin on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.salecoin = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores icon1 from GetString on slot 3, independently of icon.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_icon1(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name icon1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index icon1 on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.icon1 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores information from GetString, with no trimming or formatting.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_information(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name information");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index information on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.information = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores color as an int from the number in slot 3, not from a string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_color(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index color on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.color = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores gemlevel through an int cast, so 3.99 becomes 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_gemlevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gemlevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gemlevel on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.gemlevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores discount through an int cast; the read-only discountWeight is unaffected.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_discount(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name discount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index discount on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.discount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores pos as the integer part of slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_pos(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.pos = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the member called set; it follows the same int-cast path as its neighbours.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_set(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name set");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index set on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.set = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores esdescrib from GetString on slot 3; describe is unaffected.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_esdescrib(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name esdescrib");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index esdescrib on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.esdescrib = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores star through an int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_star(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name star");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index star on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores getequip through an int cast. The read-only equip and deequip have no setters to
	/// match it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_getequip(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name getequip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index getequip on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.getequip = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores costc by narrowing the double to float. 0.1 is kept as the nearest float, and
	/// magnitudes beyond float range become infinity.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_costc(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name costc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index costc on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.costc = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores exp as the integer part of slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_exp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name exp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index exp on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.exp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores damtype through an int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_damtype(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name damtype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index damtype on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.damtype = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Resolves slot 1 with the same two-way error check as every other setter; only the read of
	/// slot 3 differs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_femaleModelScale(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name femaleModelScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index femaleModelScale on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		// The value at index 3 must be a wrapped zenrelin.Scale instead of a number or a
		// string.
		o.femaleModelScale = LuaScriptMgr.GetNetObject<zenrelin.Scale>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores extrascore through an int cast, independently of score.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_extrascore(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name extrascore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index extrascore on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.extrascore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores sysinfo as the integer part of slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_sysinfo(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sysinfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sysinfo on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.sysinfo = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores awake through an int cast; 1.7 becomes 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_awake(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name awake");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index awake on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.awake = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores ratio by narrowing the double to float instead of truncating, so 0.75 keeps its
	/// fraction.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ratio(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ratio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ratio on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.ratio = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Last setter. It stores buygold by narrowing the double to float, keeping fractions but
	/// dropping double precision.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_buygold(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name buygold");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index buygold on a nil value");
			}
		}

		zenrelin.ResItem o = (zenrelin.ResItem)obj;
		o.buygold = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
