	/*
	 * Assignment callbacks that let Lua scripts store request message objects into the fields of a
	 * tortador.CSPackageBody. Each method takes the target object from Lua stack slot 1. When no
	 * object comes back, it raises a Lua error whose text depends on whether that slot holds a
	 * table, and otherwise it casts the object to CSPackageBody. Most of the methods then read
	 * slot 3 through LuaScriptMgr.GetNetObject, typed with the field's message class, and assign
	 * the result. Slot 2 is never read, and every callback returns 0. The methods share no state
	 * beyond the Lua state pointer they are handed and the object they write to.
	 */
	using System;
	using LuaInterface;
	using UnityEngine;

	public partial class CSPackageBodyWrap
	{
		/// <summary>
		/// MonoPInvokeCallback marks this static method so that it can be handed to native Lua code
		/// as a LuaCSFunction delegate on ahead-of-time compiled runtimes, where an unmarked
		/// managed method cannot be called back from native code.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_spStrength(IntPtr L)
		{
			// Slot 1 holds the object being written to. The value to store sits two slots higher,
			// at index 3.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			// A null result means there is no managed CSPackageBody to write into. The script gets
			// an error message instead of a managed null reference error.
			if (obj == null)
			{
				// The message depends on what slot 1 actually holds. A plain Lua table reports an
				// unknown member name. Any other value reports indexing a nil value, and that
				// includes numbers and strings, not only nil.
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					// For example, a script that assigns spStrength on an ordinary Lua table,
					// rather than on a wrapped CSPackageBody, gets this message.
					LuaDLL.luaL_error(L,"unknown member name spStrength");
				}
				else
				{
					// The same fixed text is used for every non-table value, so the message can
					// say nil even when slot 1 holds a number.
					LuaDLL.luaL_error(L, "attempt to index spStrength on a nil value");
				}
			}

			// This is a direct cast, so a wrapped object of any other class throws
			// InvalidCastException here instead of raising a Lua error.
			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The type argument is CSShiPinStrengthReq, and it must stay assignable to the
			// spStrength field's declared type or the file will not compile.
			_this.spStrength = LuaScriptMgr.GetNetObject<tortador.CSShiPinStrengthReq>(L, 3);

			// Returning 0 tells the Lua runtime that the callback pushed no results onto the
			// stack.
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_RankShowInfoReq(IntPtr L)
		{
			// The object comes from index 1, in the same way as the other setters in this class.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					// Raised when slot 1 is a table that carries no managed object.
					LuaDLL.luaL_error(L,"unknown member name RankShowInfoReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index RankShowInfoReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The value at stack index 3 is fetched as CSRankShowInfoReq and stored directly, with
			// no further check before the assignment.
			_this.RankShowInfoReq = LuaScriptMgr.GetNetObject<tortador.CSRankShowInfoReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_RankRoleInfoReq(IntPtr L)
		{
			// Slot 1 must resolve to a managed object; slot 2 is skipped.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name RankRoleInfoReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index RankRoleInfoReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The message class used here is CSRankRoleInfoReq, matching the RankRoleInfoReq
			// field.
			_this.RankRoleInfoReq = LuaScriptMgr.GetNetObject<tortador.CSRankRoleInfoReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_arenaOpponentInfoReq(IntPtr L)
		{
			// Same lookup of the target at index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					// For example, assigning arenaOpponentInfoReq on a bare Lua table ends here.
					LuaDLL.luaL_error(L,"unknown member name arenaOpponentInfoReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index arenaOpponentInfoReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The value is read from slot 3 as CSArenaOpponentInfoReq.
			_this.arenaOpponentInfoReq = LuaScriptMgr.GetNetObject<tortador.CSArenaOpponentInfoReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_arenaStartReq(IntPtr L)
		{
			// The target object is taken from slot 1 before anything else is read.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name arenaStartReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index arenaStartReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Stores the slot 3 value, read as CSArenaStartReq, into arenaStartReq.
			_this.arenaStartReq = LuaScriptMgr.GetNetObject<tortador.CSArenaStartReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_arenaFinishReq(IntPtr L)
		{
			// The object lookup and both error branches follow the same pattern as the other
			// setters.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name arenaFinishReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index arenaFinishReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The type argument CSArenaFinishReq decides which managed class GetNetObject is asked
			// for.
			_this.arenaFinishReq = LuaScriptMgr.GetNetObject<tortador.CSArenaFinishReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_RequestShakeReq(IntPtr L)
		{
			// Reads the CSPackageBody instance from index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name RequestShakeReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index RequestShakeReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Reads slot 3 as CSRequestShakeReq for the RequestShakeReq field.
			_this.RequestShakeReq = LuaScriptMgr.GetNetObject<tortador.CSRequestShakeReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_drawDo(IntPtr L)
		{
			// Slot 1 carries the object whose drawDo field is written.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name drawDo");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index drawDo on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The field name and the class name differ here: drawDo is filled with a value fetched
			// as CSDrawDoReq.
			_this.drawDo = LuaScriptMgr.GetNetObject<tortador.CSDrawDoReq>(L, 3);

			return 0;
		}

		/// <summary>
		/// Setter for heartbeat. The value in slot 3 is read as tortador.SCHeartBeat, and the field's
		/// declared type must accept that class.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_heartbeat(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name heartbeat");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index heartbeat on a nil value");
				}
			}

			// The cast is the same as in the other setters; only the class read from slot 3
			// differs, as the summary above describes.
			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			_this.heartbeat = LuaScriptMgr.GetNetObject<tortador.SCHeartBeat>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_activityDataReq(IntPtr L)
		{
			// The target comes from index 1; index 3 supplies the new value.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name activityDataReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index activityDataReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The value is fetched as CSActivityDataReq before it is assigned.
			_this.activityDataReq = LuaScriptMgr.GetNetObject<tortador.CSActivityDataReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_activityStartReq(IntPtr L)
		{
			// Looks up the managed object behind slot 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name activityStartReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index activityStartReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Assigns the slot 3 value, read as CSActivityStartReq.
			_this.activityStartReq = LuaScriptMgr.GetNetObject<tortador.CSActivityStartReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_activityFinishReq(IntPtr L)
		{
			// Same first step as every setter in this class: resolve slot 1 to an object.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name activityFinishReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index activityFinishReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The value is read from index 3 as CSActivityFinishReq.
			_this.activityFinishReq = LuaScriptMgr.GetNetObject<tortador.CSActivityFinishReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_activitySweepReq(IntPtr L)
		{
			// Slot 1 holds the CSPackageBody being modified.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name activitySweepReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index activitySweepReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The class passed to GetNetObject is CSActivitySweepReq.
			_this.activitySweepReq = LuaScriptMgr.GetNetObject<tortador.CSActivitySweepReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_diamondBuyByPidReq(IntPtr L)
		{
			// Resolves the object behind slot 1; null leads to one of the two error texts below.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name diamondBuyByPidReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index diamondBuyByPidReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Slot 3 is read as CSDiamondBuyByPidReq and stored in diamondBuyByPidReq.
			_this.diamondBuyByPidReq = LuaScriptMgr.GetNetObject<tortador.CSDiamondBuyByPidReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_playerCanBuyReq(IntPtr L)
		{
			// The target object is fetched from index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name playerCanBuyReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index playerCanBuyReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Stores the value read as CSPlayerCanBuyReq.
			_this.playerCanBuyReq = LuaScriptMgr.GetNetObject<tortador.CSPlayerCanBuyReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_diamondReBuyReq(IntPtr L)
		{
			// Slot 1 lookup, identical to the other setters.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name diamondReBuyReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index diamondReBuyReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The type argument here is CSDiamondReBuyReq.
			_this.diamondReBuyReq = LuaScriptMgr.GetNetObject<tortador.CSDiamondReBuyReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_diamondcheckReq(IntPtr L)
		{
			// Reads the object to modify from slot 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name diamondcheckReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index diamondcheckReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The field is spelled diamondcheckReq, while the class read from slot 3 is
			// CSDiamondCheckReq.
			_this.diamondcheckReq = LuaScriptMgr.GetNetObject<tortador.CSDiamondCheckReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_diamondorderReq(IntPtr L)
		{
			// The target comes from index 1 of the Lua stack.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name diamondorderReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index diamondorderReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Assigns the slot 3 value, fetched as CSDiamondOrderReq.
			_this.diamondorderReq = LuaScriptMgr.GetNetObject<tortador.CSDiamondOrderReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_diamondrepeatedReq(IntPtr L)
		{
			// Resolves slot 1 to the managed object.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name diamondrepeatedReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index diamondrepeatedReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The value is read as CSDiamondRepeatedReq.
			_this.diamondrepeatedReq = LuaScriptMgr.GetNetObject<tortador.CSDiamondRepeatedReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_diamondlogReq(IntPtr L)
		{
			// Slot 1 supplies the object; slot 3 supplies the value.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name diamondlogReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index diamondlogReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The class read here is CSdiamondcbLogreq, which is spelled differently from the
			// diamondlogReq field it fills.
			_this.diamondlogReq = LuaScriptMgr.GetNetObject<tortador.CSdiamondcbLogreq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_MailReadedReq(IntPtr L)
		{
			// Fetches the CSPackageBody behind index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name MailReadedReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index MailReadedReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Stores the slot 3 value, read as CSMailReadedReq.
			_this.MailReadedReq = LuaScriptMgr.GetNetObject<tortador.CSMailReadedReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_taskAccept(IntPtr L)
		{
			// The target lookup is the same as in every other setter.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name taskAccept");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index taskAccept on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The field is taskAccept, and the class fetched for it is CSTaskAcceptReq.
			_this.taskAccept = LuaScriptMgr.GetNetObject<tortador.CSTaskAcceptReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_taskCommit(IntPtr L)
		{
			// Slot 1 must hold a wrapped object, otherwise an error is raised.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name taskCommit");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index taskCommit on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Reads slot 3 as CSTaskCommitReq for the taskCommit field.
			_this.taskCommit = LuaScriptMgr.GetNetObject<tortador.CSTaskCommitReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_taskActiveReward(IntPtr L)
		{
			// Resolves the object to write into from index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name taskActiveReward");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index taskActiveReward on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The value is fetched as CSTaskActiveRewardReq.
			_this.taskActiveReward = LuaScriptMgr.GetNetObject<tortador.CSTaskActiveRewardReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_taskTalked(IntPtr L)
		{
			// Slot 1 lookup of the object to modify.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name taskTalked");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index taskTalked on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Slot 3 is read as CSTaskTalkedReq and assigned to taskTalked.
			_this.taskTalked = LuaScriptMgr.GetNetObject<tortador.CSTaskTalkedReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_taskOneKeyFinishReq(IntPtr L)
		{
			// The target object comes from index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name taskOneKeyFinishReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index taskOneKeyFinishReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The class passed to GetNetObject is CSTaskOneKeyFinishReq.
			_this.taskOneKeyFinishReq = LuaScriptMgr.GetNetObject<tortador.CSTaskOneKeyFinishReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_chatWorld(IntPtr L)
		{
			// Resolves slot 1 to the CSPackageBody being written.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name chatWorld");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index chatWorld on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The field chatWorld receives a value read as CSChatWorldReq.
			_this.chatWorld = LuaScriptMgr.GetNetObject<tortador.CSChatWorldReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_chatSocial(IntPtr L)
		{
			// Reads the object from index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name chatSocial");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index chatSocial on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The class fetched here is spelled CSChatSocialdReq, and it fills the chatSocial
			// field.
			_this.chatSocial = LuaScriptMgr.GetNetObject<tortador.CSChatSocialdReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_chatTeam(IntPtr L)
		{
			// Slot 1 lookup, following the same pattern as the other setters.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					// A table in slot 1 with no managed object behind it reports an unknown
					// chatTeam member.
					LuaDLL.luaL_error(L,"unknown member name chatTeam");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index chatTeam on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_chatPrivate(IntPtr L)
		{
			// Resolves the object to write into.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name chatPrivate");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index chatPrivate on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The value at index 3 is read as CSChatPrivateReq.
			_this.chatPrivate = LuaScriptMgr.GetNetObject<tortador.CSChatPrivateReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_chatView(IntPtr L)
		{
			// The target comes from slot 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name chatView");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index chatView on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Stores the slot 3 value, fetched as CSChatViewReq.
			_this.chatView = LuaScriptMgr.GetNetObject<tortador.CSChatViewReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_chatTalk(IntPtr L)
		{
			// Reads the object being modified from index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name chatTalk");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index chatTalk on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The type argument is CSChatTalkReq for the chatTalk field.
			_this.chatTalk = LuaScriptMgr.GetNetObject<tortador.CSChatTalkReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_chatSetSpoker(IntPtr L)
		{
			// Same slot 1 lookup as in the other setters.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name chatSetSpoker");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index chatSetSpoker on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Slot 3 is fetched as CSChatSetSpokerReq.
			_this.chatSetSpoker = LuaScriptMgr.GetNetObject<tortador.CSChatSetSpokerReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_chatSetCommander(IntPtr L)
		{
			// Resolves the CSPackageBody behind index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name chatSetCommander");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index chatSetCommander on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Assigns the value read as CSChatSetCommanderReq.
			_this.chatSetCommander = LuaScriptMgr.GetNetObject<tortador.CSChatSetCommanderReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_chatCountrySilent(IntPtr L)
		{
			// The target object is looked up at slot 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name chatCountrySilent");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index chatCountrySilent on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Unlike most fields here, this class name has no Req suffix: chatCountrySilent
			// receives a CSChatCountrySilent.
			_this.chatCountrySilent = LuaScriptMgr.GetNetObject<tortador.CSChatCountrySilent>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_ShopBuyItemReq(IntPtr L)
		{
			// Fetches the object to write into.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name ShopBuyItemReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ShopBuyItemReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The value is read from index 3 as CSShopBuyItemReq.
			_this.ShopBuyItemReq = LuaScriptMgr.GetNetObject<tortador.CSShopBuyItemReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_ShopPayUpdateReq(IntPtr L)
		{
			// Slot 1 lookup of the target object.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name ShopPayUpdateReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ShopPayUpdateReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Stores the value fetched as CSShopPayUpdateReq.
			_this.ShopPayUpdateReq = LuaScriptMgr.GetNetObject<tortador.CSShopPayUpdateReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_ShopRongluReq(IntPtr L)
		{
			// Reads the CSPackageBody from index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name ShopRongluReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ShopRongluReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The class passed here is CSShopRongluReq.
			_this.ShopRongluReq = LuaScriptMgr.GetNetObject<tortador.CSShopRongluReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_avatarSetReq(IntPtr L)
		{
			// The target comes from slot 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name avatarSetReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index avatarSetReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// Slot 3 is read as CSAvatarSetReq and assigned.
			_this.avatarSetReq = LuaScriptMgr.GetNetObject<tortador.CSAvatarSetReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_avatarBuyReq(IntPtr L)
		{
			// Resolves the object behind index 1.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name avatarBuyReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index avatarBuyReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The value is fetched as CSAvatarBuyReq for avatarBuyReq.
			_this.avatarBuyReq = LuaScriptMgr.GetNetObject<tortador.CSAvatarBuyReq>(L, 3);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_avatarStrengthReq(IntPtr L)
		{
			// Slot 1 lookup, the same as in every setter above.
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L,"unknown member name avatarStrengthReq");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index avatarStrengthReq on a nil value");
				}
			}

			tortador.CSPackageBody _this = (tortador.CSPackageBody)obj;
			// The last setter stores the slot 3 value, read as CSAvatarStrengthReq, into
			// avatarStrengthReq.
			_this.avatarStrengthReq = LuaScriptMgr.GetNetObject<tortador.CSAvatarStrengthReq>(L, 3);

			// Returning 0 leaves nothing on the Lua stack for the caller.
			return 0;
		}
	}
