/*
 * Assigns the fields of a tortador.CSPackageBody from Lua, with one static callback per field, and
 * every callback follows the same steps. Each one reads the target from Lua stack slot 1 and
 * raises a Lua error that names the field when slot 1 maps to no managed object. Otherwise it
 * converts slot 3 to the field's declared type and stores it. Slot 2 is never read, and each
 * callback returns 0, so it pushes nothing back to Lua. The callbacks share no state and need no
 * call order, so setting one field leaves every other field of the same object as it was.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute, paired with the LuaCSFunction delegate type, marks this
	/// static method as a native-to-managed entry point. Ahead-of-time compiled Mono and IL2CPP
	/// builds require that marking before Lua can call back into C#.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battleRoomJoin(IntPtr L)
	{
		// GetLuaObject turns stack slot 1 back into the managed object behind it. A null result
		// means slot 1 has no managed counterpart, whatever its Lua type is.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// The null case is split by the Lua type of slot 1, so the two messages tell apart a table
		// without a managed object and a value that cannot be indexed at all.
		if (o == null)
		{
			// For example, calling this setter with a plain Lua table {} in slot 1 lands here.
			// lua_type reports LUA_TTABLE even though GetLuaObject found nothing behind it.
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error and does not return to this method. So the cast
				// and assignment below run only when o is non-null.
				LuaDLL.luaL_error(L, "unknown member name battleRoomJoin");
			}
			else
			{
				// A nil, number, string or any other non-table value in slot 1 takes this branch.
				// For instance, an unassigned script variable gives LUA_TNIL and this message.
				LuaDLL.luaL_error(L, "attempt to index battleRoomJoin on a nil value");
			}
		}

		((tortador.CSPackageBody)o).battleRoomJoin = LuaScriptMgr.GetNetObject<tortador.CSBattleRoomJoin>(L, 3);
		// A return value of 0 tells Lua the call produced no results. The only effect of the call
		// is the field written on the managed object.
		return 0;
	}

	/// <summary>
	/// This setter has the same shape as set_battleRoomJoin; only the field name inside both
	/// messages and the type argument CSBattleRoomReady differ. A change to the common steps must
	/// therefore be repeated in every setter here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battleRoomReady(IntPtr L)
	{
		// Slot 1 is checked before slot 3 is read, so an unusable target is reported before any
		// conversion of the value is attempted.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleRoomReady");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleRoomReady on a nil value");
			}
		}

		((tortador.CSPackageBody)o).battleRoomReady = LuaScriptMgr.GetNetObject<tortador.CSBattleRoomReady>(L, 3);
		return 0;
	}

	/// <summary>
	/// The field name is written literally into both message strings. Renaming the field means
	/// editing the two strings as well as the assignment, otherwise scripts see errors that name
	/// the old field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battleRoomTick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleRoomTick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleRoomTick on a nil value");
			}
		}

		((tortador.CSPackageBody)o).battleRoomTick = LuaScriptMgr.GetNetObject<tortador.CSBattleRoomTick>(L, 3);
		return 0;
	}

	/// <summary>
	/// The value index 3 is fixed, and slot 2, between the target and the value, is skipped. A
	/// caller must keep the new value in the third stack position.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battleRelive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleRelive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleRelive on a nil value");
			}
		}

		((tortador.CSPackageBody)o).battleRelive = LuaScriptMgr.GetNetObject<tortador.CSBattleRelive>(L, 3);
		return 0;
	}

	/// <summary>
	/// The type argument given to GetNetObject must match the declared type of battleSetStatus,
	/// here CSBattleSetStatus, or the assignment does not compile.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battleSetStatus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleSetStatus");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleSetStatus on a nil value");
			}
		}

		((tortador.CSPackageBody)o).battleSetStatus = LuaScriptMgr.GetNetObject<tortador.CSBattleSetStatus>(L, 3);
		return 0;
	}

	/// <summary>
	/// The field name ends in req, but its type is CSSvipCode with no Req suffix. Keep the type
	/// argument exactly as written when editing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_svipcodereq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name svipcodereq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index svipcodereq on a nil value");
			}
		}

		((tortador.CSPackageBody)o).svipcodereq = LuaScriptMgr.GetNetObject<tortador.CSSvipCode>(L, 3);
		return 0;
	}

	/// <summary>
	/// The field is spelled checksvipcode in lower case, while its type is CSCheckSvipCode. The
	/// messages use the field spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_checksvipcode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name checksvipcode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index checksvipcode on a nil value");
			}
		}

		((tortador.CSPackageBody)o).checksvipcode = LuaScriptMgr.GetNetObject<tortador.CSCheckSvipCode>(L, 3);
		return 0;
	}

	/// <summary>
	/// Five fuwen setters, this one through set_fuwenAscOrderUnEquReq, take types with a lower-case
	/// f after CS, such as CSfuwenEquipUpReq. The two compose setters further down use an
	/// upper-case CSFuwen instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fuwenEquipUpReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fuwenEquipUpReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fuwenEquipUpReq on a nil value");
			}
		}

		((tortador.CSPackageBody)o).fuwenEquipUpReq = LuaScriptMgr.GetNetObject<tortador.CSfuwenEquipUpReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// This setter pairs with set_fuwenEquipUpReq, but the two write separate fields. Setting
	/// fuwenEquipDownReq leaves fuwenEquipUpReq unchanged on the same object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fuwenEquipDownReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fuwenEquipDownReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fuwenEquipDownReq on a nil value");
			}
		}

		((tortador.CSPackageBody)o).fuwenEquipDownReq = LuaScriptMgr.GetNetObject<tortador.CSfuwenEquipDownReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// The type argument CSfuwenStrengthReq keeps the lower-case f of the fuwen group. Matching the
	/// capital F used by the compose setters would name a different type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fuwenStrengthReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fuwenStrengthReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fuwenStrengthReq on a nil value");
			}
		}

		((tortador.CSPackageBody)o).fuwenStrengthReq = LuaScriptMgr.GetNetObject<tortador.CSfuwenStrengthReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Both the field and the type spell Equ rather than Equip, unlike the compose setters below.
	/// Copy the spelling exactly when adding a similar setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fuwenAscOrderEquReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fuwenAscOrderEquReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fuwenAscOrderEquReq on a nil value");
			}
		}

		((tortador.CSPackageBody)o).fuwenAscOrderEquReq = LuaScriptMgr.GetNetObject<tortador.CSfuwenAscOrderEquReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// The un-equip counterpart keeps the capital E in UnEqu, in the field, both messages and the
	/// type argument CSfuwenAscOrderUnEquReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fuwenAscOrderUnEquReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fuwenAscOrderUnEquReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fuwenAscOrderUnEquReq on a nil value");
			}
		}

		((tortador.CSPackageBody)o).fuwenAscOrderUnEquReq = LuaScriptMgr.GetNetObject<tortador.CSfuwenAscOrderUnEquReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Here the field drops the Req suffix but its type CSFuwenComposeEquipReq keeps it, and it
	/// starts with an upper-case F after CS.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fuwenComposeEquip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fuwenComposeEquip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fuwenComposeEquip on a nil value");
			}
		}

		((tortador.CSPackageBody)o).fuwenComposeEquip = LuaScriptMgr.GetNetObject<tortador.CSFuwenComposeEquipReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// The naming follows set_fuwenComposeEquip: field fuwenComposeUnequip, type
	/// CSFuwenComposeUnequipReq. Unequip is written with a lower-case e, unlike UnEqu above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fuwenComposeUnequip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fuwenComposeUnequip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fuwenComposeUnequip on a nil value");
			}
		}

		((tortador.CSPackageBody)o).fuwenComposeUnequip = LuaScriptMgr.GetNetObject<tortador.CSFuwenComposeUnequipReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// The field and type names agree after the CS prefix, so titleActiveReq takes a
	/// CSTitleActiveReq. The other two title setters follow the same rule.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleActiveReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name titleActiveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index titleActiveReq on a nil value");
			}
		}

		((tortador.CSPackageBody)o).titleActiveReq = LuaScriptMgr.GetNetObject<tortador.CSTitleActiveReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleSetReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name titleSetReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index titleSetReq on a nil value");
			}
		}

		((tortador.CSPackageBody)o).titleSetReq = LuaScriptMgr.GetNetObject<tortador.CSTitleSetReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleHideReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name titleHideReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index titleHideReq on a nil value");
			}
		}

		((tortador.CSPackageBody)o).titleHideReq = LuaScriptMgr.GetNetObject<tortador.CSTitleHideReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// The three guildBoss setters have no Req suffix on either the field or the type, for example
	/// guildBossGroup with CSGuildBossGroup.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildBossGroup(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildBossGroup");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildBossGroup on a nil value");
			}
		}

		((tortador.CSPackageBody)o).guildBossGroup = LuaScriptMgr.GetNetObject<tortador.CSGuildBossGroup>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildBossSelect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildBossSelect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildBossSelect on a nil value");
			}
		}

		((tortador.CSPackageBody)o).guildBossSelect = LuaScriptMgr.GetNetObject<tortador.CSGuildBossSelect>(L, 3);
		return 0;
	}

	/// <summary>
	/// The guildBossClearDead field takes a CSGuildBossClearDead from slot 3, and only that field
	/// is written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildBossClearDead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildBossClearDead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildBossClearDead on a nil value");
			}
		}

		((tortador.CSPackageBody)o).guildBossClearDead = LuaScriptMgr.GetNetObject<tortador.CSGuildBossClearDead>(L, 3);
		return 0;
	}

	/// <summary>
	/// The PVE fields begin with an upper-case prefix, and both messages spell PVEHarm with exactly
	/// the field's case.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PVEHarm(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PVEHarm");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PVEHarm on a nil value");
			}
		}

		((tortador.CSPackageBody)o).PVEHarm = LuaScriptMgr.GetNetObject<tortador.CSPVEHarm>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PVEEnter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PVEEnter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PVEEnter on a nil value");
			}
		}

		((tortador.CSPackageBody)o).PVEEnter = LuaScriptMgr.GetNetObject<tortador.CSPVEEnter>(L, 3);
		return 0;
	}

	/// <summary>
	/// PVESkillMove takes a CSPVESkillMove, keeping the upper-case PVE in both the field and the
	/// type name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PVESkillMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PVESkillMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PVESkillMove on a nil value");
			}
		}

		((tortador.CSPackageBody)o).PVESkillMove = LuaScriptMgr.GetNetObject<tortador.CSPVESkillMove>(L, 3);
		return 0;
	}

	/// <summary>
	/// Each area setter takes the CSArea type with the matching suffix. areaAddr takes CSAreaAddr,
	/// and the same holds through areaReconnect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_areaAddr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name areaAddr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index areaAddr on a nil value");
			}
		}

		((tortador.CSPackageBody)o).areaAddr = LuaScriptMgr.GetNetObject<tortador.CSAreaAddr>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_areaUpdateFight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name areaUpdateFight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index areaUpdateFight on a nil value");
			}
		}

		((tortador.CSPackageBody)o).areaUpdateFight = LuaScriptMgr.GetNetObject<tortador.CSAreaUpdateFight>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_areaSetTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name areaSetTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index areaSetTarget on a nil value");
			}
		}

		((tortador.CSPackageBody)o).areaSetTarget = LuaScriptMgr.GetNetObject<tortador.CSAreaSetTarget>(L, 3);
		return 0;
	}

	/// <summary>
	/// areaEnter and PVEEnter are separate fields with separate types, CSAreaEnter and CSPVEEnter.
	/// Setting one never touches the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_areaEnter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name areaEnter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index areaEnter on a nil value");
			}
		}

		((tortador.CSPackageBody)o).areaEnter = LuaScriptMgr.GetNetObject<tortador.CSAreaEnter>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_areaStatus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name areaStatus");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index areaStatus on a nil value");
			}
		}

		((tortador.CSPackageBody)o).areaStatus = LuaScriptMgr.GetNetObject<tortador.CSAreaStatus>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_areaReconnect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name areaReconnect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index areaReconnect on a nil value");
			}
		}

		((tortador.CSPackageBody)o).areaReconnect = LuaScriptMgr.GetNetObject<tortador.CSAreaReconnect>(L, 3);
		return 0;
	}

	/// <summary>
	/// The word order differs between field and type here: pickCountrySalary holds a
	/// CSCountryPickSalary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pickCountrySalary(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pickCountrySalary");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pickCountrySalary on a nil value");
			}
		}

		((tortador.CSPackageBody)o).pickCountrySalary = LuaScriptMgr.GetNetObject<tortador.CSCountryPickSalary>(L, 3);
		return 0;
	}

	/// <summary>
	/// The type is CSCountryAppoint, which is shorter than the field name; the Job part appears
	/// only in the field and its messages.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_appointCountryJob(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name appointCountryJob");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index appointCountryJob on a nil value");
			}
		}

		((tortador.CSPackageBody)o).appointCountryJob = LuaScriptMgr.GetNetObject<tortador.CSCountryAppoint>(L, 3);
		return 0;
	}

	/// <summary>
	/// Most country setters take a CSCountry type named after the field's suffix, so countryDonate
	/// takes CSCountryDonate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_countryDonate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name countryDonate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index countryDonate on a nil value");
			}
		}

		((tortador.CSPackageBody)o).countryDonate = LuaScriptMgr.GetNetObject<tortador.CSCountryDonate>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_countryChangeNotice(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name countryChangeNotice");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index countryChangeNotice on a nil value");
			}
		}

		((tortador.CSPackageBody)o).countryChangeNotice = LuaScriptMgr.GetNetObject<tortador.CSCountryChangeNotice>(L, 3);
		return 0;
	}

	/// <summary>
	/// Unlike its neighbours, this field's type has no CS prefix: it is tortador.CountryCommander. The
	/// value in slot 3 must be that exact type for the conversion to match.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_countrySetCommander(IntPtr L)
	{
		// Slot 1 is resolved here exactly as in the other setters. Only the type argument in the
		// assignment differs from the rest of the country group.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name countrySetCommander");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index countrySetCommander on a nil value");
			}
		}

		((tortador.CSPackageBody)o).countrySetCommander = LuaScriptMgr.GetNetObject<tortador.CountryCommander>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_countrySendMail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name countrySendMail");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index countrySendMail on a nil value");
			}
		}

		((tortador.CSPackageBody)o).countrySendMail = LuaScriptMgr.GetNetObject<tortador.CSCountrySendMail>(L, 3);
		return 0;
	}

	/// <summary>
	/// The type argument CSCountryUpgradeTechnology follows the field name word for word after the
	/// CS prefix.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_countryUpgradeTechnology(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name countryUpgradeTechnology");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index countryUpgradeTechnology on a nil value");
			}
		}

		((tortador.CSPackageBody)o).countryUpgradeTechnology = LuaScriptMgr.GetNetObject<tortador.CSCountryUpgradeTechnology>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_countryImmigrate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name countryImmigrate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index countryImmigrate on a nil value");
			}
		}

		((tortador.CSPackageBody)o).countryImmigrate = LuaScriptMgr.GetNetObject<tortador.CSCountryImmigrate>(L, 3);
		return 0;
	}

	/// <summary>
	/// This setter writes countryUpgradePeerage only. The similarly named countryUpgradeTechnology
	/// is a separate field with its own setter above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_countryUpgradePeerage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name countryUpgradePeerage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index countryUpgradePeerage on a nil value");
			}
		}

		((tortador.CSPackageBody)o).countryUpgradePeerage = LuaScriptMgr.GetNetObject<tortador.CSCountryUpgradePeerage>(L, 3);
		return 0;
	}

	/// <summary>
	/// Each setter casts the target straight to tortador.CSPackageBody. A mapped object of another
	/// type in slot 1 passes the null check and then fails at the cast with an invalid cast, not a
	/// Lua error message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_countryView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name countryView");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index countryView on a nil value");
			}
		}

		((tortador.CSPackageBody)o).countryView = LuaScriptMgr.GetNetObject<tortador.CSCountryView>(L, 3);
		return 0;
	}

	/// <summary>
	/// countryJobInfo is a separate field from appointCountryJob, with its own type
	/// CSCountryJobInfo. Each setter writes only its own field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_countryJobInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name countryJobInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index countryJobInfo on a nil value");
			}
		}

		((tortador.CSPackageBody)o).countryJobInfo = LuaScriptMgr.GetNetObject<tortador.CSCountryJobInfo>(L, 3);
		return 0;
	}

	/// <summary>
	/// collectionReq takes a CSCollectionReq. Adding another field means adding a method of this
	/// same shape, with the field's name in both messages and its own type argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_collectionReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L,1)==LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name collectionReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index collectionReq on a nil value");
			}
		}

		((tortador.CSPackageBody)o).collectionReq = LuaScriptMgr.GetNetObject<tortador.CSCollectionReq>(L, 3);
		// The unknown-member message here is raised only for a table in slot 1 that has no managed
		// object behind it. Any value in slot 1 that maps to a managed object skips both messages.
		return 0;
	}
}
