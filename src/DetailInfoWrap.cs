/*
 * Exposes the C# type tortador.DetailInfo to Lua scripts through LuaInterface callbacks. Register
 * passes two tables to LuaScriptMgr.RegisterLib: regs holds the static functions and fields holds
 * a getter and an optional setter for each member. When a script reads or writes a member, the
 * matching static callback runs with the Lua state L. Each callback takes the DetailInfo from
 * stack slot 1. Getters push one value and return 1, while setters read the new value from slot 3
 * and return 0. The class keeps no state apart from the two static tables.
 */
using System;
using LuaInterface;

/// <summary>
/// Has only static members and no instance data. Each callback follows the Lua C-function contract:
/// it takes the state pointer L, reads its arguments from the Lua stack by 1-based slot, and
/// returns how many values it pushed.
/// </summary>
public class DetailInfoWrap
{
    /// <summary>
    /// Static functions that scripts call as DetailInfo.New and DetailInfo.GetClassType. They take
    /// no object in slot 1, unlike the members in fields. A new entry needs a static callback with
    /// the same LuaCSFunction signature.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("New", _CreateDetailInfo),
        new LuaMethod("GetClassType", GetClassType),
    };

    /// <summary>
    /// Each entry maps a Lua-visible name to its getter and setter. A null setter makes the field
    /// read-only from scripts. Here that covers cards, team, the four weapon-skill lists,
    /// new_equips, shipin, allAvatars, pet, fuwenInfo and avatar_own. Only names listed here can be
    /// reached by scripts, whatever getters exist below.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("cards", get_cards, null),
        new LuaField("team", get_team, null),
        new LuaField("mainweaponSkills", get_mainweaponSkills, null),
        new LuaField("secondaryweaponSkills", get_secondaryweaponSkills, null),
        new LuaField("defendweaponSkills", get_defendweaponSkills, null),
        new LuaField("defendsecondaryweaponSkills", get_defendsecondaryweaponSkills, null),
        new LuaField("artifactInfo", get_artifactInfo, set_artifactInfo),
        new LuaField("gemInfo", get_gemInfo, set_gemInfo),
        new LuaField("fetterInfo", get_fetterInfo, set_fetterInfo),
        new LuaField("phalanxData", get_phalanxData, set_phalanxData),
        new LuaField("ranks", get_ranks, set_ranks),
        new LuaField("wing", get_wing, set_wing),
        new LuaField("avatar", get_avatar, set_avatar),
        new LuaField("new_equips", get_new_equips, null),
        new LuaField("shipin", get_shipin, null),
        new LuaField("allAvatars", get_allAvatars, null),
        new LuaField("pet", get_pet, null),
        new LuaField("fuwenInfo", get_fuwenInfo, null),
        new LuaField("titleInfo", get_titleInfo, set_titleInfo),
        new LuaField("battleInfo", get_battleInfo, set_battleInfo),
        new LuaField("countryInfo", get_countryInfo, set_countryInfo),
        new LuaField("online", get_online, set_online),
        new LuaField("avatar_own", get_avatar_own, null),
    };

    /// <summary>
    /// MonoPInvokeCallback marks a managed method that native Lua code calls back into, which Mono
    /// needs under ahead-of-time compilation. Every callback in this class has it, and a new
    /// callback needs it too.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateDetailInfo(IntPtr L)
    {
        // lua_gettop gives the number of values on the stack, which here is the argument count.
        // DetailInfo.New() gives 0 and builds a new object with the parameterless constructor.
        // DetailInfo.New(x), or DetailInfo:New(), which passes the table itself as an argument,
        // gives 1 and reaches the error below.
        if (LuaDLL.lua_gettop(L) == 0){
            tortador.DetailInfo obj = new tortador.DetailInfo();
            // The new instance is the single value left on the stack, which is why the method
            // returns 1.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        // No overload takes arguments, so any count other than zero becomes a Lua error that names
        // the method. The return 0 that follows tells Lua there are no results.
        LuaDLL.luaL_error(L, "invalid arguments to method: DetailInfo.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the System.Type object for tortador.DetailInfo, so the script gets the type
        // rather than an instance. It reads no arguments.
        LuaScriptMgr.Push(L, typeof(tortador.DetailInfo));
        return 1;
    }

    public static void Register(IntPtr L)
    {
        // Registers the type under the Lua name "tortador.DetailInfo" with System.Object as its base.
        // The regs and fields arrays must be filled before this runs, which static initialisation
        // guarantees.
        LuaScriptMgr.RegisterLib(L, "tortador.DetailInfo", typeof(tortador.DetailInfo), regs, fields, "System.Object");
    }
    /// <summary>
    /// Runs when a script reads obj.cards. Slot 1 holds the indexed object, and its cards value is
    /// pushed as the single result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cards(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        // GetLuaObject returns null when slot 1 is not a bound C# object. A plain Lua table in
        // slot 1 means a table without this member was indexed. Any other value, such as nil,
        // means the object itself was missing. Each case raises its own Lua error, and every
        // getter and setter below repeats this check with its own member name.
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name cards");
            else
                LuaDLL.luaL_error(L, "attempt to index cards on a nil value");
        }
        // The cast expects slot 1 to hold a tortador.DetailInfo. If a different bound C# type is
        // there, the cast throws InvalidCastException rather than raising a Lua error.
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.cards);
        return 1;
    }

    /// <summary>
    /// Works like get_cards but for team. No set_team callback exists here to pair with it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_team(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name team");
            else
                LuaDLL.luaL_error(L, "attempt to index team on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.team);
        return 1;
    }

    /// <summary>
    /// The four weapon-skill getters differ only in the member they push. To rename one, change the
    /// LuaField name, both error strings and the field access together. Scripts use the LuaField
    /// name, but each message holds its own copy of that name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_mainweaponSkills(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name mainweaponSkills");
            else
                LuaDLL.luaL_error(L, "attempt to index mainweaponSkills on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.mainweaponSkills);
        return 1;
    }

    /// <summary>
    /// Pushes secondaryweaponSkills. The error texts name the same member so that a failing script
    /// points at it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_secondaryweaponSkills(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name secondaryweaponSkills");
            else
                LuaDLL.luaL_error(L, "attempt to index secondaryweaponSkills on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.secondaryweaponSkills);
        return 1;
    }

    /// <summary>
    /// Pushes defendweaponSkills. It follows the same slot-1 check and result count as the other
    /// getters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_defendweaponSkills(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name defendweaponSkills");
            else
                LuaDLL.luaL_error(L, "attempt to index defendweaponSkills on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.defendweaponSkills);
        return 1;
    }

    /// <summary>
    /// Pushes defendsecondaryweaponSkills, the last of the four weapon-skill lists.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_defendsecondaryweaponSkills(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name defendsecondaryweaponSkills");
            else
                LuaDLL.luaL_error(L, "attempt to index defendsecondaryweaponSkills on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.defendsecondaryweaponSkills);
        return 1;
    }

    /// <summary>
    /// artifactInfo is the first read-write member. A read arrives here and a write goes to
    /// set_artifactInfo, and both are keyed by the same "artifactInfo" entry in fields.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_artifactInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name artifactInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index artifactInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.artifactInfo);
        return 1;
    }

    /// <summary>
    /// Reads gemInfo. Its setter expects a tortador.SCGemInfoRsp.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_gemInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name gemInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index gemInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.gemInfo);
        return 1;
    }

    /// <summary>
    /// Reads fetterInfo. Its setter expects a tortador.SCFetterInfoRsp.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_fetterInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name fetterInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index fetterInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.fetterInfo);
        return 1;
    }

    /// <summary>
    /// Reads phalanxData. Its setter expects a tortador.SCPhalanxDataRsp.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_phalanxData(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name phalanxData");
            else
                LuaDLL.luaL_error(L, "attempt to index phalanxData on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.phalanxData);
        return 1;
    }

    /// <summary>
    /// Reads ranks. Its setter converts the script value to a tortador.CheckRank.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ranks(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name ranks");
            else
                LuaDLL.luaL_error(L, "attempt to index ranks on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.ranks);
        return 1;
    }

    /// <summary>
    /// Reads wing. Its setter expects a tortador.WingInfo.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_wing(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name wing");
            else
                LuaDLL.luaL_error(L, "attempt to index wing on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.wing);
        return 1;
    }

    /// <summary>
    /// Reads the avatar member, which is the only one of the three avatar-related members that
    /// scripts can assign.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_avatar(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name avatar");
            else
                LuaDLL.luaL_error(L, "attempt to index avatar on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.avatar);
        return 1;
    }

    /// <summary>
    /// Reads new_equips, pushed with PushObject like the other object-valued members.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_new_equips(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name new_equips");
            else
                LuaDLL.luaL_error(L, "attempt to index new_equips on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.new_equips);
        return 1;
    }

    /// <summary>
    /// Reads shipin. Scripts have no setter for this member.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_shipin(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name shipin");
            else
                LuaDLL.luaL_error(L, "attempt to index shipin on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.shipin);
        return 1;
    }

    /// <summary>
    /// Reads allAvatars. This member stays separate from avatar and is never written by set_avatar.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_allAvatars(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name allAvatars");
            else
                LuaDLL.luaL_error(L, "attempt to index allAvatars on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.allAvatars);
        return 1;
    }

    /// <summary>
    /// Reads pet. It follows the same pattern as the other getters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_pet(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pet");
            else
                LuaDLL.luaL_error(L, "attempt to index pet on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.pet);
        return 1;
    }

    /// <summary>
    /// Reads fuwenInfo. Scripts have no setter for this member.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_fuwenInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name fuwenInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index fuwenInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.fuwenInfo);
        return 1;
    }

    /// <summary>
    /// Reads titleInfo. Its setter expects a tortador.SCTitleInfoRsp.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_titleInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name titleInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index titleInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.titleInfo);
        return 1;
    }

    /// <summary>
    /// Reads battleInfo. Its setter expects a tortador.OpponentBattle.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_battleInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name battleInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index battleInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.battleInfo);
        return 1;
    }

    /// <summary>
    /// Reads countryInfo. Its setter expects a tortador.OpponentCountry.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_countryInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name countryInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index countryInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.countryInfo);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_online(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name online");
            else
                LuaDLL.luaL_error(L, "attempt to index online on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // online goes through Push rather than PushObject, which matches set_online reading it
        // with GetBoolean, so scripts get a plain Lua value here instead of a wrapped object.
        LuaScriptMgr.Push(L, obj.online);
        return 1;
    }

    /// <summary>
    /// Reads avatar_own, the last entry in fields. Scripts cannot assign it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_avatar_own(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name avatar_own");
            else
                LuaDLL.luaL_error(L, "attempt to index avatar_own on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        LuaScriptMgr.PushObject(L, obj.avatar_own);
        return 1;
    }

    /// <summary>
    /// Runs when a script writes obj.artifactInfo = v. Under Lua's __newindex argument order, slot
    /// 1 is the object, slot 2 the member name and slot 3 the new value. Nothing is pushed, so the
    /// method returns 0.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_artifactInfo(IntPtr L)
    {
        // Uses the same slot-1 check and messages as the getters, so a failed write reports the
        // same text as a failed read of that member.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name artifactInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index artifactInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // GetNetObject<T> converts slot 3 to T. The type argument has to match the field's
        // declared type, which is why each setter below names its own type.
        obj.artifactInfo = LuaScriptMgr.GetNetObject<tortador.ArtifactInfo>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_gemInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name gemInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index gemInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // The conversion target is tortador.SCGemInfoRsp, which matches the gemInfo member.
        obj.gemInfo = LuaScriptMgr.GetNetObject<tortador.SCGemInfoRsp>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_fetterInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name fetterInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index fetterInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // The conversion target is tortador.SCFetterInfoRsp, which matches the fetterInfo member.
        obj.fetterInfo = LuaScriptMgr.GetNetObject<tortador.SCFetterInfoRsp>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_phalanxData(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name phalanxData");
            else
                LuaDLL.luaL_error(L, "attempt to index phalanxData on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // The conversion target is tortador.SCPhalanxDataRsp, which matches the phalanxData
        // member.
        obj.phalanxData = LuaScriptMgr.GetNetObject<tortador.SCPhalanxDataRsp>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ranks(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name ranks");
            else
                LuaDLL.luaL_error(L, "attempt to index ranks on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // ranks takes one tortador.CheckRank from slot 3.
        obj.ranks = LuaScriptMgr.GetNetObject<tortador.CheckRank>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_wing(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name wing");
            else
                LuaDLL.luaL_error(L, "attempt to index wing on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // The conversion target is tortador.WingInfo, which matches the wing member.
        obj.wing = LuaScriptMgr.GetNetObject<tortador.WingInfo>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_avatar(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name avatar");
            else
                LuaDLL.luaL_error(L, "attempt to index avatar on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // avatar takes an tortador.Avatar from slot 3. allAvatars and avatar_own stay read-only and
        // are not touched here.
        obj.avatar = LuaScriptMgr.GetNetObject<tortador.Avatar>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_titleInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name titleInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index titleInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // The conversion target is tortador.SCTitleInfoRsp, which matches the titleInfo member.
        obj.titleInfo = LuaScriptMgr.GetNetObject<tortador.SCTitleInfoRsp>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_battleInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name battleInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index battleInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // The conversion target is tortador.OpponentBattle, which matches the battleInfo member.
        obj.battleInfo = LuaScriptMgr.GetNetObject<tortador.OpponentBattle>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_countryInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name countryInfo");
            else
                LuaDLL.luaL_error(L, "attempt to index countryInfo on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // The conversion target is tortador.OpponentCountry, which matches the countryInfo member.
        obj.countryInfo = LuaScriptMgr.GetNetObject<tortador.OpponentCountry>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_online(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name online");
            else
                LuaDLL.luaL_error(L, "attempt to index online on a nil value");
        }
        tortador.DetailInfo obj = (tortador.DetailInfo)o;
        // GetBoolean reads slot 3 as a boolean. This is the only setter here that takes a plain
        // value rather than a C# object.
        obj.online = LuaScriptMgr.GetBoolean(L, 3);
        // Assignment gives Lua no results, so the method returns 0, as every setter does.
        return 0;
    }
}
