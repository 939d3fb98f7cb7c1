/*
 * Exposes fields of tortador.CSPackageBody to Lua as read-only getters, one static callback per
 * field. Each callback takes the Lua state pointer and resolves the value in stack slot 1 to a C#
 * object through LuaScriptMgr. If nothing is bound there it raises a Lua error; otherwise it casts
 * the object to tortador.CSPackageBody and pushes that one field back onto the Lua stack. The
 * methods keep no state of their own, and everything passes through the stack of the state handed
 * in. None of them writes a field.
 */
using System;
using LuaInterface;


public partial class CSPackageBodyWrap
{

 /// <summary>
 /// The MonoPInvokeCallback attribute with the LuaCSFunction delegate type lets native Lua code
 /// call this static method through a function pointer, which ahead-of-time compiled Mono builds
 /// require. The method must stay static, take the IntPtr state and return int.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_fuwenEquipUpReq(System.IntPtr L)
 {
  // Slot 1 holds the receiver of the Lua field access. GetLuaObject gives the C# object it refers
  // to, or null when nothing is found.
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  // A Lua table with no bound C# object is reported as an unknown member. Every other value at
  // slot 1 gets the nil-index text. luaL_error raises a Lua error, so the cast below is reached
  // only with a non-null o.
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name fuwenEquipUpReq"); } else { LuaDLL.luaL_error(L, "attempt to index fuwenEquipUpReq on a nil value"); } }
  // A bound object of any other type makes this cast throw InvalidCastException rather than a Lua
  // error.
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  // The field value is pushed as it stands on the object, and nothing past slot 1 is read.
  LuaScriptMgr.PushObject(L, obj.fuwenEquipUpReq);
  // By the Lua C function convention, the return value is the count of results pushed, here the
  // single field value.
  return 1;
 }

 /// <summary>
 /// Only the field read and the member name in both error texts differ from get_fuwenEquipUpReq, so
 /// renaming the field means changing all three together.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_fuwenEquipDownReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name fuwenEquipDownReq"); } else { LuaDLL.luaL_error(L, "attempt to index fuwenEquipDownReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.fuwenEquipDownReq);
  return 1;
 }

 /// <summary>
 /// A receiver table with no object yields "unknown member name fuwenStrengthReq". A nil receiver
 /// yields the nil-index message for the same field.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_fuwenStrengthReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name fuwenStrengthReq"); } else { LuaDLL.luaL_error(L, "attempt to index fuwenStrengthReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.fuwenStrengthReq);
  return 1;
 }

 /// <summary>
 /// Pushes fuwenAscOrderEquReq whatever its value is, with no null check on the field itself.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_fuwenAscOrderEquReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name fuwenAscOrderEquReq"); } else { LuaDLL.luaL_error(L, "attempt to index fuwenAscOrderEquReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.fuwenAscOrderEquReq);
  return 1;
 }

 /// <summary>
 /// The null check must stay before the cast and field read, so that a missing receiver surfaces as
 /// a Lua error naming fuwenAscOrderUnEquReq.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_fuwenAscOrderUnEquReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name fuwenAscOrderUnEquReq"); } else { LuaDLL.luaL_error(L, "attempt to index fuwenAscOrderUnEquReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.fuwenAscOrderUnEquReq);
  return 1;
 }

 /// <summary>
 /// fuwenComposeEquip is read on each call, so Lua sees the field's value at the time of access.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_fuwenComposeEquip(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name fuwenComposeEquip"); } else { LuaDLL.luaL_error(L, "attempt to index fuwenComposeEquip on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.fuwenComposeEquip);
  return 1;
 }

 /// <summary>
 /// Only slot 1 is consulted and further arguments are ignored. Lua takes the pushed value from the
 /// top of the stack as the result.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_fuwenComposeUnequip(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name fuwenComposeUnequip"); } else { LuaDLL.luaL_error(L, "attempt to index fuwenComposeUnequip on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.fuwenComposeUnequip);
  return 1;
 }

 /// <summary>
 /// The error text names titleActiveReq, which tells this getter's failures apart from those of the
 /// others.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_titleActiveReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name titleActiveReq"); } else { LuaDLL.luaL_error(L, "attempt to index titleActiveReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.titleActiveReq);
  return 1;
 }

 /// <summary>
 /// titleSetReq is only read and obj is never written, so a Lua read of it leaves the C# object
 /// unchanged.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_titleSetReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name titleSetReq"); } else { LuaDLL.luaL_error(L, "attempt to index titleSetReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.titleSetReq);
  return 1;
 }

 /// <summary>
 /// A table with no object and any other unresolved value each take their own error branch before
 /// the cast.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_titleHideReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name titleHideReq"); } else { LuaDLL.luaL_error(L, "attempt to index titleHideReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.titleHideReq);
  return 1;
 }

 /// <summary>
 /// guildBossGroup goes through the same general PushObject call as every field here, so its form
 /// in Lua depends on LuaScriptMgr.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_guildBossGroup(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name guildBossGroup"); } else { LuaDLL.luaL_error(L, "attempt to index guildBossGroup on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.guildBossGroup);
  return 1;
 }

 /// <summary>
 /// The return count must match the single push, or Lua would take the wrong stack values as
 /// results.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_guildBossSelect(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name guildBossSelect"); } else { LuaDLL.luaL_error(L, "attempt to index guildBossSelect on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.guildBossSelect);
  return 1;
 }

 /// <summary>
 /// The static signature has no instance, so the object comes only from slot 1 on each call.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_guildBossClearDead(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name guildBossClearDead"); } else { LuaDLL.luaL_error(L, "attempt to index guildBossClearDead on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.guildBossClearDead);
  return 1;
 }

 /// <summary>
 /// When slot 1 is nil, the message reads "attempt to index PVEHarm on a nil value".
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_PVEHarm(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name PVEHarm"); } else { LuaDLL.luaL_error(L, "attempt to index PVEHarm on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.PVEHarm);
  return 1;
 }

 /// <summary>
 /// PVEEnter is read from the same object that passed the null check.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_PVEEnter(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name PVEEnter"); } else { LuaDLL.luaL_error(L, "attempt to index PVEEnter on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.PVEEnter);
  return 1;
 }

 /// <summary>
 /// Slot 1 is read but not removed, and the result is pushed on top of what Lua passed in.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_PVESkillMove(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name PVESkillMove"); } else { LuaDLL.luaL_error(L, "attempt to index PVESkillMove on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.PVESkillMove);
  return 1;
 }

 /// <summary>
 /// The cast to tortador.CSPackageBody is what gives access to areaAddr, since GetLuaObject returns
 /// a plain object.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_areaAddr(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name areaAddr"); } else { LuaDLL.luaL_error(L, "attempt to index areaAddr on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.areaAddr);
  return 1;
 }

 /// <summary>
 /// The local obj lives only for this call, and no reference to it is kept between calls.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_areaUpdateFight(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name areaUpdateFight"); } else { LuaDLL.luaL_error(L, "attempt to index areaUpdateFight on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.areaUpdateFight);
  return 1;
 }

 /// <summary>
 /// A Lua table without a matching C# object is refused with "unknown member name areaSetTarget".
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_areaSetTarget(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name areaSetTarget"); } else { LuaDLL.luaL_error(L, "attempt to index areaSetTarget on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.areaSetTarget);
  return 1;
 }

 /// <summary>
 /// One value goes in and one comes out. Pushing a second value would also require returning 2.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_areaEnter(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name areaEnter"); } else { LuaDLL.luaL_error(L, "attempt to index areaEnter on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.areaEnter);
  return 1;
 }

 /// <summary>
 /// areaStatus is pushed without formatting, validation or a default.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_areaStatus(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name areaStatus"); } else { LuaDLL.luaL_error(L, "attempt to index areaStatus on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.areaStatus);
  return 1;
 }

 /// <summary>
 /// No try/catch surrounds the cast or field read, so Lua errors here come only from the two
 /// luaL_error branches.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_areaReconnect(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name areaReconnect"); } else { LuaDLL.luaL_error(L, "attempt to index areaReconnect on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.areaReconnect);
  return 1;
 }

 /// <summary>
 /// The field name appears three times: once in the access and once in each error text.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_pickCountrySalary(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name pickCountrySalary"); } else { LuaDLL.luaL_error(L, "attempt to index pickCountrySalary on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.pickCountrySalary);
  return 1;
 }

 /// <summary>
 /// The GetLuaObject lookup repeats on every call, even for repeated reads from the same valid
 /// object.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_appointCountryJob(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name appointCountryJob"); } else { LuaDLL.luaL_error(L, "attempt to index appointCountryJob on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.appointCountryJob);
  return 1;
 }

 /// <summary>
 /// The IntPtr state is not kept, so the getter works with whichever Lua state calls it.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_countryDonate(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name countryDonate"); } else { LuaDLL.luaL_error(L, "attempt to index countryDonate on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.countryDonate);
  return 1;
 }

 /// <summary>
 /// A nil receiver never reaches the read of countryChangeNotice.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_countryChangeNotice(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name countryChangeNotice"); } else { LuaDLL.luaL_error(L, "attempt to index countryChangeNotice on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.countryChangeNotice);
  return 1;
 }

 /// <summary>
 /// Reading countrySetCommander touches no other field of the object.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_countrySetCommander(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name countrySetCommander"); } else { LuaDLL.luaL_error(L, "attempt to index countrySetCommander on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.countrySetCommander);
  return 1;
 }

 /// <summary>
 /// lua_type is queried only when o is null, so a resolved object skips that call.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_countrySendMail(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name countrySendMail"); } else { LuaDLL.luaL_error(L, "attempt to index countrySendMail on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.countrySendMail);
  return 1;
 }

 /// <summary>
 /// The receiver must be at slot 1, and no other stack position is searched.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_countryUpgradeTechnology(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name countryUpgradeTechnology"); } else { LuaDLL.luaL_error(L, "attempt to index countryUpgradeTechnology on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.countryUpgradeTechnology);
  return 1;
 }

 /// <summary>
 /// lua_type is what separates a table with no object (unknown member) from a nil access.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_countryImmigrate(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name countryImmigrate"); } else { LuaDLL.luaL_error(L, "attempt to index countryImmigrate on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.countryImmigrate);
  return 1;
 }

 /// <summary>
 /// With no modifier the method is private and static. From outside the class it is reached through
 /// a delegate or function pointer made from it.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_countryUpgradePeerage(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name countryUpgradePeerage"); } else { LuaDLL.luaL_error(L, "attempt to index countryUpgradePeerage on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.countryUpgradePeerage);
  return 1;
 }

 /// <summary>
 /// There are three outcomes: the field pushed with count 1, a Lua error for a missing receiver, or
 /// an InvalidCastException for a receiver of another type.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_countryView(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name countryView"); } else { LuaDLL.luaL_error(L, "attempt to index countryView on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.countryView);
  return 1;
 }

 /// <summary>
 /// lua_type looks at the same slot 1 value that GetLuaObject could not resolve.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_countryJobInfo(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name countryJobInfo"); } else { LuaDLL.luaL_error(L, "attempt to index countryJobInfo on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.countryJobInfo);
  return 1;
 }

 /// <summary>
 /// Slot 1 is never popped here; Lua discards the rest of the call's stack after taking the
 /// returned result.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_collectionReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name collectionReq"); } else { LuaDLL.luaL_error(L, "attempt to index collectionReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.collectionReq);
  return 1;
 }

 /// <summary>
 /// The argument count is not checked, and the lookup and error branches deal with whatever sits at
 /// slot 1.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_retrieveExpReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name retrieveExpReq"); } else { LuaDLL.luaL_error(L, "attempt to index retrieveExpReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.retrieveExpReq);
  return 1;
 }

 /// <summary>
 /// Whatever the field's type, the return type stays int because it reports a count of results.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_mallDiamondBuyReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name mallDiamondBuyReq"); } else { LuaDLL.luaL_error(L, "attempt to index mallDiamondBuyReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.mallDiamondBuyReq);
  return 1;
 }

 /// <summary>
 /// This getter only reads activeGetRewardReq, and Lua assignments to the field do not pass through
 /// it.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_activeGetRewardReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name activeGetRewardReq"); } else { LuaDLL.luaL_error(L, "attempt to index activeGetRewardReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.activeGetRewardReq);
  return 1;
 }

 /// <summary>
 /// The mixed-case name is copied exactly into the access and both error strings.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_areaRTmonsterFinishReq(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name areaRTmonsterFinishReq"); } else { LuaDLL.luaL_error(L, "attempt to index areaRTmonsterFinishReq on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.areaRTmonsterFinishReq);
  return 1;
 }

 /// <summary>
 /// The getter relies on luaL_error not returning, which keeps the cast from running on a null o.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_cwarDeclare(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name cwarDeclare"); } else { LuaDLL.luaL_error(L, "attempt to index cwarDeclare on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.cwarDeclare);
  return 1;
 }

 /// <summary>
 /// A receiver that resolves to a CSPackageBody always yields one pushed value. No branch returns 0
 /// results.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_cwarAttackGuard(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name cwarAttackGuard"); } else { LuaDLL.luaL_error(L, "attempt to index cwarAttackGuard on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.cwarAttackGuard);
  return 1;
 }

 /// <summary>
 /// Follows the same lookup, check, cast, push and return order as every getter above.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_escortAttack(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  if (o == null) { if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) { LuaDLL.luaL_error(L, "unknown member name escortAttack"); } else { LuaDLL.luaL_error(L, "attempt to index escortAttack on a nil value"); } }
  tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
  LuaScriptMgr.PushObject(L, obj.escortAttack);
  return 1;
 }
}
