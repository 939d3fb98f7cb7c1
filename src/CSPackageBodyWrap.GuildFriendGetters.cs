/*
 * Lets Lua scripts read fields of a tortador.CSPackageBody through static getter callbacks that
 * the Lua runtime calls with the indexed value in stack slot 1. Every getter takes the same path:
 * LuaScriptMgr.GetLuaObject maps slot 1 back to its C# object, a Lua error is raised when nothing
 * is mapped, the object is cast to CSPackageBody, one field is pushed with
 * LuaScriptMgr.PushObject, and one result is reported. The getters keep no state of their own and
 * need no call order; they depend only on the Lua state passed in and the object mapping held by
 * LuaScriptMgr.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks this static method as a callback that native Lua code may invoke
	/// directly, which ahead-of-time compiled Mono and IL2CPP builds need; the (IntPtr) to int
	/// signature must keep matching the LuaCSFunction delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_clientLuaReq(IntPtr L)
	{
		// Slot 1 holds the value being indexed, as in body.clientLuaReq; GetLuaObject looks up the
		// C# object it wraps, and a null result means no mapped object was found.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			// The two messages separate the cases: a Lua table with no C# object behind it gets an
			// unknown-member message, while any other type, nil included, gets the nil-index
			// message; luaL_error raises the error in the calling script.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name clientLuaReq");
			else LuaDLL.luaL_error(L, "attempt to index clientLuaReq on a nil value");
		}

		// The cast assumes slot 1 wraps a tortador.CSPackageBody; if some other C# type is mapped
		// there, the cast throws InvalidCastException rather than raising a Lua error.
		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		// The field is read at the moment of the call, so Lua sees whatever value the object holds
		// then, not a value captured earlier.
		LuaScriptMgr.PushObject(L, _this.clientLuaReq);
		// Returning 1 tells Lua that one value, the one just pushed, is the getter's result; this
		// count must match the number of pushes made above.
		return 1;
	}

	/// <summary>
	/// Works like get_clientLuaReq; only the member name in both error strings and the pushed field
	/// differ, so a renamed field needs all three spots edited together.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_viewEnterReq(IntPtr L)
	{
		// Trace: for body.viewEnterReq with body wrapping a CSPackageBody, o is that object, the
		// null branch is skipped, and its viewEnterReq value becomes the result.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name viewEnterReq");
			else LuaDLL.luaL_error(L, "attempt to index viewEnterReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.viewEnterReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_viewLeaveReq(IntPtr L)
	{
		// If the indexed value is a bare Lua table such as {}, no C# object is mapped, o stays
		// null, and the table branch below reports viewLeaveReq as an unknown member.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name viewLeaveReq");
			else LuaDLL.luaL_error(L, "attempt to index viewLeaveReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.viewLeaveReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_viewMoveReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			// The member name is a literal in each message, so the error text needs no formatting
			// and still names the field when slot 1 holds nil.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name viewMoveReq");
			else LuaDLL.luaL_error(L, "attempt to index viewMoveReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.viewMoveReq);
		return 1;
	}

	/// <summary>
	/// Like its neighbours, this getter reads only the Lua state handed to it, so reads on
	/// different CSPackageBody objects do not affect one another.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_viewBuffReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name viewBuffReq");
			else LuaDLL.luaL_error(L, "attempt to index viewBuffReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.viewBuffReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_friendsAdd(IntPtr L)
	{
		// Trace: evaluating x.friendsAdd with x nil gives o null and lua_type LUA_TNIL, which is
		// not LUA_TTABLE, so the nil-index message is raised.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name friendsAdd");
			else LuaDLL.luaL_error(L, "attempt to index friendsAdd on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.friendsAdd);
		return 1;
	}

	/// <summary>
	/// Registered callbacks of this shape must stay static, because the attribute and the native
	/// calling path have no instance to bind to.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_friendsRespond(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name friendsRespond");
			else LuaDLL.luaL_error(L, "attempt to index friendsRespond on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.friendsRespond);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_friendsDel(IntPtr L)
	{
		// Only slot 1 is inspected; any further values on the stack are ignored by this getter.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name friendsDel");
			else LuaDLL.luaL_error(L, "attempt to index friendsDel on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.friendsDel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_friendsSearch(IntPtr L)
	{
		// A non-null o means a mapping exists, and the cast that follows is the only type check
		// the getter makes.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name friendsSearch");
			else LuaDLL.luaL_error(L, "attempt to index friendsSearch on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.friendsSearch);
		return 1;
	}

	/// <summary>
	/// The error branch depends on luaL_error raising a Lua error; it builds no return value of its
	/// own for the null case.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_friendsBlack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name friendsBlack");
			else LuaDLL.luaL_error(L, "attempt to index friendsBlack on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.friendsBlack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_friendsUnblack(IntPtr L)
	{
		// Trace: for t.friendsUnblack with t a plain table, GetLuaObject returns null, lua_type is
		// LUA_TTABLE, and the unknown-member message is raised naming friendsUnblack.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name friendsUnblack");
			else LuaDLL.luaL_error(L, "attempt to index friendsUnblack on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.friendsUnblack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fetterActiveReq(IntPtr L)
	{
		// Same lookup as the other getters: the mapped object is fetched fresh on every access,
		// with nothing cached between calls.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name fetterActiveReq");
			else LuaDLL.luaL_error(L, "attempt to index fetterActiveReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.fetterActiveReq);
		return 1;
	}

	/// <summary>
	/// Part of a family of getters that differ only in the field pushed and the name used in the
	/// messages; changing the shared pattern means changing each copy.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_clientstoreSetReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name clientstoreSetReq");
			else LuaDLL.luaL_error(L, "attempt to index clientstoreSetReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.clientstoreSetReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_clientstoreGetReq(IntPtr L)
	{
		// The getter never modifies the object; it pushes clientstoreGetReq as the sole result.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name clientstoreGetReq");
			else LuaDLL.luaL_error(L, "attempt to index clientstoreGetReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.clientstoreGetReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_clientPlayerStoreSetReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			// The type check runs only after the lookup has already failed, so a valid object
			// never pays for the lua_type call.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name clientPlayerStoreSetReq");
			else LuaDLL.luaL_error(L, "attempt to index clientPlayerStoreSetReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.clientPlayerStoreSetReq);
		return 1;
	}

	/// <summary>
	/// Each getter maps one Lua member name to one field of CSPackageBody; this one serves
	/// guildListReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildListReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildListReq");
			else LuaDLL.luaL_error(L, "attempt to index guildListReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildListReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildCreateReq(IntPtr L)
	{
		// Trace: body.guildCreateReq with a mapped CSPackageBody skips the null block, casts,
		// pushes the field, and returns 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildCreateReq");
			else LuaDLL.luaL_error(L, "attempt to index guildCreateReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildCreateReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildApplyReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			// Any value that is not a table, such as a number or a string, lands in the else
			// branch with the nil-index wording.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildApplyReq");
			else LuaDLL.luaL_error(L, "attempt to index guildApplyReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildApplyReq);
		return 1;
	}

	/// <summary>
	/// The attribute pairs with the LuaCSFunction delegate type, so the method can be handed to
	/// native code as a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildPreviewReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildPreviewReq");
			else LuaDLL.luaL_error(L, "attempt to index guildPreviewReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildPreviewReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildSearchReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildSearchReq");
			else LuaDLL.luaL_error(L, "attempt to index guildSearchReq on a nil value");
		}

		// The local _this is used only to read guildSearchReq; no other member of the object is
		// touched.
		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildSearchReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildAcceptReq(IntPtr L)
	{
		// Lookup of the indexed value; only the first stack slot counts for a field getter.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildAcceptReq");
			else LuaDLL.luaL_error(L, "attempt to index guildAcceptReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildAcceptReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildSetAddConditionReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			// Both branches name guildSetAddConditionReq so that a script error points at the
			// member that was accessed.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildSetAddConditionReq");
			else LuaDLL.luaL_error(L, "attempt to index guildSetAddConditionReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildSetAddConditionReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildSetNoticeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildSetNoticeReq");
			else LuaDLL.luaL_error(L, "attempt to index guildSetNoticeReq on a nil value");
		}

		// Reaching this cast requires a non-null mapped object, so a nil receiver never gets this
		// far.
		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildSetNoticeReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildKickMemberReq(IntPtr L)
	{
		// Trace: kicked.guildKickMemberReq with kicked nil raises the nil-index message before any
		// cast is tried.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildKickMemberReq");
			else LuaDLL.luaL_error(L, "attempt to index guildKickMemberReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildKickMemberReq);
		return 1;
	}

	/// <summary>
	/// Keeps the same stack contract as the rest: one argument in, one value out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildTransferReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildTransferReq");
			else LuaDLL.luaL_error(L, "attempt to index guildTransferReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildTransferReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildPromoteReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildPromoteReq");
			else LuaDLL.luaL_error(L, "attempt to index guildPromoteReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		// PushObject receives the field as object, so value-type fields are boxed before they are
		// pushed.
		LuaScriptMgr.PushObject(L, _this.guildPromoteReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildApplyInfoReq(IntPtr L)
	{
		// A table receiver with no backing object and a nil receiver both come back null here; the
		// branch below tells them apart.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildApplyInfoReq");
			else LuaDLL.luaL_error(L, "attempt to index guildApplyInfoReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildApplyInfoReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildRenameReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildRenameReq");
			else LuaDLL.luaL_error(L, "attempt to index guildRenameReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildRenameReq);
		return 1;
	}

	/// <summary>
	/// The member name in the messages must match the key Lua used, guildPantaohuiOpenReq, so
	/// script errors stay readable.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildPantaohuiOpenReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildPantaohuiOpenReq");
			else LuaDLL.luaL_error(L, "attempt to index guildPantaohuiOpenReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildPantaohuiOpenReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildPantaohuiStatusReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildPantaohuiStatusReq");
			else LuaDLL.luaL_error(L, "attempt to index guildPantaohuiStatusReq on a nil value");
		}

		// The cast follows the null check, so a failed lookup is reported through Lua before the
		// cast can run.
		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildPantaohuiStatusReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildDonate(IntPtr L)
	{
		// Trace: donor.guildDonate with donor wrapping a CSPackageBody returns its guildDonate
		// value; with donor set to {} it raises the unknown-member error instead.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildDonate");
			else LuaDLL.luaL_error(L, "attempt to index guildDonate on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildDonate);
		return 1;
	}

	/// <summary>
	/// The fish-related getters that follow repeat the same pattern unchanged; only field names
	/// differ.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fishStartReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name fishStartReq");
			else LuaDLL.luaL_error(L, "attempt to index fishStartReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.fishStartReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fishSweepReq(IntPtr L)
	{
		// Slot 1 is the receiver in a Lua field access; for obj.fishSweepReq it holds obj.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name fishSweepReq");
			else LuaDLL.luaL_error(L, "attempt to index fishSweepReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.fishSweepReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fishFinishReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			// The else branch covers every non-table type, not just nil, even though its message
			// mentions nil.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name fishFinishReq");
			else LuaDLL.luaL_error(L, "attempt to index fishFinishReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.fishFinishReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fishBuyfishrodReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name fishBuyfishrodReq");
			else LuaDLL.luaL_error(L, "attempt to index fishBuyfishrodReq on a nil value");
		}

		// The cast is unchecked beyond the CLR's own type test; a wrong mapped type throws instead
		// of failing quietly.
		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.fishBuyfishrodReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fishBuybaitReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name fishBuybaitReq");
			else LuaDLL.luaL_error(L, "attempt to index fishBuybaitReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		// fishBuybaitReq is pushed as the single result, matching the return count below.
		LuaScriptMgr.PushObject(L, _this.fishBuybaitReq);
		return 1;
	}

	/// <summary>
	/// Static native callback, like the others in this partial class, so it can be registered with
	/// the Lua runtime without an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_artifactRefiningReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name artifactRefiningReq");
			else LuaDLL.luaL_error(L, "attempt to index artifactRefiningReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.artifactRefiningReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_worldbossdamageReq(IntPtr L)
	{
		// Trace: boss.worldbossdamageReq with boss nil yields o null and a non-table type, so the
		// nil-index message names worldbossdamageReq.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name worldbossdamageReq");
			else LuaDLL.luaL_error(L, "attempt to index worldbossdamageReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.worldbossdamageReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_worldbossFuhuoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name worldbossFuhuoReq");
			else LuaDLL.luaL_error(L, "attempt to index worldbossFuhuoReq on a nil value");
		}

		// Reads worldbossFuhuoReq at call time; later changes to the field show up on the next
		// access from Lua.
		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.worldbossFuhuoReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_worldbossenterOrLeaveRsp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			// Unlike most names here, this member ends in Rsp; the messages use it exactly as
			// spelled, so script code must use that same spelling.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name worldbossenterOrLeaveRsp");
			else LuaDLL.luaL_error(L, "attempt to index worldbossenterOrLeaveRsp on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.worldbossenterOrLeaveRsp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildDicegetrewardReq(IntPtr L)
	{
		// The last getter runs the same lookup; a null result leads to the error branch with
		// guildDicegetrewardReq as the member name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) LuaDLL.luaL_error(L, "unknown member name guildDicegetrewardReq");
			else LuaDLL.luaL_error(L, "attempt to index guildDicegetrewardReq on a nil value");
		}

		tortador.CSPackageBody _this = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, _this.guildDicegetrewardReq);
		// One result is reported, the guildDicegetrewardReq value pushed above.
		return 1;
	}
}
