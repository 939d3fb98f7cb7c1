/*
 * Lets Lua scripts call into a WrapSys object. Most static callbacks here read their arguments off
 * the Lua stack, call the WrapSys member of the same name, push any result back and return how
 * many values they pushed. Register passes the regs method table and the fields accessor table to
 * LuaScriptMgr.RegisterLib under the Lua name "WrapSys", so none of these callbacks can be reached
 * from Lua until Register has run for that state. Instance methods expect the WrapSys object at
 * stack index 1 and their arguments from index 2. Field getters read the object from index 1, and
 * setters take the new value from index 3. Most methods fix the exact argument count, while a few
 * pick a WrapSys overload from the count or from the argument types.
 */
using System;
using LuaInterface;
using zenrelin;
using System.Collections.Generic;
using UnityEngine;
using tortador;

/// <summary>
/// Holds no instance state. Every member is a static callback or a static table that LuaScriptMgr
/// reads when Register runs. The MonoPInvokeCallback attribute on each callback marks it as a
/// static method that native code may call back into, which ahead-of-time compiled platforms need
/// for functions handed to the Lua runtime.
/// </summary>
public class WrapSysWrap
{
	/// <summary>
	/// Lua constructor, registered as "New". It accepts no arguments at all, so scripts must call
	/// it with a dot, as WrapSys.New(). A colon call, WrapSys:New(), places the receiver at index
	/// 1, makes the count 1 and lands in the error branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateWrapSys(IntPtr L)
	{
		// For a C function that Lua has just called, lua_gettop returns its argument count. Only
		// zero qualifies here.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			// A fresh WrapSys is built on every call, so two New calls produce two separate
			// objects. This callback does not touch WrapSys.Instance.
			WrapSys obj = new WrapSys();
			LuaScriptMgr.Push(L, obj);
			// The 1 tells Lua that one value, the new object, was pushed as the result of the
			// call.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message, so the script sees an error
			// rather than a nil result. The return only satisfies the int signature.
			return LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.New");
		}
	}

    /// <summary>
    /// 获取WrapSys类型
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // The stack is never inspected, so any arguments, including a receiver from a colon call,
        // are ignored. The System.Type for WrapSys is pushed as the single result.
        LuaScriptMgr.Push(L, typeof(WrapSys));
        return 1;
    }

	/// <summary>
	/// Must run before any script uses the global WrapSys. It binds the regs methods and the fields
	/// accessors under that name, along with the extra name "ISystem" that RegisterLib takes. Both
	/// arrays are static field initializers, so they are already built by the time this static
	/// method reads them.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "WrapSys", typeof(WrapSys), regs, fields, "ISystem");
	}

	/// <summary>
	/// Getter for the static WrapSys.Instance, exposed as the Lua field "Instance". It never looks
	/// at the stack, so reading it through the class table or through an object gives the same
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// The static property is read on each access. A value assigned through set_Instance, or
		// from C#, is therefore seen on the next read from Lua.
		LuaScriptMgr.Push(L, WrapSys.Instance);
		return 1;
	}

	/// <summary>
	/// Read-only instance field getter. Index 1 holds the value being indexed, and GetLuaObject
	/// maps it back to a C# object. A null result means either a plain Lua table, reported as an
	/// unknown member, or nil or some other value, reported as indexing nil. The same three-way
	/// check opens every instance getter and instance setter below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CAccMgr_Level(IntPtr L)
	{
		// Index 1 is the receiver of the field access. The key at index 2 is not read, because
		// this function already knows which field it serves.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			// A table here means the script indexed a Lua table that has no C# object behind it.
			// The name is therefore reported as an unknown member rather than as a nil access.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name CAccMgr_Level");
			else
				return LuaDLL.luaL_error(L, "attempt to index CAccMgr_Level on a nil value");
		}

		// This is an explicit cast, so a C# object of another type at index 1 throws
		// InvalidCastException instead of raising one of the Lua errors above.
		WrapSys obj = (WrapSys)o;
		// The member is read at the moment of access, so Lua gets its current value. The Push
		// overload is chosen at compile time from the member's declared type.
		LuaScriptMgr.Push(L, obj.CAccMgr_Level);
		return 1;
	}

	/// <summary>
	/// Read accessor behind CAccMgr_Sex. Its LuaField entry has a null setter, so scripts can only
	/// read this name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CAccMgr_Sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name CAccMgr_Sex");
			else
				return LuaDLL.luaL_error(L, "attempt to index CAccMgr_Sex on a nil value");
		}

		WrapSys obj = (WrapSys)o;
		// As with each getter in this run, the value is pushed without any conversion of its own.
		// The matching Push overload decides how Lua receives it.
		LuaScriptMgr.Push(L, obj.CAccMgr_Sex);
		return 1;
	}

    /// <summary>
    /// Serves CAccMgr_Name. Changing the declared type of obj.CAccMgr_Name changes which Push
    /// overload is compiled here, and with it what Lua receives.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CAccMgr_Name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CAccMgr_Name");
            else
                return LuaDLL.luaL_error(L, "attempt to index CAccMgr_Name on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CAccMgr_Name);
        return 1;
    }

    /// <summary>
    /// Serves CAccMgr_RID. The error text names the field, so a failed access in a script points at
    /// this exact member.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CAccMgr_RID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CAccMgr_RID");
            else
                return LuaDLL.luaL_error(L, "attempt to index CAccMgr_RID on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CAccMgr_RID);
        return 1;
    }

    /// <summary>
    /// Serves CAccMgr_IsFall. The receiver check runs on every read, so reading through nil raises
    /// an error instead of returning a default.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CAccMgr_IsFall(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CAccMgr_IsFall");
            else
                return LuaDLL.luaL_error(L, "attempt to index CAccMgr_IsFall on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CAccMgr_IsFall);
        return 1;
    }

    /// <summary>
    /// Serves CAccMgr_ISSVIP. The Lua name keeps this exact capitalisation, and Lua matches field
    /// names case-sensitively.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CAccMgr_ISSVIP(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CAccMgr_ISSVIP");
            else
                return LuaDLL.luaL_error(L, "attempt to index CAccMgr_ISSVIP on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CAccMgr_ISSVIP);
        return 1;
    }

    /// <summary>
    /// Serves CAccMgr_Model. The value is fetched from the object passed at index 1, not from
    /// WrapSys.Instance, so each WrapSys object answers for itself.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CAccMgr_Model(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CAccMgr_Model");
            else
                return LuaDLL.luaL_error(L, "attempt to index CAccMgr_Model on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CAccMgr_Model);
        return 1;
    }

    /// <summary>
    /// Serves CAccMgr_Profession. This is the same getter layout as the fields above: receiver
    /// check, cast, push, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CAccMgr_Profession(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CAccMgr_Profession");
            else
                return LuaDLL.luaL_error(L, "attempt to index CAccMgr_Profession on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CAccMgr_Profession);
        return 1;
    }

    /// <summary>
    /// Serves CAccMgr_QuestionnaireState. No setter is registered, so Lua reads the state but
    /// cannot assign it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CAccMgr_QuestionnaireState(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CAccMgr_QuestionnaireState");
            else
                return LuaDLL.luaL_error(L, "attempt to index CAccMgr_QuestionnaireState on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CAccMgr_QuestionnaireState);
        return 1;
    }

    /// <summary>
    /// Serves CAccMgr_SumPay. The pushed value is exactly what the member returns at the time of
    /// the read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CAccMgr_SumPay(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CAccMgr_SumPay");
            else
                return LuaDLL.luaL_error(L, "attempt to index CAccMgr_SumPay on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CAccMgr_SumPay);
        return 1;
    }

    /// <summary>
    /// Serves CAccMgr_OpenDate. The value goes out untouched through the Push overload that matches
    /// the member's type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CAccMgr_OpenDate(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CAccMgr_OpenDate");
            else
                return LuaDLL.luaL_error(L, "attempt to index CAccMgr_OpenDate on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CAccMgr_OpenDate);
        return 1;
    }

    /// <summary>
    /// Serves CACCMgr_TelAndQQState. This name is spelled "CACCMgr", unlike the other "CAccMgr"
    /// fields, and Lua lookups must use that exact spelling.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CACCMgr_TelAndQQState(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CACCMgr_TelAndQQState");
            else
                return LuaDLL.luaL_error(L, "attempt to index CACCMgr_TelAndQQState on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CACCMgr_TelAndQQState);
        return 1;
    }

	/// <summary>
	/// Serves CTeamFuBenSys_Times. It is a read-only field, and its error messages carry this name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CTeamFuBenSys_Times(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name CTeamFuBenSys_Times");
			else
				return LuaDLL.luaL_error(L, "attempt to index CTeamFuBenSys_Times on a nil value");
		}

		WrapSys obj = (WrapSys)o;
		LuaScriptMgr.Push(L, obj.CTeamFuBenSys_Times);
		return 1;
	}

    /// <summary>
    /// Serves GameRoot_GameTime. It is read fresh on each access, so repeated reads within a script
    /// can differ.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GameRoot_GameTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name GameRoot_GameTime");
            else
                return LuaDLL.luaL_error(L, "attempt to index GameRoot_GameTime on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.GameRoot_GameTime);
        return 1;
    }

    /// <summary>
    /// Serves Constants_RELEASE. It is exposed as a per-object field read from index 1, even though
    /// the name suggests a constant.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Constants_RELEASE(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name Constants_RELEASE");
            else
                return LuaDLL.luaL_error(L, "attempt to index Constants_RELEASE on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.Constants_RELEASE);
        return 1;
    }

    /// <summary>
    /// Serves CLevelLeftSys_BuyTime. It is read-only from Lua, and its fields entry passes null as
    /// the setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CLevelLeftSys_BuyTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name CLevelLeftSys_BuyTime");
            else
                return LuaDLL.luaL_error(L, "attempt to index CLevelLeftSys_BuyTime on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.CLevelLeftSys_BuyTime);
        return 1;
    }

    /// <summary>
    /// Serves UnityScreen_width. It is read on each access, so Lua sees the value as of that
    /// moment.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UnityScreen_width(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name UnityScreen_width");
            else
                return LuaDLL.luaL_error(L, "attempt to index UnityScreen_width on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.UnityScreen_width);
        return 1;
    }

    /// <summary>
    /// Serves UnityScreen_height. This is the last read-only field in the fields table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UnityScreen_height(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name UnityScreen_height");
            else
                return LuaDLL.luaL_error(L, "attempt to index UnityScreen_height on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        LuaScriptMgr.Push(L, obj.UnityScreen_height);
        return 1;
    }

    /// <summary>
    /// Setter for the static Instance field. It takes the new value from index 3 and never reads
    /// index 1, so unlike the instance setters it performs no receiver check and raises no
    /// member-name error. It returns 0 because an assignment yields nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		WrapSys.Instance = LuaScriptMgr.GetNetObject<WrapSys>(L, 3);
		return 0;
	}

	/// <summary>
	/// Write-only field: its LuaField entry has a null getter. Index 1 is the object being assigned
	/// into, and index 3 holds the assigned value. Index 2 is never read here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PackSys_IsNeedDelayRefresh(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name PackSys_IsNeedDelayRefresh");
			else
				return LuaDLL.luaL_error(L, "attempt to index PackSys_IsNeedDelayRefresh on a nil value");
		}

		WrapSys obj = (WrapSys)o;
		// GetBoolean converts the value at index 3. The assignment happens only after the receiver
		// check above has passed.
		obj.PackSys_IsNeedDelayRefresh = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Write-only string field. Scripts must use the exact spelling HandleErrorWindow_ContentSt
	/// that is registered in fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HandleErrorWindow_ContentSt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name HandleErrorWindow_ContentSt");
			else
				return LuaDLL.luaL_error(L, "attempt to index HandleErrorWindow_ContentSt on a nil value");
		}

		WrapSys obj = (WrapSys)o;
		// GetString reads index 3 into the member. Returning 0 means the assignment leaves no
		// results on the Lua stack.
		obj.HandleErrorWindow_ContentSt = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

    /// <summary>
    /// Write-only string field paired in layout with the one above. It has its own receiver check
    /// and its own error names.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_HandleErrTipsWindow_ContentStr(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name HandleErrTipsWindow_ContentStr");
            else
                return LuaDLL.luaL_error(L, "attempt to index HandleErrTipsWindow_ContentStr on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        // The assigned string replaces the member directly. No value is pushed back to Lua.
        obj.HandleErrTipsWindow_ContentStr = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Write-only title string. Like every setter here, it reads index 3 and returns 0.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_HandleHelpInfoWindow_Title(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name HandleHelpInfoWindow_Title");
            else
                return LuaDLL.luaL_error(L, "attempt to index HandleHelpInfoWindow_Title on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        obj.HandleHelpInfoWindow_Title = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Write-only content string. It is the last setter in the fields table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_HandleHelpInfoWindow_Content(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name HandleHelpInfoWindow_Content");
            else
                return LuaDLL.luaL_error(L, "attempt to index HandleHelpInfoWindow_Content on a nil value");
        }

        WrapSys obj = (WrapSys)o;
        obj.HandleHelpInfoWindow_Content = LuaScriptMgr.GetString(L, 3);
        return 0;
    }


    /// <summary>
    /// Method table for RegisterLib. Each LuaMethod pairs the name Lua scripts call with one of the
    /// static callbacks in this class. Lua finds a method by its string, so renaming a C# callback
    /// changes nothing for scripts, while editing a string breaks every script that uses the old
    /// name. "New" and "GetClassType" take no receiver; the other entries expect a WrapSys at index
    /// 1.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateWrapSys),
        new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("Init", Init),
		new LuaMethod("CAccMgr_GetActivityDateString", CAccMgr_GetActivityDateString),
		new LuaMethod("CAccMgr_SetSign", CAccMgr_SetSign),
		new LuaMethod("CAccMgr_GetExpSliderValue", CAccMgr_GetExpSliderValue),
		new LuaMethod("CAccMgr_UpdatePlayerTelAndQQState", CAccMgr_UpdatePlayerTelAndQQState),
		new LuaMethod("CAccMgr_GetPlayerTelAndQQState", CAccMgr_GetPlayerTelAndQQState),
        new LuaMethod("CAccMgr_FriendCallBackNotify", CAccMgr_FriendCallBackNotify),
        new LuaMethod("CaccMgr_SetFriendCallBackNotify", CaccMgr_SetFriendCallBackNotify),
		new LuaMethod("CCardSys_GetCardStateById", CCardSys_GetCardStateById),
		new LuaMethod("CCardSys_CheckHasQuest", CCardSys_CheckHasQuest),
		new LuaMethod("CCardSys_OpenCardSysWindow", CCardSys_OpenCardSysWindow),
		new LuaMethod("CCardSys_GetSelectCardsInfoForLua", CCardSys_GetSelectCardsInfoForLua),
		new LuaMethod("CCardSys_CheckCanSelectCard", CCardSys_CheckCanSelectCard),
		new LuaMethod("CCardSys_GetEnableCardListCount", CCardSys_GetEnableCardListCount),
		new LuaMethod("CCardSys_GetSelectCardsInfoByDetailInfoForLua", CCardSys_GetSelectCardsInfoByDetailInfoForLua),
		new LuaMethod("CChatSys_NameHaveBannedWord", CChatSys_NameHaveBannedWord),
		new LuaMethod("CChatSys_AddWorldOtherSysMsgItem", CChatSys_AddWorldOtherSysMsgItem),
		new LuaMethod("CChatSys_AddSystemGMMsgItem", CChatSys_AddSystemGMMsgItem),
		new LuaMethod("CChatSys_AddRTPVPRoomNewPlayInOrOut", CChatSys_AddRTPVPRoomNewPlayInOrOut),
		new LuaMethod("CEmailSys_ChecRedPoinit", CEmailSys_ChecRedPoinit),
		new LuaMethod("CFuBenSys_checkLevelCanFightByLevelId", CFuBenSys_checkLevelCanFightByLevelId),
		new LuaMethod("CGuildWarSys_SendGmStartGuildTime", CGuildWarSys_SendGmStartGuildTime),
		new LuaMethod("CGuildWarSys_GetGuildWarBeforeThirtyMins", CGuildWarSys_GetGuildWarBeforeThirtyMins),
		new LuaMethod("CGuildWarSys_CheckGuildLevelIsMeet", CGuildWarSys_CheckGuildLevelIsMeet),
		new LuaMethod("CGuildWarSys_CheckGuildWarStart", CGuildWarSys_CheckGuildWarStart),
		new LuaMethod("GuildSys_ShowGuildUI", GuildSys_ShowGuildUI),
		new LuaMethod("GuildSys_GetGuildName", GuildSys_GetGuildName),
		new LuaMethod("CNetSys_GetInstance", CNetSys_GetInstance),
		new LuaMethod("CNetSys_GetServerName", CNetSys_GetServerName),
		new LuaMethod("DataEyeSys_DataEyeActivityComplete", DataEyeSys_DataEyeActivityComplete),
		new LuaMethod("DataEyeSys_PetSys", DataEyeSys_PetSys),
		new LuaMethod("DataEyeSys_onEventClick", DataEyeSys_onEventClick),
		new LuaMethod("DataEyeSys_OnEventObtainPet", DataEyeSys_OnEventObtainPet),
		new LuaMethod("DataEyeSys_OnWeekCheckInClick", DataEyeSys_OnWeekCheckInClick),
		new LuaMethod("EquipSys_CheckRoleRedPoint", EquipSys_CheckRoleRedPoint),
		new LuaMethod("EquipSys_GetMainWeapon", EquipSys_GetMainWeapon),
		new LuaMethod("EquipSys_GetSecondaryWeapon", EquipSys_GetSecondaryWeapon),
		new LuaMethod("EquipSys_CheckCanWearSecondaryWeapon", EquipSys_CheckCanWearSecondaryWeapon),
		new LuaMethod("EquipSys_CheckEquipAvailable", EquipSys_CheckEquipAvailable),
		new LuaMethod("EquipSys_DefaultWeapon", EquipSys_DefaultWeapon),
		new LuaMethod("EquipSys_GetSelfEquipSuitBuffItem", EquipSys_GetSelfEquipSuitBuffItem),
		new LuaMethod("EquipSys_EquipData", EquipSys_EquipData),
		new LuaMethod("EquipSys_GetEquipFromDetailInfo", EquipSys_GetEquipFromDetailInfo),
		new LuaMethod("EquipSys_CheckEquipMakeRedPoint", EquipSys_CheckEquipMakeRedPoint),
		new LuaMethod("EquipSys_GetAllEquipStars", EquipSys_GetAllEquipStars),
		new LuaMethod("EventSys_AddEvent", EventSys_AddEvent),
		new LuaMethod("EventSys_AddEventNow", EventSys_AddEventNow),
		new LuaMethod("EventSys_GetInstance", EventSys_GetInstance),
		new LuaMethod("TortaDorWindowMgr_SetWindowStatusForLua", TortaDorWindowMgr_SetWindowStatusForLua),
		new LuaMethod("TortaDorWindowMgr_SetWindowStatus", TortaDorWindowMgr_SetWindowStatus),
		new LuaMethod("TortaDorWindowMgr_GetScreenWidth", TortaDorWindowMgr_GetScreenWidth),
		new LuaMethod("TortaDorWindowMgr_getUnusedLayer", TortaDorWindowMgr_getUnusedLayer),
		new LuaMethod("TortaDorWindowMgr_CheckWindowOpen", TortaDorWindowMgr_CheckWindowOpen),
		new LuaMethod("TortaDorWindowMgr_InitWindowDic", TortaDorWindowMgr_InitWindowDic),
		new LuaMethod("TortaDorWindowMgr_CheckCurrWindowRoot", TortaDorWindowMgr_CheckCurrWindowRoot),
		new LuaMethod("FriendSys_CheckRedPoint", FriendSys_CheckRedPoint),
		new LuaMethod("FriendSys_GetFriendListLua", FriendSys_GetFriendListLua),
		new LuaMethod("FriendSys_SendAddFriendReq", FriendSys_SendAddFriendReq),
		new LuaMethod("GuildSys_getGuildInfo", GuildSys_getGuildInfo),
		new LuaMethod("GuildSys_GetMyGuildMemberListLua", GuildSys_GetMyGuildMemberListLua),
		new LuaMethod("OpenFunctionAdvanceSys_GetConditionLevelByID", OpenFunctionAdvanceSys_GetConditionLevelByID),
		new LuaMethod("OpenFunctionAdvanceSys_GetConditionLevelByFunction", OpenFunctionAdvanceSys_GetConditionLevelByFunction),
		new LuaMethod("OpenFunctionAdvanceSys_GetNextOpenFunciton", OpenFunctionAdvanceSys_GetNextOpenFunciton),
		new LuaMethod("OpenFunctionAdvanceSys_IsFunctionOpenByFunctionEnum", OpenFunctionAdvanceSys_IsFunctionOpenByFunctionEnum),
		new LuaMethod("OpenFunctionAdvanceSys_IsAssetReady", OpenFunctionAdvanceSys_IsAssetReady),
		new LuaMethod("PackSys_GetItem", PackSys_GetItem),
		new LuaMethod("PackSys_GetDiamond", PackSys_GetDiamond),
		new LuaMethod("PackSys_GetMoney", PackSys_GetMoney),
		new LuaMethod("PackSys_SubDiamond", PackSys_SubDiamond),
		new LuaMethod("PackSys_showDelayBagChangeData", PackSys_showDelayBagChangeData),
		new LuaMethod("PackSys_GetCardState", PackSys_GetCardState),
		new LuaMethod("PackSys_GetAvatar", PackSys_GetAvatar),
		new LuaMethod("PackSys_GetSPItemCountByID", PackSys_GetSPItemCountByID),
		new LuaMethod("PackSys_GetItemTypeByID", PackSys_GetItemTypeByID),
		new LuaMethod("PackSys_GetItemPackage", PackSys_GetItemPackage),
		new LuaMethod("PackSys_GetItemByType", PackSys_GetItemByType),
		new LuaMethod("PSkillSys_shouldShowMainCitySkillRedPoint", PSkillSys_shouldShowMainCitySkillRedPoint),
		new LuaMethod("PhalanxSys_CheckRedPoint", PhalanxSys_CheckRedPoint),
		new LuaMethod("PhalanxSys_GetCurAllPosLevel", PhalanxSys_GetCurAllPosLevel),
		new LuaMethod("PhalanxSys_GetCurCombatValue", PhalanxSys_GetCurCombatValue),
		new LuaMethod("ResourceMgr_InitAssetWith2Param", ResourceMgr_InitAssetWith2Param),
		new LuaMethod("ResourceMgr_GetInstantiateAsset", ResourceMgr_GetInstantiateAsset),
		new LuaMethod("TaskSys_GetIfActivityNeedRequest", TaskSys_GetIfActivityNeedRequest),
		new LuaMethod("TaskSys_SetActivityNeedRequest", TaskSys_SetActivityNeedRequest),
		new LuaMethod("TaskSys_GetIfActivityNeedRefreshWindow", TaskSys_GetIfActivityNeedRefreshWindow),
		new LuaMethod("TaskSys_ShowResultWindowForLua", TaskSys_ShowResultWindowForLua),
		new LuaMethod("TaskSys_ShowResultWindowForLua2", TaskSys_ShowResultWindowForLua2),
		new LuaMethod("TaskSys_ShowPackageWindow", TaskSys_ShowPackageWindow),
		new LuaMethod("TaskSys_ShowPackageWindow2", TaskSys_ShowPackageWindow2),
		new LuaMethod("TaskSys_CheckHasNewTask", TaskSys_CheckHasNewTask),
		new LuaMethod("TaskSys_GetMainLine", TaskSys_GetMainLine),
		new LuaMethod("TaskSys_GetDailyLine", TaskSys_GetDailyLine),
		new LuaMethod("TaskSys_GetTaskState", TaskSys_GetTaskState),
		new LuaMethod("TaskSys_ShowSignInResultWindow", TaskSys_ShowSignInResultWindow),
		new LuaMethod("TaskSys_GoToSys", TaskSys_GoToSys),
		new LuaMethod("TaskSys_GoToNPC", TaskSys_GoToNPC),
		new LuaMethod("TaskSys_TalkToNPC", TaskSys_TalkToNPC),
		new LuaMethod("TaskSys_ShowResultWindowByRewardItem", TaskSys_ShowResultWindowByRewardItem),
		new LuaMethod("TaskSys_GetInstance", TaskSys_GetInstance),
		new LuaMethod("VipSys_CheckHasTargetPriceBag", VipSys_CheckHasTargetPriceBag),
		new LuaMethod("VipSys_GetVipLv", VipSys_GetVipLv),
		new LuaMethod("VipSys_HandlePriceBagBtnTransform", VipSys_HandlePriceBagBtnTransform),
		new LuaMethod("VipSys_HandleMainVipGiftBtnClick", VipSys_HandleMainVipGiftBtnClick),
		new LuaMethod("VipSys_CheckOpenSpecialOffStore", VipSys_CheckOpenSpecialOffStore),
		new LuaMethod("FirstCharge", FirstCharge),
		new LuaMethod("WorldBossSys_GetSelfRank", WorldBossSys_GetSelfRank),
		new LuaMethod("WorldBossSys_LeftBeginDoubleTime", WorldBossSys_LeftBeginDoubleTime),
		new LuaMethod("WorldBossSys_EnterWorldlBoss", WorldBossSys_EnterWorldlBoss),
		new LuaMethod("TimerSys_GetCurrentDateTime", TimerSys_GetCurrentDateTime),
		new LuaMethod("TimerSys_GetCurrentMonth", TimerSys_GetCurrentMonth),
		new LuaMethod("TimerSys_GetMonthAddSecends", TimerSys_GetMonthAddSecends),
		new LuaMethod("TimerSys_GetCurrentDateTimeLong", TimerSys_GetCurrentDateTimeLong),
		new LuaMethod("TimerSys_GetCurDateTimeLocalLong", TimerSys_GetCurDateTimeLocalLong),
		new LuaMethod("TimerSys_GetInstance", TimerSys_GetInstance),
		new LuaMethod("TimerSys_GetLocalTime", TimerSys_GetLocalTime),
		new LuaMethod("TimerSys_UtcNeedSeconds", TimerSys_UtcNeedSeconds),
		new LuaMethod("Time_DeltaTime", Time_DeltaTime),
		new LuaMethod("TimerSys_GetDiffDay", TimerSys_GetDiffDay),
		new LuaMethod("GetNextEndTime", GetNextEndTime),
		new LuaMethod("TimerSys_GetUTCZone", TimerSys_GetUTCZone),
		new LuaMethod("AwardItemSys_GetAwardItemLeftTime", AwardItemSys_GetAwardItemLeftTime),
		new LuaMethod("AwardItemSys_GetAwardItemCDTime", AwardItemSys_GetAwardItemCDTime),
		new LuaMethod("AwardItemSys_SendOpenPackage", AwardItemSys_SendOpenPackage),
		new LuaMethod("CFuWenSys_CheckRedPointTotal", CFuWenSys_CheckRedPointTotal),
		new LuaMethod("CFuWenSys_GetTotalScore", CFuWenSys_GetTotalScore),
		new LuaMethod("GameRoot_GetInstance", GameRoot_GetInstance),
		new LuaMethod("GameRoot_GetCurStateType", GameRoot_GetCurStateType),
		new LuaMethod("TextData_GetText", TextData_GetText),
		new LuaMethod("ConstantsData_GetValue", ConstantsData_GetValue),
		new LuaMethod("Util_Log", Util_Log),
		new LuaMethod("Util_LogError", Util_LogError),
		new LuaMethod("Util_LogWarning", Util_LogWarning),
		new LuaMethod("Version_CheckIsPrePublish", Version_CheckIsPrePublish),
		new LuaMethod("Version_GetQuestionnaireBegineTime", Version_GetQuestionnaireBegineTime),
		new LuaMethod("Version_SetQuestionnaireBegineTime", Version_SetQuestionnaireBegineTime),
		new LuaMethod("Version_GetQuestionnaireClicked", Version_GetQuestionnaireClicked),
		new LuaMethod("Version_SetQuestionnaireClicked", Version_SetQuestionnaireClicked),
		new LuaMethod("Version_IsPrePublish", Version_IsPrePublish),
		new LuaMethod("Version_IsSoutheastAsia", Version_IsSoutheastAsia),
		new LuaMethod("Version_IsIdn", Version_IsIdn),
		new LuaMethod("Version_IsTL", Version_IsTL),
		new LuaMethod("Version_IsVN", Version_IsVN),
		new LuaMethod("Version_GetCurrentSdkPlatform", Version_GetCurrentSdkPlatform),
		new LuaMethod("Version_GetAppName", Version_GetAppName),
		new LuaMethod("WindowBaseLua_LoadLua", WindowBaseLua_LoadLua),
		new LuaMethod("CombatValue_GetCurrentTotalAttackCombat", CombatValue_GetCurrentTotalAttackCombat),
		new LuaMethod("CombatValue_GetCurrentTotalRTPvpCombat", CombatValue_GetCurrentTotalRTPvpCombat),
		new LuaMethod("CLevelLeftSys_GetTotalTime", CLevelLeftSys_GetTotalTime),
		new LuaMethod("CDragRotate_RandomAnim", CDragRotate_RandomAnim),
		new LuaMethod("CDragRotate_PlayPetSoundByIndex", CDragRotate_PlayPetSoundByIndex),
		new LuaMethod("DiamondChargeWindow_OpenDiamondChargeWindow", DiamondChargeWindow_OpenDiamondChargeWindow),
		new LuaMethod("EquipDescribWindow_OpenDiamondChargeWindow", EquipDescribWindow_OpenDiamondChargeWindow),
		new LuaMethod("HandleErrorWindow_GetClassType", HandleErrorWindow_GetClassType),
		new LuaMethod("HandleTaskResultWindow_GetClassType", HandleTaskResultWindow_GetClassType),
		new LuaMethod("PackInfoWindow_InitWithId", PackInfoWindow_InitWithId),
		new LuaMethod("NGUITools_SetLayer", NGUITools_SetLayer),
		new LuaMethod("TortaDorTools_ReadLua", TortaDorTools_ReadLua),
		new LuaMethod("TortaDorTools_GetSecToStr", TortaDorTools_GetSecToStr),
		new LuaMethod("TortaDorTools_LuaDecryptDES", TortaDorTools_LuaDecryptDES),
		new LuaMethod("TortaDorTools_LuaEncryptDES", TortaDorTools_LuaEncryptDES),
		new LuaMethod("TortaDorTools_GetCharacterCount", TortaDorTools_GetCharacterCount),
		new LuaMethod("TortaDorTools_SetCameraDepth", TortaDorTools_SetCameraDepth),
		new LuaMethod("TortaDorTools_GetLeftTimeStr", TortaDorTools_GetLeftTimeStr),
		new LuaMethod("TortaDorTools_GetLeftTimeStrShortFormat", TortaDorTools_GetLeftTimeStrShortFormat),
		new LuaMethod("TortaDorTools_GetTimeStrMinSect", TortaDorTools_GetTimeStrMinSect),
		new LuaMethod("TortaDorTools_GetTimeStrDayHourMinSec", TortaDorTools_GetTimeStrDayHourMinSec),
		new LuaMethod("TortaDorTools_GetUpdateUrl", TortaDorTools_GetUpdateUrl),
		new LuaMethod("TortaDorTools_GetSteamPath", TortaDorTools_GetSteamPath),
		new LuaMethod("TortaDorTools_GenMD5byPath", TortaDorTools_GenMD5byPath),
		new LuaMethod("CABLoadSys_GetInstance", CABLoadSys_GetInstance),
		new LuaMethod("PortingForLua_GetClassType", PortingForLua_GetClassType),
		new LuaMethod("PortingForLua_GetOrAddCamera", PortingForLua_GetOrAddCamera),
		new LuaMethod("PortingForLua_GetOrAddUICamera", PortingForLua_GetOrAddUICamera),
		new LuaMethod("PortingForLua_BinaryMoveLeft", PortingForLua_BinaryMoveLeft),
		new LuaMethod("PortingForLua_BinaryMoveRight", PortingForLua_BinaryMoveRight),
		new LuaMethod("PortingForLua_PlayAnimInAnimator", PortingForLua_PlayAnimInAnimator),
		new LuaMethod("PortingForLua_PlayAnimEndPlayIdle", PortingForLua_PlayAnimEndPlayIdle),
		new LuaMethod("PortingForLua_PlayTweensInChildren", PortingForLua_PlayTweensInChildren),
		new LuaMethod("PortingForLua_PlayAnimationByName", PortingForLua_PlayAnimationByName),
		new LuaMethod("SetCardSelectWindowLuaCB", SetCardSelectWindowLuaCB),
        new LuaMethod("CClothesSys_getCurClothesId", CClothesSys_getCurClothesId),
		new LuaMethod("CClothesSys_getWingLevel", CClothesSys_getWingLevel),
        new LuaMethod("CClothesSys_getWingAdv", CClothesSys_getWingAdv),
        new LuaMethod("CClothesSys_getWingName", CClothesSys_getWingName),
        new LuaMethod("CClothesSys_getCurClothesModelName", CClothesSys_getCurClothesModelName),
        new LuaMethod("CClothesSys_getClothesModelName", CClothesSys_getClothesModelName),
        new LuaMethod("CClothesSys_getClothesItem", CClothesSys_getClothesItem),
        new LuaMethod("CClothesSys_getWingOrder", CClothesSys_getWingOrder),
		new LuaMethod("ConstellationSys_GetConstellationTotalLevel", ConstellationSys_GetConstellationTotalLevel),
		new LuaMethod("ConstellationSys_GetConstellationName", ConstellationSys_GetConstellationName),
		new LuaMethod("LuaSystemRoot_SendSVipAndQQInfo", LuaSystemRoot_SendSVipAndQQInfo),
		new LuaMethod("LuaSystemRoot_SendSVipVerify", LuaSystemRoot_SendSVipVerify),
		new LuaMethod("LuaSystemRoot_GetSuperVipAwardItem", LuaSystemRoot_GetSuperVipAwardItem),
		new LuaMethod("LuaSystemRoot_ShowSuperVipAwardItemResult", LuaSystemRoot_ShowSuperVipAwardItemResult),
		new LuaMethod("Buff_GetBuffEffectmiscValue1", Buff_GetBuffEffectmiscValue1),
		new LuaMethod("OpenURL", OpenURL),
		new LuaMethod("GetScreenAspect", GetScreenAspect),
		new LuaMethod("SetLabelWidth", SetLabelWidth),
		new LuaMethod("RankSys_OpenRankWindow", RankSys_OpenRankWindow),
		new LuaMethod("RankSys_ShowWatchPeopleWindow", RankSys_ShowWatchPeopleWindow),
		new LuaMethod("CBattlePVPSys_ExitGame", CBattlePVPSys_ExitGame),
		new LuaMethod("CBattlePVPSys_GetBattlePriceItem", CBattlePVPSys_GetBattlePriceItem),
		new LuaMethod("ClientNotice_PVP3v3InviteReply", ClientNotice_PVP3v3InviteReply),
		new LuaMethod("StoreSys_OpenStore", StoreSys_OpenStore),
		new LuaMethod("OpenPriceBagWindow", OpenPriceBagWindow),
		new LuaMethod("SanJieShiLian", SanJieShiLian),
		new LuaMethod("MiJing", MiJing),
		new LuaMethod("MingJieBianYuan", MingJieBianYuan),
		new LuaMethod("DiaoYu", DiaoYu),
		new LuaMethod("JingJiChang", JingJiChang),
		new LuaMethod("PVPSys_OpenPvpWin", PVPSys_OpenPvpWin),
		new LuaMethod("PVPSys_OpenPvpInfoWin", PVPSys_OpenPvpInfoWin),
		new LuaMethod("CPlayerTitleSys_ShowOrHideChengHaoTitle", CPlayerTitleSys_ShowOrHideChengHaoTitle),
		new LuaMethod("CPlayerTitleSys_SetChengHaoTitleByDetailInfo", CPlayerTitleSys_SetChengHaoTitleByDetailInfo),
		new LuaMethod("CPlayerTitleSys_SetTitleByItemID", CPlayerTitleSys_SetTitleByItemID),
		new LuaMethod("HandleOtherInfoWindow_GetSuitByPlayerDetail", HandleOtherInfoWindow_GetSuitByPlayerDetail),
		new LuaMethod("CountrySys_ShowMainUIWindow", CountrySys_ShowMainUIWindow),
		new LuaMethod("CountrySys_GetPeerage", CountrySys_GetPeerage),
		new LuaMethod("MallSys_GetMallData", MallSys_GetMallData),
		new LuaMethod("CountryBattleSys_MoneyAliveNum", CountryBattleSys_MoneyAliveNum),
		new LuaMethod("CountryBattleSys_DiamondAliveNum", CountryBattleSys_DiamondAliveNum),
		new LuaMethod("CountryBattleSys_AutoFreeAliveTimeSecond", CountryBattleSys_AutoFreeAliveTimeSecond),
		new LuaMethod("CountryBattleSys_SetAutoFreeAliveTimeSecond", CountryBattleSys_SetAutoFreeAliveTimeSecond),
		new LuaMethod("CountryBattleSys_FreeDiamondTime", CountryBattleSys_FreeDiamondTime),
		new LuaMethod("CountryBattleSys_IsStrongAliveTime", CountryBattleSys_IsStrongAliveTime),
		new LuaMethod("CountryBattleSys_StealthTime", CountryBattleSys_StealthTime),
		new LuaMethod("CountryStealth_GameObjectEnable", CountryStealth_GameObjectEnable),
		new LuaMethod("CountrySys_IsShowKingThroneIcon", CountrySys_IsShowKingThroneIcon),
		new LuaMethod("CountrySys_GetKingThroneLeftTimeStr", CountrySys_GetKingThroneLeftTimeStr),
		new LuaMethod("CountrySys_KingThroneIconClick", CountrySys_KingThroneIconClick),
		new LuaMethod("LotterySys_CheckHasFree", LotterySys_CheckHasFree),
		new LuaMethod("SceneManager_CheckFishRedPoint", SceneManager_CheckFishRedPoint),
		new LuaMethod("CountryWarSys_CheckShowGuardHPTitle", CountryWarSys_CheckShowGuardHPTitle),
		new LuaMethod("CountryWarSys_SetGuardHPTitle", CountryWarSys_SetGuardHPTitle),
		new LuaMethod("CountryWarSys_GetCountryInfoForLua", CountryWarSys_GetCountryInfoForLua),
		new LuaMethod("CountryWarSys_GetCountryWarAward", CountryWarSys_GetCountryWarAward),
        new LuaMethod("CountryWarSys_GetCountryWarOnline", CountryWarSys_GetCountryWarOnline),
        new LuaMethod("CountryWarSys_GetCountryWarTime", CountryWarSys_GetCountryWarTime),
		new LuaMethod("NewPlayerGuideSys_IsExecutingGuide", NewPlayerGuideSys_IsExecutingGuide),
		new LuaMethod("CIAPSys_SendBuyDiamond", CIAPSys_SendBuyDiamond),
		new LuaMethod("Decompress", Decompress),
		new LuaMethod("Mono_GetComponent", Mono_GetComponent),
		new LuaMethod("Tween_SetTweenType", Tween_SetTweenType),
		new LuaMethod("ReturnLastScene", ReturnLastScene),
		new LuaMethod("SetFxPinjieColor", SetFxPinjieColor),
		new LuaMethod("ShowRewardTips", ShowRewardTips),
		new LuaMethod("MountSys_CheckRedPoint", MountSys_CheckRedPoint),
		new LuaMethod("MountSys_GetMountPower", MountSys_GetMountPower),
		new LuaMethod("PetSys_CheckCanSetFightPet", PetSys_CheckCanSetFightPet),
		new LuaMethod("PetSys_CheckPetIsInCoolDown", PetSys_CheckPetIsInCoolDown),
		new LuaMethod("PetSys_GetPetSkillItem", PetSys_GetPetSkillItem),
		new LuaMethod("TeamSys_GetTeamMapResult", TeamSys_GetTeamMapResult),
		new LuaMethod("TeamSys_ExitTeamMap", TeamSys_ExitTeamMap),
		new LuaMethod("RankSys_GetWingRankData", RankSys_GetWingRankData),
		new LuaMethod("ResourceSys_GetEntry", ResourceSys_GetEntry),
		new LuaMethod("ResourceSys_GetTable", ResourceSys_GetTable),
		new LuaMethod("ResourceSys_ForeachTable_Lua", ResourceSys_ForeachTable_Lua),
	};

	/// <summary>
	/// Accessor table for RegisterLib. Each LuaField gives a Lua field name, a getter and a setter,
	/// with null marking the missing side. Of the 24 entries only Instance has both: 18 are
	/// read-only, and 5 (PackSys_IsNeedDelayRefresh and the four Handle strings) are write-only.
	/// Unlike regs it is private, so only Register uses it.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Instance", get_Instance, set_Instance),
		new LuaField("CAccMgr_Level", get_CAccMgr_Level, null),
		new LuaField("CAccMgr_Sex", get_CAccMgr_Sex, null),
        new LuaField("CAccMgr_Name", get_CAccMgr_Name, null),
        new LuaField("CAccMgr_RID", get_CAccMgr_RID, null),
        new LuaField("CAccMgr_IsFall", get_CAccMgr_IsFall, null),
        new LuaField("CAccMgr_ISSVIP", get_CAccMgr_ISSVIP, null),
        new LuaField("CAccMgr_Model", get_CAccMgr_Model, null),
        new LuaField("CAccMgr_Profession", get_CAccMgr_Profession, null),
        new LuaField("CAccMgr_QuestionnaireState", get_CAccMgr_QuestionnaireState, null),
        new LuaField("CAccMgr_SumPay", get_CAccMgr_SumPay, null),
        new LuaField("CAccMgr_OpenDate", get_CAccMgr_OpenDate, null),
        new LuaField("CACCMgr_TelAndQQState", get_CACCMgr_TelAndQQState, null),
		new LuaField("CTeamFuBenSys_Times", get_CTeamFuBenSys_Times, null),
		new LuaField("PackSys_IsNeedDelayRefresh", null, set_PackSys_IsNeedDelayRefresh),
        new LuaField("GameRoot_GameTime", get_GameRoot_GameTime, null),
        new LuaField("Constants_RELEASE", get_Constants_RELEASE, null),
        new LuaField("CLevelLeftSys_BuyTime", get_CLevelLeftSys_BuyTime, null),
		new LuaField("HandleErrorWindow_ContentSt", null, set_HandleErrorWindow_ContentSt),
        new LuaField("HandleErrTipsWindow_ContentStr", null, set_HandleErrTipsWindow_ContentStr),
        new LuaField("HandleHelpInfoWindow_Title", null, set_HandleHelpInfoWindow_Title),
        new LuaField("HandleHelpInfoWindow_Content", null, set_HandleHelpInfoWindow_Content),
        new LuaField("UnityScreen_width", get_UnityScreen_width, null),
        new LuaField("UnityScreen_height", get_UnityScreen_height, null),
	};

	/// <summary>
	/// Registered as "Init". CheckArgsCount(L, 1) counts the receiver, so the Lua call is
	/// obj:Init() with nothing more. Every instance method callback below follows this layout: the
	/// count is one more than the WrapSys method's parameter count, the object comes from index 1,
	/// and argument k from index k+1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.Init();
		return 0;
	}

	/// <summary>
	/// Takes one number. obj:CAccMgr_GetActivityDateString(n) fills two stack slots, the object and
	/// n. The returned string is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CAccMgr_GetActivityDateString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Lua numbers arrive as doubles, and the int cast truncates toward zero, so 20.9 becomes
		// 20 and -1.5 becomes -1. Every int argument in this class is read the same way.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.CAccMgr_GetActivityDateString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one boolean and returns 0 results, so in Lua the call evaluates to no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CAccMgr_SetSign(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.CAccMgr_SetSign(arg0);
		return 0;
	}

	/// <summary>
	/// No arguments besides the object. The float result is widened to a Lua number, so a float
	/// 0.1f arrives as 0.100000001490116..., not exactly 0.1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CAccMgr_GetExpSliderValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		float o = obj.CAccMgr_GetExpSliderValue();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Zero-argument call with zero results. Lua gets nothing back from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CAccMgr_UpdatePlayerTelAndQQState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.CAccMgr_UpdatePlayerTelAndQQState();
		return 0;
	}

	/// <summary>
	/// Pushes the int from WrapSys unchanged as one Lua number. No order relative to
	/// CAccMgr_UpdatePlayerTelAndQQState is enforced here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CAccMgr_GetPlayerTelAndQQState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CAccMgr_GetPlayerTelAndQQState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Returns one boolean. Its Lua name begins "CAccMgr", while the setter below is registered as
    /// "CaccMgr", and Lua names are case-sensitive.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CAccMgr_FriendCallBackNotify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CAccMgr_FriendCallBackNotify();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one boolean at index 2 and returns nothing. Scripts must call it with the lowercase
	/// "Cacc" spelling under which it is registered.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CaccMgr_SetFriendCallBackNotify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.CaccMgr_SetFriendCallBackNotify(arg0);
		return 0;
	}

	/// <summary>
	/// Looks up a value by an int id and pushes the zenrelin.CardState through PushObject. This
	/// class uses PushObject for most returned game types, and Push for numbers, strings and
	/// booleans.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CCardSys_GetCardStateById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		zenrelin.CardState o = obj.CCardSys_GetCardStateById(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CCardSys_CheckHasQuest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CCardSys_CheckHasQuest();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments and no results. CheckArgsCount(L, 1) still needs the receiver, so a dot call
	/// with nothing passed does not meet the count of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CCardSys_OpenCardSysWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.CCardSys_OpenCardSysWindow();
		return 0;
	}

	/// <summary>
	/// Int in, string out. The string is pushed as-is for the script to interpret.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CCardSys_GetSelectCardsInfoForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.CCardSys_GetSelectCardsInfoForLua(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CCardSys_CheckCanSelectCard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CCardSys_CheckCanSelectCard();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int count as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CCardSys_GetEnableCardListCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CCardSys_GetEnableCardListCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns the same kind of string as CCardSys_GetSelectCardsInfoForLua, but the input at index
	/// 2 is a tortador.DetailInfo, fetched as a C# object with GetNetObject rather than read as a
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CCardSys_GetSelectCardsInfoByDetailInfoForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		tortador.DetailInfo arg0 = LuaScriptMgr.GetNetObject<tortador.DetailInfo>(L, 2);
		string o = obj.CCardSys_GetSelectCardsInfoByDetailInfoForLua(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// String in, boolean out. GetLuaString reads slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CChatSys_NameHaveBannedWord(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.CChatSys_NameHaveBannedWord(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The widest fixed chat signature. CheckArgsCount(L, 8) is the object plus seven arguments,
	/// read from slots 2 to 8 in declaration order: a double, a BaseLuaCallBack, then five strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CChatSys_AddWorldOtherSysMsgItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 8);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The double cast keeps the full Lua number, unlike the int casts elsewhere, so a whole
		// value such as 123456789012 arrives intact.
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is read as a C# BaseLuaCallBack object through GetNetObject.
		BaseLuaCallBack arg1 = LuaScriptMgr.GetNetObject<BaseLuaCallBack>(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		string arg5 = LuaScriptMgr.GetLuaString(L, 7);
		string arg6 = LuaScriptMgr.GetLuaString(L, 8);
		obj.CChatSys_AddWorldOtherSysMsgItem(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	/// <summary>
	/// Variadic form with no CheckArgsCount. Four ints sit at slots 2 to 5, and every slot from 6
	/// up to the top becomes one entry of the string array. With 7 values on the stack, count - 5 =
	/// 2 strings come from slots 6 and 7; with exactly 5, the array gets 0 entries.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CChatSys_AddSystemGMMsgItem(IntPtr L)
	{
		// The total stack size sets the length of the params array read below.
		int count = LuaDLL.lua_gettop(L);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		// Starting at index 6 and taking count - 5 entries ends exactly at the top slot, which is
		// count.
		string[] arg4 = LuaScriptMgr.GetParamsString(L, 6, count - 5);
		obj.CChatSys_AddSystemGMMsgItem(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	/// <summary>
	/// A string at slot 2 and a boolean at slot 3, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CChatSys_AddRTPVPRoomNewPlayInOrOut(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.CChatSys_AddRTPVPRoomNewPlayInOrOut(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Registered under the same spelling as the C# name, CEmailSys_ChecRedPoinit. It takes no
	/// arguments and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CEmailSys_ChecRedPoinit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CEmailSys_ChecRedPoinit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int level id in, a boolean out. A fractional id is truncated before the check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CFuBenSys_checkLevelCanFightByLevelId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CFuBenSys_checkLevelCanFightByLevelId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CGuildWarSys_SendGmStartGuildTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.CGuildWarSys_SendGmStartGuildTime();
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CGuildWarSys_GetGuildWarBeforeThirtyMins(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CGuildWarSys_GetGuildWarBeforeThirtyMins();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CGuildWarSys_CheckGuildLevelIsMeet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CGuildWarSys_CheckGuildLevelIsMeet();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CGuildWarSys_CheckGuildWarStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CGuildWarSys_CheckGuildWarStart();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The overload is chosen by stack size. A count of 1 (only the object) calls the parameterless
	/// GuildSys_ShowGuildUI, and 2 calls the bool overload with slot 2. Any other count, such as 3,
	/// reaches the luaL_error at the end. The type at slot 2 is not checked before GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GuildSys_ShowGuildUI(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
            WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
            obj.GuildSys_ShowGuildUI();
            return 0;
        }
        else if (count == 2)
        {
            WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
            bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
            obj.GuildSys_ShowGuildUI(arg0);
            return 0;
        }

        // Both branches return, so only counts other than 1 and 2 get here.
        return LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.GuildSys_ShowGuildUI");
	}

	/// <summary>
	/// No arguments, and pushes the guild name string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GuildSys_GetGuildName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.GuildSys_GetGuildName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The result is typed object, so it goes out through PushVarObject. That is the helper used
	/// here whenever the WrapSys method's return type is object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CNetSys_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.CNetSys_GetInstance();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CNetSys_GetServerName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.CNetSys_GetServerName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One string at slot 2, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DataEyeSys_DataEyeActivityComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.DataEyeSys_DataEyeActivityComplete(arg0);
		return 0;
	}

	/// <summary>
	/// One string at slot 2, with no result. It has the same layout as
	/// DataEyeSys_DataEyeActivityComplete.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DataEyeSys_PetSys(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.DataEyeSys_PetSys(arg0);
		return 0;
	}

	/// <summary>
	/// One int at slot 2, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DataEyeSys_onEventClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.DataEyeSys_onEventClick(arg0);
		return 0;
	}

	/// <summary>
	/// One int at slot 2, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DataEyeSys_OnEventObtainPet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.DataEyeSys_OnEventObtainPet(arg0);
		return 0;
	}

	/// <summary>
	/// One int at slot 2, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DataEyeSys_OnWeekCheckInClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.DataEyeSys_OnWeekCheckInClick(arg0);
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_CheckRoleRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.EquipSys_CheckRoleRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and an EquipData out through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_GetMainWeapon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipData o = obj.EquipSys_GetMainWeapon(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same layout as EquipSys_GetMainWeapon: an int in, and an EquipData out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_GetSecondaryWeapon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipData o = obj.EquipSys_GetSecondaryWeapon(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_CheckCanWearSecondaryWeapon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.EquipSys_CheckCanWearSecondaryWeapon();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 must hold an EquipData object, for example one returned earlier by
	/// EquipSys_GetMainWeapon, since it is read with GetNetObject rather than converted from a
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_CheckEquipAvailable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EquipData arg0 = LuaScriptMgr.GetNetObject<EquipData>(L, 2);
		bool o = obj.EquipSys_CheckEquipAvailable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an EquipData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_DefaultWeapon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EquipData o = obj.EquipSys_DefaultWeapon();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a ResEquipSuitBuff through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_GetSelfEquipSuitBuffItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		ResEquipSuitBuff o = obj.EquipSys_GetSelfEquipSuitBuffItem();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Five ints at slots 2 to 6, hence CheckArgsCount(L, 6). Each is truncated by the int cast
	/// before the call, and the EquipData result goes out through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_EquipData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		EquipData o = obj.EquipSys_EquipData(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Argument order is fixed: the int comes first at slot 2, then the tortador.DetailInfo object
	/// at slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_GetEquipFromDetailInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		tortador.DetailInfo arg1 = LuaScriptMgr.GetNetObject<tortador.DetailInfo>(L, 3);
		EquipData o = obj.EquipSys_GetEquipFromDetailInfo(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_CheckEquipMakeRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.EquipSys_CheckEquipMakeRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int total.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipSys_GetAllEquipStars(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.EquipSys_GetAllEquipStars();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read as an EEventType through GetNetObject, while slots 3 and 4 are read with
	/// GetVarObject as untyped objects. Three arguments plus the object give the count of 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EventSys_AddEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EEventType arg0 = LuaScriptMgr.GetNetObject<EEventType>(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		object arg2 = LuaScriptMgr.GetVarObject(L, 4);
		obj.EventSys_AddEvent(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Same four-slot layout as EventSys_AddEvent; only the WrapSys method called differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EventSys_AddEventNow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EEventType arg0 = LuaScriptMgr.GetNetObject<EEventType>(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		object arg2 = LuaScriptMgr.GetVarObject(L, 4);
		obj.EventSys_AddEventNow(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Returns an object, pushed with PushVarObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EventSys_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.EventSys_GetInstance();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// Six slots: a TortaDorWindowEnum, a RessType, a boolean, an int and a string. It takes no
	/// callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_SetWindowStatusForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
		RessType arg1 = LuaScriptMgr.GetNetObject<RessType>(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		obj.TortaDorWindowMgr_SetWindowStatusForLua(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	/// <summary>
	/// Two overloads told apart only by count. Five slots select the four-parameter form, which has
	/// no RessType; seven select the six-parameter form, whose last argument is a System.Action
	/// from slot 7. A six-slot call, which matches the layout of
	/// TortaDorWindowMgr_SetWindowStatusForLua, is rejected with the luaL_error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_SetWindowStatus(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 5)
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			obj.TortaDorWindowMgr_SetWindowStatus(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 7)
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
			RessType arg1 = LuaScriptMgr.GetNetObject<RessType>(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			string arg4 = LuaScriptMgr.GetLuaString(L, 6);
			// The callback is fetched as a C# System.Action object through GetNetObject and handed
			// on unchanged.
			System.Action arg6 = LuaScriptMgr.GetNetObject<System.Action>(L, 7);
			obj.TortaDorWindowMgr_SetWindowStatus(arg0, arg1, arg2, arg3, arg4, arg6);
			return 0;
		}

		// Reached for any count other than 5 or 7.
		return LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.TortaDorWindowMgr_SetWindowStatus");
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_GetScreenWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.TortaDorWindowMgr_GetScreenWidth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int at slot 2 and a UnityEngine.Transform at slot 3, with an int result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_getUnusedLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Transform arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 3);
		int o = obj.TortaDorWindowMgr_getUnusedLayer(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A window enum object and a string, with a boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_CheckWindowOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		bool o = obj.TortaDorWindowMgr_CheckWindowOpen(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Four arguments: a TortaDorWindowEnum, a RessType and a RessStorgeType (all read as objects),
	/// then a string. It pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_InitWindowDic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
		RessType arg1 = LuaScriptMgr.GetNetObject<RessType>(L, 3);
		RessStorgeType arg2 = LuaScriptMgr.GetNetObject<RessStorgeType>(L, 4);
        string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		bool o = obj.TortaDorWindowMgr_InitWindowDic(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One string in, and a boolean out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_CheckCurrWindowRoot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.TortaDorWindowMgr_CheckCurrWindowRoot(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FriendSys_CheckRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.FriendSys_CheckRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a string built by WrapSys.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FriendSys_GetFriendListLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.FriendSys_GetFriendListLua();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The id is read as a double, so whole numbers up to 2^53 (9007199254740992) arrive exactly.
	/// No result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FriendSys_SendAddFriendReq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 2);
		obj.FriendSys_SendAddFriendReq(arg0);
		return 0;
	}

	/// <summary>
	/// Registered with the lowercase "get" spelling. It pushes an SCGuildInfoRsp through
	/// PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GuildSys_getGuildInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		SCGuildInfoRsp o = obj.GuildSys_getGuildInfo();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GuildSys_GetMyGuildMemberListLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.GuildSys_GetMyGuildMemberListLua();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int id in, and an int out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFunctionAdvanceSys_GetConditionLevelByID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.OpenFunctionAdvanceSys_GetConditionLevelByID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The argument is an EnumFunctionID object read with GetNetObject, so scripts must pass that
	/// type rather than a plain number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFunctionAdvanceSys_GetConditionLevelByFunction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EnumFunctionID arg0 = LuaScriptMgr.GetNetObject<EnumFunctionID>(L, 2);
		int o = obj.OpenFunctionAdvanceSys_GetConditionLevelByFunction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Registered under the spelling GetNextOpenFunciton. It pushes a ResOpenNewFunctionAdvance
	/// through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFunctionAdvanceSys_GetNextOpenFunciton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		ResOpenNewFunctionAdvance o = obj.OpenFunctionAdvanceSys_GetNextOpenFunciton();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Reads its argument as a Lua number cast to int, whereas
	/// OpenFunctionAdvanceSys_GetConditionLevelByFunction takes an EnumFunctionID object. The two
	/// are therefore called with differently typed values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFunctionAdvanceSys_IsFunctionOpenByFunctionEnum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.OpenFunctionAdvanceSys_IsFunctionOpenByFunctionEnum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFunctionAdvanceSys_IsAssetReady(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.OpenFunctionAdvanceSys_IsAssetReady();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and an Item pushed through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        Item o = obj.PackSys_GetItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetDiamond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.PackSys_GetDiamond();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetMoney(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.PackSys_GetMoney();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One int with no result. A value of 10.9 reaches WrapSys as 10 because of the truncating
	/// cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_SubDiamond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.PackSys_SubDiamond(arg0);
		return 0;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_showDelayBagChangeData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.PackSys_showDelayBagChangeData();
		return 0;
	}

	/// <summary>
	/// An int in, and a zenrelin.CardState out. This is the same pair of types as
	/// CCardSys_GetCardStateById.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetCardState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		zenrelin.CardState o = obj.PackSys_GetCardState(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a ResAvatar pushed through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetAvatar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ResAvatar o = obj.PackSys_GetAvatar(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// An int id in, and an int count out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetSPItemCountByID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.PackSys_GetSPItemCountByID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int id in, and an int out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetItemTypeByID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.PackSys_GetItemTypeByID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a zenrelin.AwardItem through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetItemPackage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		zenrelin.AwardItem o = obj.PackSys_GetItemPackage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The whole List&lt;zenrelin.ResItem&gt; is pushed as one value through PushObject. No Lua
	/// table is built from it here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetItemByType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		List<zenrelin.ResItem> o = obj.PackSys_GetItemByType(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PSkillSys_shouldShowMainCitySkillRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.PSkillSys_shouldShowMainCitySkillRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PhalanxSys_CheckRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.PhalanxSys_CheckRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PhalanxSys_GetCurAllPosLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.PhalanxSys_GetCurAllPosLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a float widened to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PhalanxSys_GetCurCombatValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		float o = obj.PhalanxSys_GetCurCombatValue();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Three arguments, a RessType, a string and a WindowRoot at slots 2 to 4, so CheckArgsCount
	/// uses 4. The OBContainer result goes out through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceMgr_InitAssetWith2Param(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		RessType arg0 = LuaScriptMgr.GetNetObject<RessType>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		WindowRoot arg2 = LuaScriptMgr.GetNetObject<WindowRoot>(L, 4);
		OBContainer o = obj.ResourceMgr_InitAssetWith2Param(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Five arguments at slots 2 to 6. The UnityEngine.Object result is pushed with Push, the
	/// helper used here for Unity object types.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceMgr_GetInstantiateAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		RessType arg0 = LuaScriptMgr.GetNetObject<RessType>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		RessStorgeType arg2 = LuaScriptMgr.GetNetObject<RessStorgeType>(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		WindowRoot arg4 = LuaScriptMgr.GetNetObject<WindowRoot>(L, 6);
		UnityEngine.Object o = obj.ResourceMgr_GetInstantiateAsset(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetIfActivityNeedRequest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.TaskSys_GetIfActivityNeedRequest();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One boolean at slot 2, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_SetActivityNeedRequest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.TaskSys_SetActivityNeedRequest(arg0);
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetIfActivityNeedRefreshWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.TaskSys_GetIfActivityNeedRefreshWindow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One string, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowResultWindowForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.TaskSys_ShowResultWindowForLua(arg0);
		return 0;
	}

	/// <summary>
	/// An int at slot 2 and a double at slot 3. The double is passed without truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowResultWindowForLua2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		double arg1 = (double)LuaScriptMgr.GetNumber(L, 3);
		obj.TaskSys_ShowResultWindowForLua2(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Four ints at slots 2 to 5 and a double at slot 6, so the count is 6.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowPackageWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		double arg4 = (double)LuaScriptMgr.GetNumber(L, 6);
		obj.TaskSys_ShowPackageWindow(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	/// <summary>
	/// Same first five arguments as TaskSys_ShowPackageWindow, plus a System.Action at slot 7,
	/// which raises the count to 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowPackageWindow2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		double arg4 = (double)LuaScriptMgr.GetNumber(L, 6);
		System.Action arg5 = LuaScriptMgr.GetNetObject<System.Action>(L, 7);
		obj.TaskSys_ShowPackageWindow2(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_CheckHasNewTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.TaskSys_CheckHasNewTask();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a TaskStatus through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetMainLine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        TaskStatus o = obj.TaskSys_GetMainLine();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same layout as TaskSys_GetMainLine, pushing a TaskStatus.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetDailyLine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        TaskStatus o = obj.TaskSys_GetDailyLine();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and an int out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetTaskState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.TaskSys_GetTaskState(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Count-based overloads. Two slots call the bool form, and five slots call the form taking
	/// four ints. Counts of 3 or 4, or any other count, fall through to the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowSignInResultWindow(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.TaskSys_ShowSignInResultWindow(arg0);
			return 0;
		}
		else if (count == 5)
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			obj.TaskSys_ShowSignInResultWindow(arg0, arg1, arg2, arg3);
			return 0;
		}

		// Reached for any count other than 2 or 5.
		return LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.TaskSys_ShowSignInResultWindow");
	}

	/// <summary>
	/// Slot 2 is a zenrelin.Task object fetched with GetNetObject. No result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GoToSys(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		zenrelin.Task arg0 = LuaScriptMgr.GetNetObject<zenrelin.Task>(L, 2);
		obj.TaskSys_GoToSys(arg0);
		return 0;
	}

	/// <summary>
	/// Same single-Task layout as TaskSys_GoToSys.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GoToNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		zenrelin.Task arg0 = LuaScriptMgr.GetNetObject<zenrelin.Task>(L, 2);
		obj.TaskSys_GoToNPC(arg0);
		return 0;
	}

	/// <summary>
	/// Same single-Task layout as TaskSys_GoToSys.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_TalkToNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		zenrelin.Task arg0 = LuaScriptMgr.GetNetObject<zenrelin.Task>(L, 2);
		obj.TaskSys_TalkToNPC(arg0);
		return 0;
	}

	/// <summary>
	/// Two ints at slots 2 and 3, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowResultWindowByRewardItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.TaskSys_ShowResultWindowByRewardItem(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// The result is typed TaskSys, so it is pushed with Push, unlike the object-typed GetInstance
	/// callbacks that use PushVarObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		TaskSys o = obj.TaskSys_GetInstance();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a boolean out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_CheckHasTargetPriceBag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.VipSys_CheckHasTargetPriceBag(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_GetVipLv(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.VipSys_GetVipLv();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One UnityEngine.Transform at slot 2, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_HandlePriceBagBtnTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.VipSys_HandlePriceBagBtnTransform(arg0);
		return 0;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_HandleMainVipGiftBtnClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.VipSys_HandleMainVipGiftBtnClick();
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_CheckOpenSpecialOffStore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.VipSys_CheckOpenSpecialOffStore();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Registered as plain "FirstCharge" with no system prefix. It takes no arguments and pushes a
	/// boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FirstCharge(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.FirstCharge();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Object-typed result, pushed with PushVarObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldBossSys_GetSelfRank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.WorldBossSys_GetSelfRank();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldBossSys_LeftBeginDoubleTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.WorldBossSys_LeftBeginDoubleTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Registered under the spelling WorldBossSys_EnterWorldlBoss. It takes no arguments and
	/// returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldBossSys_EnterWorldlBoss(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.WorldBossSys_EnterWorldlBoss();
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetCurrentDateTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.TimerSys_GetCurrentDateTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetCurrentMonth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.TimerSys_GetCurrentMonth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and an int out, registered under the spelling GetMonthAddSecends.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetMonthAddSecends(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.TimerSys_GetMonthAddSecends(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes a long. If Push stores it as a Lua number, values up to 2^53 (9007199254740992) are
	/// held exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetCurrentDateTimeLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		long o = obj.TimerSys_GetCurrentDateTimeLong();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same long result as TimerSys_GetCurrentDateTimeLong, with the same 2^53 limit on exact
	/// values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetCurDateTimeLocalLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		long o = obj.TimerSys_GetCurDateTimeLocalLong();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Object-typed result, pushed with PushVarObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.TimerSys_GetInstance();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// A double result, pushed with no narrowing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetLocalTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		double o = obj.TimerSys_GetLocalTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_UtcNeedSeconds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.TimerSys_UtcNeedSeconds();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Registered with the "Time_" prefix, not "TimerSys_". It pushes a float widened to a double.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Time_DeltaTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		float o = obj.Time_DeltaTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and an int out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetDiffDay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.TimerSys_GetDiffDay(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Registered without a system prefix. An int in, and an int out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNextEndTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetNextEndTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetUTCZone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.TimerSys_GetUTCZone();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int id in, and an int out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AwardItemSys_GetAwardItemLeftTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.AwardItemSys_GetAwardItemLeftTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int id in, and an int out. It has the same layout as AwardItemSys_GetAwardItemLeftTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AwardItemSys_GetAwardItemCDTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.AwardItemSys_GetAwardItemCDTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int id in, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AwardItemSys_SendOpenPackage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AwardItemSys_SendOpenPackage(arg0);
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CFuWenSys_CheckRedPointTotal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CFuWenSys_CheckRedPointTotal();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CFuWenSys_GetTotalScore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CFuWenSys_GetTotalScore();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Object-typed result, pushed with PushVarObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GameRoot_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.GameRoot_GetInstance();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes a JalvoLiaStateType with PushEnum, the only enum-typed return in this class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GameRoot_GetCurStateType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		JalvoLiaStateType o = obj.GameRoot_GetCurStateType();
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}

	/// <summary>
	/// Three overloads. One argument always means an int key. Otherwise a string key or an int key
	/// followed by any number of string parameters is accepted, and the type checks decide between
	/// them. Anything else ends in luaL_error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TextData_GetText(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Expected types for the string-key form: a WrapSys at slot 1 and a string at slot 2.
		Type[] types = new Type[] { typeof(WrapSys), typeof(string) };
		// Expected types for the int-key form: a WrapSys at slot 1 and an int at slot 2.
		Type[] types2 = new Type[] { typeof(WrapSys), typeof(int) };

		// Exactly two slots always select the int key with no extra strings, even when slot 2
		// holds a string, because this test runs before any type check.
		if (count == 2)
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string o = obj.TextData_GetText(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, types, 1) && LuaScriptMgr.CheckParamsType(L, typeof(string), 3, count - 2))
		{
			// Reached with three or more slots when slot 2 is a string and every slot from 3 up is
			// a string. GetText(obj, "key", "a", "b") has a count of 4 and passes the strings at
			// slots 3 and 4 as the array.
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string[] arg1 = LuaScriptMgr.GetParamsString(L, 3, count - 2);
			string o = obj.TextData_GetText(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, types2, 1) && LuaScriptMgr.CheckParamsType(L, typeof(string), 3, count - 2))
		{
			// The int-key form with extra strings is tried only after the string-key check fails.
			// With a count of 3, the array has one entry, taken from slot 3.
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string[] arg1 = LuaScriptMgr.GetParamsString(L, 3, count - 2);
			string o = obj.TextData_GetText(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Fewer than two slots, or extra values that are not all strings, end here.
		return LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.TextData_GetText");
	}

	/// <summary>
	/// An int id in, and a float out, widened to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConstantsData_GetValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float o = obj.ConstantsData_GetValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One string, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Util_Log(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Util_Log(arg0);
		return 0;
	}

	/// <summary>
	/// Same single-string layout as Util_Log.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Util_LogError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Util_LogError(arg0);
		return 0;
	}

	/// <summary>
	/// Same single-string layout as Util_Log.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Util_LogWarning(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Util_LogWarning(arg0);
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a boolean. Version_IsPrePublish below is a separate registration
	/// with its own WrapSys method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_CheckIsPrePublish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.Version_CheckIsPrePublish();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_GetQuestionnaireBegineTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.Version_GetQuestionnaireBegineTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no value from Lua: the count of 1 is only the receiver, so whatever is stored comes
	/// from inside WrapSys.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_SetQuestionnaireBegineTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.Version_SetQuestionnaireBegineTime();
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_GetQuestionnaireClicked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.Version_GetQuestionnaireClicked();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One boolean at slot 2, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_SetQuestionnaireClicked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Version_SetQuestionnaireClicked(arg0);
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_IsPrePublish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.Version_IsPrePublish();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_IsSoutheastAsia(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.Version_IsSoutheastAsia();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// No arguments, and pushes a boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Version_IsIdn(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        bool o = obj.Version_IsIdn();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// No arguments, and pushes a boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Version_IsTL(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        bool o = obj.Version_IsTL();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// No arguments, and pushes a boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Version_IsVN(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        bool o = obj.Version_IsVN();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// No arguments, and pushes an int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Version_GetCurrentSdkPlatform(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        int o = obj.Version_GetCurrentSdkPlatform();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// No arguments, and pushes a string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Version_GetAppName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        string o = obj.Version_GetAppName();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// One string, with no result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WindowBaseLua_LoadLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.WindowBaseLua_LoadLua(arg0);
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CombatValue_GetCurrentTotalAttackCombat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CombatValue_GetCurrentTotalAttackCombat();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CombatValue_GetCurrentTotalRTPvpCombat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CombatValue_GetCurrentTotalRTPvpCombat();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CLevelLeftSys_GetTotalTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CLevelLeftSys_GetTotalTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A Transform, a boolean and an int at slots 2 to 4, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CDragRotate_RandomAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.CDragRotate_RandomAnim(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// A Transform and an int, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CDragRotate_PlayPetSoundByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CDragRotate_PlayPetSoundByIndex(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DiamondChargeWindow_OpenDiamondChargeWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.DiamondChargeWindow_OpenDiamondChargeWindow();
		return 0;
	}

	/// <summary>
	/// Takes an EquipType object at slot 2 and two ints. Its signature differs from
	/// DiamondChargeWindow_OpenDiamondChargeWindow even though the method names end the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipDescribWindow_OpenDiamondChargeWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EquipType arg0 = LuaScriptMgr.GetNetObject<EquipType>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.EquipDescribWindow_OpenDiamondChargeWindow(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Object-typed result, pushed with PushVarObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleErrorWindow_GetClassType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.HandleErrorWindow_GetClassType();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// Object-typed result, pushed with PushVarObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleTaskResultWindow_GetClassType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.HandleTaskResultWindow_GetClassType();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// One int, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackInfoWindow_InitWithId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.PackInfoWindow_InitWithId(arg0);
		return 0;
	}

	/// <summary>
	/// A UnityEngine.GameObject at slot 2 and an int at slot 3, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NGUITools_SetLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.NGUITools_SetLayer(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// One string in, and a string out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_ReadLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.TortaDorTools_ReadLua(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a string out. A value of 90.5 reaches WrapSys as 90.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetSecToStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.TortaDorTools_GetSecToStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A double in and a double out. Both pass through unchanged, with no int truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_LuaDecryptDES(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 2);
		double o = obj.TortaDorTools_LuaDecryptDES(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The same double-in, double-out layout as TortaDorTools_LuaDecryptDES.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_LuaEncryptDES(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 2);
		double o = obj.TortaDorTools_LuaEncryptDES(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One string in, and an int out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetCharacterCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.TortaDorTools_GetCharacterCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A Camera and a float. The float cast narrows the Lua double, so 0.1 reaches WrapSys as the
	/// nearest float value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_SetCameraDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Camera arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Camera>(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.TortaDorTools_SetCameraDepth(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// An int in, and a string out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetLeftTimeStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.TortaDorTools_GetLeftTimeStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a string out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetLeftTimeStrShortFormat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.TortaDorTools_GetLeftTimeStrShortFormat(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a string out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetTimeStrMinSect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.TortaDorTools_GetTimeStrMinSect(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a string out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetTimeStrDayHourMinSec(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.TortaDorTools_GetTimeStrDayHourMinSec(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetUpdateUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.TortaDorTools_GetUpdateUrl();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetSteamPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.TortaDorTools_GetSteamPath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A string path and a ReadWWW object, with 0 results. Nothing the WrapSys call produces is
	/// pushed back here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GenMD5byPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		ReadWWW arg1 = LuaScriptMgr.GetNetObject<ReadWWW>(L, 3);
		obj.TortaDorTools_GenMD5byPath(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// A typed CABLoadSys result, pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CABLoadSys_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		CABLoadSys o = obj.CABLoadSys_GetInstance();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Object-typed result, pushed with PushVarObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_GetClassType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.PortingForLua_GetClassType();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// A Transform in, and a UnityEngine.Camera out through Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_GetOrAddCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		UnityEngine.Camera o = obj.PortingForLua_GetOrAddCamera(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A Transform in, and a UICamera out through Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_GetOrAddUICamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		UICamera o = obj.PortingForLua_GetOrAddUICamera(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Two ints in, both truncated before the call, and an int out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_BinaryMoveLeft(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.PortingForLua_BinaryMoveLeft(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same two-int layout as PortingForLua_BinaryMoveLeft.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_BinaryMoveRight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.PortingForLua_BinaryMoveRight(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A Transform and a string, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_PlayAnimInAnimator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.PortingForLua_PlayAnimInAnimator(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// One Transform, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_PlayAnimEndPlayIdle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.PortingForLua_PlayAnimEndPlayIdle(arg0);
		return 0;
	}

	/// <summary>
	/// One Transform, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_PlayTweensInChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.PortingForLua_PlayTweensInChildren(arg0);
		return 0;
	}

	/// <summary>
	/// A Transform and a string, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_PlayAnimationByName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.PortingForLua_PlayAnimationByName(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Two strings at slots 2 and 3, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCardSelectWindowLuaCB(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetCardSelectWindowLuaCB(arg0, arg1);
		return 0;
	}

    /// <summary>
    /// No arguments, and pushes an int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CClothesSys_getCurClothesId(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        int o = obj.CClothesSys_getCurClothesId();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getWingLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CClothesSys_getWingLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getWingAdv(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CClothesSys_getWingAdv();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Count-based overloads. One slot calls the parameterless form, and three slots pass two ints.
	/// A count of 2 errors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getWingName(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			string o = obj.CClothesSys_getWingName();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			string o = obj.CClothesSys_getWingName(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Reached for any count other than 1 or 3.
		return LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.CClothesSys_getWingName");
	}

	/// <summary>
	/// No arguments, and pushes a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getCurClothesModelName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.CClothesSys_getCurClothesModelName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a string out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getClothesModelName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.CClothesSys_getClothesModelName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a ResAvatar out, the same type PackSys_GetAvatar returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getClothesItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ResAvatar o = obj.CClothesSys_getClothesItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getWingOrder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CClothesSys_getWingOrder();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// No arguments, and pushes an int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ConstellationSys_GetConstellationTotalLevel(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        int o = obj.ConstellationSys_GetConstellationTotalLevel();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// An int in, and a string out.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ConstellationSys_GetConstellationName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        string o = obj.ConstellationSys_GetConstellationName(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Two strings followed by a NetMsgCallBack and a NetMsgFailCallBack, both fetched as objects.
    /// That is four arguments, so the count is 5.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LuaSystemRoot_SendSVipAndQQInfo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 5);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        string arg1 = LuaScriptMgr.GetLuaString(L, 3);
        NetMsgCallBack arg2 = LuaScriptMgr.GetNetObject<NetMsgCallBack>(L, 4);
        NetMsgFailCallBack arg3 = LuaScriptMgr.GetNetObject<NetMsgFailCallBack>(L, 5);
        obj.LuaSystemRoot_SendSVipAndQQInfo(arg0, arg1, arg2, arg3);
        return 0;
    }

    /// <summary>
    /// One string and the same two callback objects, so the count is 4.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LuaSystemRoot_SendSVipVerify(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        NetMsgCallBack arg1 = LuaScriptMgr.GetNetObject<NetMsgCallBack>(L, 3);
        NetMsgFailCallBack arg2 = LuaScriptMgr.GetNetObject<NetMsgFailCallBack>(L, 4);
        obj.LuaSystemRoot_SendSVipVerify(arg0, arg1, arg2);
        return 0;
    }

    /// <summary>
    /// No arguments, and pushes a zenrelin.AwardItem through PushObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LuaSystemRoot_GetSuperVipAwardItem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        zenrelin.AwardItem o = obj.LuaSystemRoot_GetSuperVipAwardItem();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LuaSystemRoot_ShowSuperVipAwardItemResult(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        obj.LuaSystemRoot_ShowSuperVipAwardItemResult();
        return 0;
    }

	/// <summary>
	/// An int in, and an int out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Buff_GetBuffEffectmiscValue1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.Buff_GetBuffEffectmiscValue1(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One string, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenURL(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OpenURL(arg0);
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetScreenAspect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		float o = obj.GetScreenAspect();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A Transform and an int, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLabelWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetLabelWidth(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// One int, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RankSys_OpenRankWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RankSys_OpenRankWindow(arg0);
		return 0;
	}

	/// <summary>
	/// Nine arguments, so the count is 10: an int, a string, five ints at slots 4 to 8, then
	/// Transforms at slots 9 and 10.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RankSys_ShowWatchPeopleWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 10);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
		UnityEngine.Transform arg7 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 9);
		UnityEngine.Transform arg8 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 10);
		obj.RankSys_ShowWatchPeopleWindow(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		return 0;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CBattlePVPSys_ExitGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.CBattlePVPSys_ExitGame();
		return 0;
	}

	/// <summary>
	/// Two ints in, and a List&lt;Item&gt; pushed whole through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CBattlePVPSys_GetBattlePriceItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		List<Item> o = obj.CBattlePVPSys_GetBattlePriceItem(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

    /// <summary>
    /// A long and an int, with no result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClientNotice_PVP3v3InviteReply(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The long cast truncates the Lua double. Values above 2^53 cannot be represented exactly
		// as Lua numbers, so such a value can already differ before the cast.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ClientNotice_PVP3v3InviteReply(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// One int, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StoreSys_OpenStore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.StoreSys_OpenStore(arg0);
		return 0;
	}

	/// <summary>
	/// Five arguments in the order int, string, bool, int, bool, so the count is 6.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenPriceBagWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		obj.OpenPriceBagWindow(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}
	/// <summary>
	/// Registered with no system prefix. It takes no arguments and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SanJieShiLian(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.SanJieShiLian();
		return 0;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MiJing(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.MiJing();
		return 0;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MingJieBianYuan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.MingJieBianYuan();
		return 0;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DiaoYu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.DiaoYu();
		return 0;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JingJiChang(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.JingJiChang();
		return 0;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PVPSys_OpenPvpWin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.PVPSys_OpenPvpWin();
		return 0;
	}

	/// <summary>
	/// One int, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PVPSys_OpenPvpInfoWin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.PVPSys_OpenPvpInfoWin(arg0);
		return 0;
	}

	/// <summary>
	/// One Transform, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CPlayerTitleSys_ShowOrHideChengHaoTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.CPlayerTitleSys_ShowOrHideChengHaoTitle(arg0);
		return 0;
	}

	/// <summary>
	/// A Transform at slot 2 and a tortador.DetailInfo at slot 3, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CPlayerTitleSys_SetChengHaoTitleByDetailInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		tortador.DetailInfo arg1 = LuaScriptMgr.GetNetObject<tortador.DetailInfo>(L, 3);
		obj.CPlayerTitleSys_SetChengHaoTitleByDetailInfo(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// A Transform, an int and a double, with a boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CPlayerTitleSys_SetTitleByItemID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		double arg2 = (double)LuaScriptMgr.GetNumber(L, 4);
		bool o = obj.CPlayerTitleSys_SetTitleByItemID(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A DetailInfo in, and a ResEquipSuitBuff out, the same type EquipSys_GetSelfEquipSuitBuffItem
	/// returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleOtherInfoWindow_GetSuitByPlayerDetail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		tortador.DetailInfo arg0 = LuaScriptMgr.GetNetObject<tortador.DetailInfo>(L, 2);
		ResEquipSuitBuff o = obj.HandleOtherInfoWindow_GetSuitByPlayerDetail(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountrySys_ShowMainUIWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.CountrySys_ShowMainUIWindow();
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountrySys_GetPeerage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CountrySys_GetPeerage();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a ResMall out through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MallSys_GetMallData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ResMall o = obj.MallSys_GetMallData(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryBattleSys_MoneyAliveNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CountryBattleSys_MoneyAliveNum();
        LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryBattleSys_DiamondAliveNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CountryBattleSys_DiamondAliveNum();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryBattleSys_AutoFreeAliveTimeSecond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CountryBattleSys_AutoFreeAliveTimeSecond();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes an int and also pushes an int result, so the Lua call yields one value even though it
	/// sets something.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryBattleSys_SetAutoFreeAliveTimeSecond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.CountryBattleSys_SetAutoFreeAliveTimeSecond(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryBattleSys_FreeDiamondTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CountryBattleSys_FreeDiamondTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryBattleSys_IsStrongAliveTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CountryBattleSys_IsStrongAliveTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryBattleSys_StealthTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CountryBattleSys_StealthTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A Transform in, and a boolean out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryStealth_GameObjectEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		bool o = obj.CountryStealth_GameObjectEnable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns an int, not a boolean. In Lua only nil and false are falsy, so a plain if test on
	/// the result passes even when it is 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountrySys_IsShowKingThroneIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CountrySys_IsShowKingThroneIcon();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountrySys_GetKingThroneLeftTimeStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.CountrySys_GetKingThroneLeftTimeStr();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountrySys_KingThroneIconClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.CountrySys_KingThroneIconClick();
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LotterySys_CheckHasFree(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LotterySys_CheckHasFree();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SceneManager_CheckFishRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.SceneManager_CheckFishRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryWarSys_CheckShowGuardHPTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CountryWarSys_CheckShowGuardHPTitle();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A Transform and an int, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryWarSys_SetGuardHPTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CountryWarSys_SetGuardHPTitle(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryWarSys_GetCountryInfoForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.CountryWarSys_GetCountryInfoForLua();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a ResCWarAward through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountryWarSys_GetCountryWarAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		ResCWarAward o = obj.CountryWarSys_GetCountryWarAward();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

    /// <summary>
    /// No arguments, and pushes a ResOnlineReward through PushObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CountryWarSys_GetCountryWarOnline(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        ResOnlineReward o = obj.CountryWarSys_GetCountryWarOnline();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// A boolean in, and an int out.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CountryWarSys_GetCountryWarTime(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        int o = obj.CountryWarSys_GetCountryWarTime(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewPlayerGuideSys_IsExecutingGuide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.NewPlayerGuideSys_IsExecutingGuide();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A double and a System.Action object, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CIAPSys_SendBuyDiamond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 2);
		System.Action arg1 = LuaScriptMgr.GetNetObject<System.Action>(L, 3);
		obj.CIAPSys_SendBuyDiamond(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// One string in, and a string out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Decompress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.Decompress(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A Transform and a string, and pushes the UnityEngine.Component result with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Mono_GetComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.Component o = obj.Mono_GetComponent(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A UITweener object and an int, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tween_SetTweenType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UITweener arg0 = LuaScriptMgr.GetNetObject<UITweener>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.Tween_SetTweenType(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReturnLastScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.ReturnLastScene();
		return 0;
	}

	/// <summary>
	/// A Transform and an int, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFxPinjieColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetFxPinjieColor(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// A Transform, two strings and a TortaDorScollView object, so the count is 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowRewardTips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		TortaDorScollView arg3 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		obj.ShowRewardTips(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// No arguments, and pushes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MountSys_CheckRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.MountSys_CheckRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MountSys_GetMountPower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.MountSys_GetMountPower();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A boolean in, and a boolean out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PetSys_CheckCanSetFightPet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = obj.PetSys_CheckCanSetFightPet(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// An int in, and a float out, so scripts receive a number rather than a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PetSys_CheckPetIsInCoolDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float o = obj.PetSys_CheckPetIsInCoolDown(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes the whole List&lt;zenrelin.ResItem&gt; through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PetSys_GetPetSkillItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		List<zenrelin.ResItem> o = obj.PetSys_GetPetSkillItem();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments, and pushes a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TeamSys_GetTeamMapResult(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.TeamSys_GetTeamMapResult();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TeamSys_ExitTeamMap(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.TeamSys_ExitTeamMap();
		return 0;
	}

	/// <summary>
	/// An int in, and nothing pushed: the return count is 0, so the Lua call yields no value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RankSys_GetWingRankData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RankSys_GetWingRankData(arg0);
		return 0;
	}

	/// <summary>
	/// Two overloads. Exactly three slots pass a string and one untyped object. Otherwise, if slots
	/// 1 to 3 are a WrapSys and two strings and every later slot passes the object check, the extra
	/// slots become an object array. Anything else ends in luaL_error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceSys_GetEntry(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Expected types for the params form: a WrapSys, then two strings.
		Type[] types3 = new Type[] { typeof(WrapSys), typeof(string), typeof(string) };

		// Three slots always take this branch, whatever type slot 3 holds, because it is tested
		// before the type check.
		if (count == 3)
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			object o = obj.ResourceSys_GetEntry(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, types3, 1) && LuaScriptMgr.CheckParamsType(L, typeof(object), 4, count - 3))
		{
			// With a count of 5, count - 3 = 2 extra objects are read from slots 4 and 5. With a
			// count of 3 this branch cannot be reached.
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			object[] arg2 = LuaScriptMgr.GetParamsObject(L, 4, count - 3);
			object o = obj.ResourceSys_GetEntry(arg0, arg1, arg2);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}

		// Fewer than three slots, or a failed type check, end here.
		return LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.ResourceSys_GetEntry");
	}

	/// <summary>
	/// One string in, and an object-typed result pushed with PushVarObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceSys_GetTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object o = obj.ResourceSys_GetTable(arg0);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// Two strings and one untyped object from GetVarObject, so the count is 4. Nothing is pushed
	/// back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceSys_ForeachTable_Lua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		object arg2 = LuaScriptMgr.GetVarObject(L, 4);
        obj.ResourceSys_ForeachTable_Lua(arg0, arg1, arg2);
		return 0;
	}
}
