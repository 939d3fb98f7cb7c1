/*
 * Lets Lua scripts assign request sub-objects onto fields of a tortador.CSPackageBody, one static
 * callback per field. Every callback takes the same path: resolve stack slot 1 to its C# object
 * through LuaScriptMgr.GetLuaObject, raise a Lua error naming the field if that fails, then read
 * slot 3 with LuaScriptMgr.GetNetObject typed to the field and store it. Which error text is used
 * depends only on whether slot 1 is a Lua table. The callbacks keep no state of their own, work
 * only through the Lua state pointer they are given, and push no results.
 */
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// Setter for a field of tortador.CSPackageBody as seen from Lua. The Lua stack holds the target
	/// object at index 1, the field name at index 2 and the new value at index 3, so the key slot
	/// is never read here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_avatarActiveReq(System.IntPtr L)
	{
		// GetLuaObject maps slot 1 back to the C# object it wraps. A null result means there is
		// nothing to write to. A non-null object of any type other than tortador.CSPackageBody
		// makes the later cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The receiver is checked before slot 3 is read, so a bad receiver is reported before any
		// conversion of the new value is attempted.
		if (o == null)
		{
			// Only a table in slot 1 gets the member-name message. Nil, numbers, strings and any
			// other value that did not resolve all fall to the nil-index message.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises the message as a Lua script error, so the caller sees which
				// field assignment failed.
				LuaDLL.luaL_error(L, "unknown member name avatarActiveReq");
			}
			else
			{
				// The wording names nil, but this branch covers every non-table value in slot 1
				// that GetLuaObject could not resolve.
				LuaDLL.luaL_error(L, "attempt to index avatarActiveReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).avatarActiveReq = LuaScriptMgr.GetNetObject<tortador.CSAvatarActiveReq>(L, 3);
		// A lua_CFunction returns how many values it pushed. Zero here, because an assignment
		// gives Lua nothing back.
		return 0;
	}

	/// <summary>
	/// Stores slot 3 into avatarWingHideReq as a tortador.CSAvatarWingHideReq. MonoPInvokeCallback
	/// binds this static method to the LuaCSFunction delegate type so native Lua can call into it
	/// under ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_avatarWingHideReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			// Same table test as in every setter here: a table in slot 1 reports the field name as
			// unknown, and anything else reports indexing a nil value.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name avatarWingHideReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index avatarWingHideReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).avatarWingHideReq = LuaScriptMgr.GetNetObject<tortador.CSAvatarWingHideReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes slot 3 into avatarWingUseReq, converted with GetNetObject to
	/// tortador.CSAvatarWingUseReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_avatarWingUseReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name avatarWingUseReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index avatarWingUseReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).avatarWingUseReq = LuaScriptMgr.GetNetObject<tortador.CSAvatarWingUseReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes slot 3 into clientLuaReq as a tortador.CSClientLuaReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_clientLuaReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name clientLuaReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index clientLuaReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).clientLuaReq = LuaScriptMgr.GetNetObject<tortador.CSClientLuaReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// viewEnterReq takes a tortador.CSActivityViewEnter. The field name and type name differ here,
	/// so the generic argument, not the field name, decides what slot 3 is converted to.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_viewEnterReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name viewEnterReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index viewEnterReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).viewEnterReq = LuaScriptMgr.GetNetObject<tortador.CSActivityViewEnter>(L, 3);
		return 0;
	}

	/// <summary>
	/// viewLeaveReq takes a tortador.CSActivityViewLeave, following the same field-to-type pattern
	/// as viewEnterReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_viewLeaveReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name viewLeaveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index viewLeaveReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).viewLeaveReq = LuaScriptMgr.GetNetObject<tortador.CSActivityViewLeave>(L, 3);
		return 0;
	}

	/// <summary>
	/// viewMoveReq takes a tortador.CSActivityViewMove from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_viewMoveReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name viewMoveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index viewMoveReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).viewMoveReq = LuaScriptMgr.GetNetObject<tortador.CSActivityViewMove>(L, 3);
		return 0;
	}

	/// <summary>
	/// viewBuffReq takes a tortador.CSActivityViewBuff from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_viewBuffReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name viewBuffReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index viewBuffReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).viewBuffReq = LuaScriptMgr.GetNetObject<tortador.CSActivityViewBuff>(L, 3);
		return 0;
	}

	/// <summary>
	/// friendsAdd takes a tortador.CSFriendsAdd. Like the other friends fields, its name has no Req
	/// suffix, and neither does its type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_friendsAdd(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name friendsAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index friendsAdd on a nil value");
			}
		}
		((tortador.CSPackageBody)o).friendsAdd = LuaScriptMgr.GetNetObject<tortador.CSFriendsAdd>(L, 3);
		return 0;
	}

	/// <summary>
	/// friendsRespond is typed tortador.CSFriendsInviteRespond, so slot 3 must convert to that type
	/// rather than to one named after the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_friendsRespond(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name friendsRespond");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index friendsRespond on a nil value");
			}
		}
		((tortador.CSPackageBody)o).friendsRespond = LuaScriptMgr.GetNetObject<tortador.CSFriendsInviteRespond>(L, 3);
		return 0;
	}

	/// <summary>
	/// friendsDel takes a tortador.CSFriendsDel from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_friendsDel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name friendsDel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index friendsDel on a nil value");
			}
		}
		((tortador.CSPackageBody)o).friendsDel = LuaScriptMgr.GetNetObject<tortador.CSFriendsDel>(L, 3);
		return 0;
	}

	/// <summary>
	/// friendsSearch takes a tortador.CSFriendsSearch from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_friendsSearch(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name friendsSearch");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index friendsSearch on a nil value");
			}
		}
		((tortador.CSPackageBody)o).friendsSearch = LuaScriptMgr.GetNetObject<tortador.CSFriendsSearch>(L, 3);
		return 0;
	}

	/// <summary>
	/// friendsBlack takes a tortador.CSFriendsBlack from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_friendsBlack(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name friendsBlack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index friendsBlack on a nil value");
			}
		}
		((tortador.CSPackageBody)o).friendsBlack = LuaScriptMgr.GetNetObject<tortador.CSFriendsBlack>(L, 3);
		return 0;
	}

	/// <summary>
	/// friendsUnblack takes a tortador.CSFriendsUnblack from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_friendsUnblack(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name friendsUnblack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index friendsUnblack on a nil value");
			}
		}
		((tortador.CSPackageBody)o).friendsUnblack = LuaScriptMgr.GetNetObject<tortador.CSFriendsUnblack>(L, 3);
		return 0;
	}

	/// <summary>
	/// fetterActiveReq takes a tortador.CSFetterActiveReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fetterActiveReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fetterActiveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fetterActiveReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).fetterActiveReq = LuaScriptMgr.GetNetObject<tortador.CSFetterActiveReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// clientstoreSetReq is a lower-case field, but its type is tortador.CSClientStoreSetReq. The
	/// error strings below use the field spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_clientstoreSetReq(System.IntPtr L)
	{
		// As in every setter, slot 1 is the receiver. The new value is read from slot 3 only after
		// this lookup succeeds.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name clientstoreSetReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index clientstoreSetReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).clientstoreSetReq = LuaScriptMgr.GetNetObject<tortador.CSClientStoreSetReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// clientstoreGetReq takes a tortador.CSClientStoreGetReq, with the same spelling split between
	/// field and type as its setter counterpart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_clientstoreGetReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name clientstoreGetReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index clientstoreGetReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).clientstoreGetReq = LuaScriptMgr.GetNetObject<tortador.CSClientStoreGetReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// clientPlayerStoreSetReq takes a tortador.CSClientPlayerStoreSetReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_clientPlayerStoreSetReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name clientPlayerStoreSetReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index clientPlayerStoreSetReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).clientPlayerStoreSetReq = LuaScriptMgr.GetNetObject<tortador.CSClientPlayerStoreSetReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildListReq takes a tortador.CSGuildListReq. This is the first of the guild setters, and
	/// all of them repeat the lookup, error and assignment path unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildListReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildListReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildListReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildListReq = LuaScriptMgr.GetNetObject<tortador.CSGuildListReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildCreateReq takes a tortador.CSGuildCreateReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildCreateReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildCreateReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildCreateReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildCreateReq = LuaScriptMgr.GetNetObject<tortador.CSGuildCreateReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildApplyReq takes a tortador.CSGuildApplyReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildApplyReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildApplyReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildApplyReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildApplyReq = LuaScriptMgr.GetNetObject<tortador.CSGuildApplyReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildPreviewReq takes a tortador.CSGuildPreviewReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPreviewReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPreviewReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPreviewReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildPreviewReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPreviewReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildSearchReq takes a tortador.CSGuildSearchReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildSearchReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildSearchReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildSearchReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildSearchReq = LuaScriptMgr.GetNetObject<tortador.CSGuildSearchReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildAcceptReq takes a tortador.CSGuildAcceptReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildAcceptReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildAcceptReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildAcceptReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildAcceptReq = LuaScriptMgr.GetNetObject<tortador.CSGuildAcceptReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildSetAddConditionReq takes a tortador.CSGuildSetAddConditionReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildSetAddConditionReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildSetAddConditionReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildSetAddConditionReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildSetAddConditionReq = LuaScriptMgr.GetNetObject<tortador.CSGuildSetAddConditionReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildSetNoticeReq takes a tortador.CSGuildSetNoticeReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildSetNoticeReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildSetNoticeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildSetNoticeReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildSetNoticeReq = LuaScriptMgr.GetNetObject<tortador.CSGuildSetNoticeReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildKickMemberReq takes a tortador.CSGuildKickMemberReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildKickMemberReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildKickMemberReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildKickMemberReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildKickMemberReq = LuaScriptMgr.GetNetObject<tortador.CSGuildKickMemberReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildTransferReq takes a tortador.CSGuildTransferReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildTransferReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildTransferReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildTransferReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildTransferReq = LuaScriptMgr.GetNetObject<tortador.CSGuildTransferReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildPromoteReq takes a tortador.CSGuildPromoteReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPromoteReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPromoteReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPromoteReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildPromoteReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPromoteReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildApplyInfoReq takes a tortador.CSGuildApplyInfoReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildApplyInfoReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildApplyInfoReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildApplyInfoReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildApplyInfoReq = LuaScriptMgr.GetNetObject<tortador.CSGuildApplyInfoReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildRenameReq takes a tortador.CSGuildRenameReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildRenameReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildRenameReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildRenameReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildRenameReq = LuaScriptMgr.GetNetObject<tortador.CSGuildRenameReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildPantaohuiOpenReq is typed tortador.CSGuildPanTaoHuiOpenReq, so the type's casing
	/// differs from the field's. The error strings use the field spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPantaohuiOpenReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPantaohuiOpenReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPantaohuiOpenReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildPantaohuiOpenReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPanTaoHuiOpenReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildPantaohuiStatusReq is typed tortador.CSGuildPanTaoHuiStatusReq, with the same casing
	/// split as the open request.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPantaohuiStatusReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPantaohuiStatusReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPantaohuiStatusReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildPantaohuiStatusReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPanTaoHuiStatusReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// guildDonate takes a tortador.CSGuildDonate from slot 3. It has no Req suffix on either the
	/// field or the type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildDonate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildDonate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildDonate on a nil value");
			}
		}
		((tortador.CSPackageBody)o).guildDonate = LuaScriptMgr.GetNetObject<tortador.CSGuildDonate>(L, 3);
		return 0;
	}

	/// <summary>
	/// fishStartReq takes a tortador.CSFishStartReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fishStartReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fishStartReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fishStartReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).fishStartReq = LuaScriptMgr.GetNetObject<tortador.CSFishStartReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// fishSweepReq takes a tortador.CSFishSweepReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fishSweepReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fishSweepReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fishSweepReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).fishSweepReq = LuaScriptMgr.GetNetObject<tortador.CSFishSweepReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// fishFinishReq takes a tortador.CSFishFinishReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fishFinishReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fishFinishReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fishFinishReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).fishFinishReq = LuaScriptMgr.GetNetObject<tortador.CSFishFinishReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// fishBuyfishrodReq takes a tortador.CSFishBuyfishrodReq. The field and type share the same
	/// lower-case run inside the name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fishBuyfishrodReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fishBuyfishrodReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fishBuyfishrodReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).fishBuyfishrodReq = LuaScriptMgr.GetNetObject<tortador.CSFishBuyfishrodReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// fishBuybaitReq takes a tortador.CSFishBuybaitReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fishBuybaitReq(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fishBuybaitReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fishBuybaitReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).fishBuybaitReq = LuaScriptMgr.GetNetObject<tortador.CSFishBuybaitReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// artifactRefiningReq takes a tortador.CSArtifactRefiningReq from slot 3. It is the last
	/// setter in this part of the class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_artifactRefiningReq(System.IntPtr L)
	{
		// Slot 1 has to resolve to the package body before slot 3 is touched, as in every setter
		// above.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name artifactRefiningReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index artifactRefiningReq on a nil value");
			}
		}
		((tortador.CSPackageBody)o).artifactRefiningReq = LuaScriptMgr.GetNetObject<tortador.CSArtifactRefiningReq>(L, 3);
		// Zero results pushed, so the Lua assignment statement completes with nothing returned.
		return 0;
	}

}
