/*
 * Exposes ChatBaseScrollView to Lua: Register installs a library named "ChatBaseScrollView" built
 * from the regs method table and the fields accessor table. Each callback reads its arguments from
 * the Lua stack, calls the matching ChatBaseScrollView member, pushes any return value and returns
 * how many values it pushed. For instance methods, stack index 1 holds the view itself. New,
 * ChangeChatType and GetTrans choose an overload by argument count and CheckTypes, and raise a Lua
 * error when nothing matches. The static private-chat role ID is reached through a getter and
 * setter pair rather than a method.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ChatBaseScrollViewWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateChatBaseScrollView(IntPtr L)
	{
		// Both constructor overloads take six arguments and differ only in the sixth, so the count
		// alone cannot pick one. The ChatMessageType list is tried first, and the int list is only
		// consulted when that check fails.
		int num = LuaDLL.lua_gettop(L);
		Type[] paramTypes = new Type[]
		{
			typeof(WindowRoot),
			typeof(Transform),
			typeof(Transform),
			typeof(Transform),
			typeof(GameObject),
			typeof(ChatMessageType)
		};
		Type[] paramTypes2 = new Type[]
		{
			typeof(WindowRoot),
			typeof(Transform),
			typeof(Transform),
			typeof(Transform),
			typeof(GameObject),
			typeof(int)
		};
		int result;
		if (num == 6 && LuaScriptMgr.CheckTypes(L, paramTypes, 1))
		{
			// A constructor has no instance slot, so stack index 1 is already the first
			// constructor argument, the WindowRoot.
			WindowRoot root = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			Transform parentTransform = LuaScriptMgr.GetNetObject<Transform>(L, 2);
			Transform childPrefab = LuaScriptMgr.GetNetObject<Transform>(L, 3);
			Transform objPoolMgrTrans = LuaScriptMgr.GetNetObject<Transform>(L, 4);
			GameObject createCallGameObject = LuaScriptMgr.GetNetObject<GameObject>(L, 5);
			ChatMessageType curShowChatType = LuaScriptMgr.GetNetObject<ChatMessageType>(L, 6);
			ChatBaseScrollView obj = new ChatBaseScrollView(root, parentTransform, childPrefab, objPoolMgrTrans, createCallGameObject, curShowChatType);
			LuaScriptMgr.PushObject(L, obj);
			result = 1;
		}
		else if (num == 6 && LuaScriptMgr.CheckTypes(L, paramTypes2, 1))
		{
			WindowRoot root2 = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			Transform parentTransform2 = LuaScriptMgr.GetNetObject<Transform>(L, 2);
			Transform childPrefab2 = LuaScriptMgr.GetNetObject<Transform>(L, 3);
			Transform objPoolMgrTrans2 = LuaScriptMgr.GetNetObject<Transform>(L, 4);
			GameObject createCallGameObject2 = LuaScriptMgr.GetNetObject<GameObject>(L, 5);
			// The cast to int drops any fractional part, so a Lua value of 2.7 reaches the int
			// constructor as 2.
			int curShowChatType2 = (int)LuaScriptMgr.GetNumber(L, 6);
			ChatBaseScrollView obj2 = new ChatBaseScrollView(root2, parentTransform2, childPrefab2, objPoolMgrTrans2, createCallGameObject2, curShowChatType2);
			LuaScriptMgr.PushObject(L, obj2);
			result = 1;
		}
		else
		{
			// luaL_error raises a Lua error. The assignment of 0 below matters only if control
			// comes back here.
			LuaDLL.luaL_error(L, "invalid arguments to method: ChatBaseScrollView.New");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself rather than an instance, so Lua code can refer to
		// the wrapped class type.
		LuaScriptMgr.Push(L, typeof(ChatBaseScrollView));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The last argument names System.Object as the base type. regs and fields are static field
		// initializers, so they are already set by the time this call reads them.
		LuaScriptMgr.RegisterLib(L, "ChatBaseScrollView", typeof(ChatBaseScrollView), ChatBaseScrollViewWrap.regs, ChatBaseScrollViewWrap.fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_select_privateChat_roleID(IntPtr L)
	{
		// The field is static, so the getter reads nothing from the stack and pushes exactly one
		// value.
		LuaScriptMgr.Push(L, ChatBaseScrollView.m_select_privateChat_roleID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_select_privateChat_roleID(IntPtr L)
	{
		// The new value comes from stack index 3, the slot after the target and key of a field
		// assignment. Indices 1 and 2 are not read, and a fractional number is truncated.
		ChatBaseScrollView.m_select_privateChat_roleID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPrivateRoleInfo(IntPtr L)
	{
		// The expected count includes the instance, so this call needs exactly the view plus one
		// CRoleInfo.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		CRoleInfo info = LuaScriptMgr.GetNetObject<CRoleInfo>(L, 2);
		chatBaseScrollView.SetPrivateRoleInfo(info);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMsgHighByRow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		// The row index is truncated to an int before it is passed on. The float height comes back
		// as the only returned value.
		int lineIndex = (int)LuaScriptMgr.GetNumber(L, 2);
		float msgHighByRow = chatBaseScrollView.GetMsgHighByRow(lineIndex);
		LuaScriptMgr.Push(L, msgHighByRow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitDetail(IntPtr L)
	{
		// Three slots are required: the view, the data count and the center index. Both numbers
		// are truncated to int in the same way.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		int dataCount = (int)LuaScriptMgr.GetNumber(L, 2);
		int centerIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		chatBaseScrollView.InitDetail(dataCount, centerIndex);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeChatType(IntPtr L)
	{
		// The same two-step dispatch as New: with two arguments, an argument passing the
		// ChatMessageType check goes to the enum overload. Otherwise the int overload is tried
		// before an error is raised.
		int num = LuaDLL.lua_gettop(L);
		Type[] paramTypes = new Type[]
		{
			typeof(ChatBaseScrollView),
			typeof(ChatMessageType)
		};
		Type[] paramTypes2 = new Type[]
		{
			typeof(ChatBaseScrollView),
			typeof(int)
		};
		int result;
		if (num == 2 && LuaScriptMgr.CheckTypes(L, paramTypes, 1))
		{
			ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
			ChatMessageType msgType = LuaScriptMgr.GetNetObject<ChatMessageType>(L, 2);
			chatBaseScrollView.ChangeChatType(msgType);
			result = 0;
		}
		else if (num == 2 && LuaScriptMgr.CheckTypes(L, paramTypes2, 1))
		{
			ChatBaseScrollView chatBaseScrollView2 = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
			int msgType2 = (int)LuaScriptMgr.GetNumber(L, 2);
			chatBaseScrollView2.ChangeChatType(msgType2);
			result = 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ChatBaseScrollView.ChangeChatType");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HandleObjectClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		GameObject obj = LuaScriptMgr.GetNetObject<GameObject>(L, 2);
		// The bool result is pushed back so the Lua caller can branch on it, and the callback
		// reports one return value.
		bool b = chatBaseScrollView.HandleObjectClick(obj);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HandleWidgetPressed(IntPtr L)
	{
		// HandleWidgetPressed and HandleWidgetRelease share one shape: the view plus a Transform,
		// with no value returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		chatBaseScrollView.HandleWidgetPressed(trans);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HandleWidgetRelease(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		chatBaseScrollView.HandleWidgetRelease(trans);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnWindowClose(IntPtr L)
	{
		// OnWindowClose and OnWindowDestroy take only the instance and forward the call unchanged.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		chatBaseScrollView.OnWindowClose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnWindowDestroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		chatBaseScrollView.OnWindowDestroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChatItemInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		GameObject markobj = LuaScriptMgr.GetNetObject<GameObject>(L, 2);
		// The item returned for the given marker GameObject is handed to Lua through PushObject,
		// as one value.
		CChatSys.ChatMessageItem chatItemInfo = chatBaseScrollView.GetChatItemInfo(markobj);
		LuaScriptMgr.PushObject(L, chatItemInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		// Update needs only the instance and pushes nothing, so any per-call work happens inside
		// ChatBaseScrollView.Update.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		chatBaseScrollView.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLabel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		// The label text is read with GetLuaString and passed along with the target Transform.
		string text = LuaScriptMgr.GetLuaString(L, 3);
		chatBaseScrollView.SetLabel(trans, text);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTrans(IntPtr L)
	{
		// GetTrans has three overloads. Two arguments give a lookup by child name. Three arguments
		// give either a lookup under a given Transform or a name plus a bool, told apart by
		// CheckTypes.
		int num = LuaDLL.lua_gettop(L);
		Type[] paramTypes = new Type[]
		{
			typeof(ChatBaseScrollView),
			typeof(Transform),
			typeof(string)
		};
		Type[] paramTypes2 = new Type[]
		{
			typeof(ChatBaseScrollView),
			typeof(string),
			typeof(bool)
		};
		int result;
		// With two arguments no type check is done. Index 2 is read as a string directly and the
		// single-string overload is called.
		if (num == 2)
		{
			ChatBaseScrollView chatBaseScrollView = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
			string childName = LuaScriptMgr.GetLuaString(L, 2);
			Transform trans = chatBaseScrollView.GetTrans(childName);
			LuaScriptMgr.Push(L, trans);
			result = 1;
		}
		else if (num == 3 && LuaScriptMgr.CheckTypes(L, paramTypes, 1))
		{
			ChatBaseScrollView chatBaseScrollView2 = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
			Transform trans2 = LuaScriptMgr.GetNetObject<Transform>(L, 2);
			string childName2 = LuaScriptMgr.GetString(L, 3);
			Transform trans3 = chatBaseScrollView2.GetTrans(trans2, childName2);
			LuaScriptMgr.Push(L, trans3);
			result = 1;
		}
		else if (num == 3 && LuaScriptMgr.CheckTypes(L, paramTypes2, 1))
		{
			ChatBaseScrollView chatBaseScrollView3 = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
			string childName3 = LuaScriptMgr.GetString(L, 2);
			bool b = LuaScriptMgr.GetBoolean(L, 3);
			Transform trans4 = chatBaseScrollView3.GetTrans(childName3, b);
			LuaScriptMgr.Push(L, trans4);
			result = 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ChatBaseScrollView.GetTrans");
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Maps each Lua-visible name to its callback. "New" routes to the constructor dispatcher and
	/// "GetClassType" returns the type object. Register hands this table to the library.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("SetPrivateRoleInfo", new LuaCSFunction(ChatBaseScrollViewWrap.SetPrivateRoleInfo)),
		new LuaMethod("GetMsgHighByRow", new LuaCSFunction(ChatBaseScrollViewWrap.GetMsgHighByRow)),
		new LuaMethod("InitDetail", new LuaCSFunction(ChatBaseScrollViewWrap.InitDetail)),
		new LuaMethod("ChangeChatType", new LuaCSFunction(ChatBaseScrollViewWrap.ChangeChatType)),
		new LuaMethod("HandleObjectClick", new LuaCSFunction(ChatBaseScrollViewWrap.HandleObjectClick)),
		new LuaMethod("HandleWidgetPressed", new LuaCSFunction(ChatBaseScrollViewWrap.HandleWidgetPressed)),
		new LuaMethod("HandleWidgetRelease", new LuaCSFunction(ChatBaseScrollViewWrap.HandleWidgetRelease)),
		new LuaMethod("OnWindowClose", new LuaCSFunction(ChatBaseScrollViewWrap.OnWindowClose)),
		new LuaMethod("OnWindowDestroy", new LuaCSFunction(ChatBaseScrollViewWrap.OnWindowDestroy)),
		new LuaMethod("GetChatItemInfo", new LuaCSFunction(ChatBaseScrollViewWrap.GetChatItemInfo)),
		new LuaMethod("Update", new LuaCSFunction(ChatBaseScrollViewWrap.Update)),
		new LuaMethod("SetLabel", new LuaCSFunction(ChatBaseScrollViewWrap.SetLabel)),
		new LuaMethod("GetTrans", new LuaCSFunction(ChatBaseScrollViewWrap.GetTrans)),
		new LuaMethod("New", new LuaCSFunction(ChatBaseScrollViewWrap._CreateChatBaseScrollView)),
		new LuaMethod("GetClassType", new LuaCSFunction(ChatBaseScrollViewWrap.GetClassType))
	};

	/// <summary>
	/// Holds the single Lua field entry, pairing the static role ID getter with its setter.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("m_select_privateChat_roleID", new LuaCSFunction(ChatBaseScrollViewWrap.get_m_select_privateChat_roleID), new LuaCSFunction(ChatBaseScrollViewWrap.set_m_select_privateChat_roleID))
	};
}
