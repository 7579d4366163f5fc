/*
 * Exposes the BaseUnitAI component to Lua. Each script-visible method or field name is mapped to a
 * static callback, and every callback works on the Lua stack. Method callbacks take the instance
 * from slot 1 and their arguments from slot 2 onward, check the argument count, call the matching
 * BaseUnitAI member and return how many results they pushed. Field accessors read the object at
 * slot 1, and setters take the new value from slot 3. Register hands both tables to
 * LuaScriptMgr.RegisterLib. faceTarget and playSkillEffect choose an overload from the arguments
 * they find.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;
using LuaInterface;

/// <summary>
/// Holds no per-instance state: everything is static, and the only field is the cached classType,
/// so the callbacks can be invoked from any Lua call without setup beyond Register.
/// </summary>
public class BaseUnitAIWrap {
	/// <summary>
	/// Must be run against a Lua state before scripts use the global BaseUnitAI, since this is
	/// where the library table with its methods and fields is handed to RegisterLib; calling a name
	/// that is missing from regs or fields fails on the Lua side, not here.
	/// </summary>
	public static void Register(IntPtr L) {
		// Each string is the exact name a script uses, and it does not have to match its
		// callback's name: "__eq" is the Lua equality metamethod and routes a == b between two of
		// these objects to Lua_Eq. Renaming a string changes the script API while the C# side
		// keeps working, so call sites in Lua must change with it.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("New", _CreateBaseUnitAI),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("resetAI", resetAI),
			new LuaMethod("SetFightStart", SetFightStart),
			new LuaMethod("setTeamType", setTeamType),
			new LuaMethod("snap_one", snap_one),
			new LuaMethod("snapshoots", snapshoots),
			new LuaMethod("circleOutSnap", circleOutSnap),
			new LuaMethod("Awake", Awake),
			new LuaMethod("setPosition", setPosition),
			new LuaMethod("getPostion", getPostion),
			new LuaMethod("isMoving", isMoving),
			new LuaMethod("isAttacking", isAttacking),
			new LuaMethod("isCanNextWave", isCanNextWave),
			new LuaMethod("myUpdate", myUpdate),
			new LuaMethod("SummonForce2Die", SummonForce2Die),
			new LuaMethod("GetCurrentRoleAttackBase", GetCurrentRoleAttackBase),
			new LuaMethod("GetCurrentSkillActionBase", GetCurrentSkillActionBase),
			new LuaMethod("GetCurrentUnitSkillBase", GetCurrentUnitSkillBase),
			new LuaMethod("OnPausedSameEffect", OnPausedSameEffect),
			new LuaMethod("OnPlaySameEffect", OnPlaySameEffect),
			new LuaMethod("modifySkillEffectsLayer", modifySkillEffectsLayer),
			new LuaMethod("restoreSkillEff2ItsOwnLayer", restoreSkillEff2ItsOwnLayer),
			new LuaMethod("DestoryEffs", DestoryEffs),
			new LuaMethod("OnPausedAI", OnPausedAI),
			new LuaMethod("OnPlayAI", OnPlayAI),
			new LuaMethod("isTargetInRang", isTargetInRang),
			new LuaMethod("idle", idle),
			new LuaMethod("setMoveDst", setMoveDst),
			new LuaMethod("getCurRoleAtt", getCurRoleAtt),
			new LuaMethod("getNextRoleAtt", getNextRoleAtt),
			new LuaMethod("getRoleAtt", getRoleAtt),
			new LuaMethod("hasMoreEnemy", hasMoreEnemy),
			new LuaMethod("hasMoreFriend", hasMoreFriend),
			new LuaMethod("getEnemyList", getEnemyList),
			new LuaMethod("getTeamateList", getTeamateList),
			new LuaMethod("isTargetPosOccupied", isTargetPosOccupied),
			new LuaMethod("DeadMe", DeadMe),
			new LuaMethod("RestAIMov", RestAIMov),
			new LuaMethod("FindNearestEmy", FindNearestEmy),
			new LuaMethod("interuptSkill", interuptSkill),
			new LuaMethod("GetGridSelf", GetGridSelf),
			new LuaMethod("ShakeCamer", ShakeCamer),
			new LuaMethod("Hitme", Hitme),
			new LuaMethod("DesLoopEffAtt", DesLoopEffAtt),
			new LuaMethod("EndSkill", EndSkill),
			new LuaMethod("SetPlayerAnimi", SetPlayerAnimi),
			new LuaMethod("switch2DeadAction", switch2DeadAction),
			new LuaMethod("switch2VerigoAction", switch2VerigoAction),
			new LuaMethod("switch2RunAction", switch2RunAction),
			new LuaMethod("switch2SpcIdleAction", switch2SpcIdleAction),
			new LuaMethod("canUseActiveSkill", canUseActiveSkill),
			new LuaMethod("faceTarget", faceTarget),
			new LuaMethod("GetTheOneTg", GetTheOneTg),
			new LuaMethod("SetTargetList", SetTargetList),
			new LuaMethod("calDamageListBySkill", calDamageListBySkill),
			new LuaMethod("CheckInteruptSkill", CheckInteruptSkill),
			new LuaMethod("setRunEffect", setRunEffect),
			new LuaMethod("enableRunEff", enableRunEff),
			new LuaMethod("playSkillEffect", playSkillEffect),
			new LuaMethod("isDead", isDead),
			new LuaMethod("isRealDead", isRealDead),
			new LuaMethod("EndSkillDaDuan", EndSkillDaDuan),
			new LuaMethod("PosDef2Transform", PosDef2Transform),
			new LuaMethod("PosDef2Pos", PosDef2Pos),
			new LuaMethod("calOrgBonePos", calOrgBonePos),
			new LuaMethod("getOrgBonePos", getOrgBonePos),
			new LuaMethod("addDeadBeChecked", addDeadBeChecked),
			new LuaMethod("canYourEnemyReal2Die", canYourEnemyReal2Die),
			new LuaMethod("real2Die", real2Die),
			new LuaMethod("canBeTarget", canBeTarget),
			new LuaMethod("getOOption", getOOption),
			new LuaMethod("calSummonProperty", calSummonProperty),
			new LuaMethod("SkillStart", SkillStart),
			new LuaMethod("OnSelfCreateCombEff", OnSelfCreateCombEff),
			new LuaMethod("DelAllOwnCombEff", DelAllOwnCombEff),
			new LuaMethod("Lock", Lock),
			new LuaMethod("Unlock", Unlock),
			new LuaMethod("setDark", setDark),
			new LuaMethod("setOutlineAnim", setOutlineAnim),
			new LuaMethod("setDropitemIdx", setDropitemIdx),
			new LuaMethod("getDropitemCount", getDropitemCount),
			new LuaMethod("showRender", showRender),
			new LuaMethod("freeRes", freeRes),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		// Each LuaField pairs a script-visible name with a getter and a setter. s_fAIDelayCell and
		// m_sID are static members of BaseUnitAI, so their accessors skip the instance lookup;
		// every other field needs a BaseUnitAI at stack slot 1.
		LuaField[] fields = new LuaField[]{
			new LuaField("trigerSkill", get_trigerSkill, set_trigerSkill),
			new LuaField("s_fAIDelayCell", get_s_fAIDelayCell, set_s_fAIDelayCell),
			new LuaField("m_sID", get_m_sID, set_m_sID),
			new LuaField("skillcd", get_skillcd, set_skillcd),
			new LuaField("m_savedTarget", get_m_savedTarget, set_m_savedTarget),
			new LuaField("LastAttTime", get_LastAttTime, set_LastAttTime),
			new LuaField("GroupSkillFnshTm", get_GroupSkillFnshTm, set_GroupSkillFnshTm),
			new LuaField("SnapColor", get_SnapColor, set_SnapColor),
			new LuaField("SnapAddtive", get_SnapAddtive, set_SnapAddtive),
			new LuaField("UnitName", get_UnitName, set_UnitName),
			new LuaField("IsSummon", get_IsSummon, set_IsSummon),
			new LuaField("SummonOwner", get_SummonOwner, set_SummonOwner),
			new LuaField("AutoDeadTm", get_AutoDeadTm, set_AutoDeadTm),
			new LuaField("SummonBornEff", get_SummonBornEff, set_SummonBornEff),
			new LuaField("SummonBornEffSc", get_SummonBornEffSc, set_SummonBornEffSc),
			new LuaField("IsDarked", get_IsDarked, set_IsDarked),
			new LuaField("IsBench", get_IsBench, set_IsBench),
		};

		// Publishes regs and fields under the global name "BaseUnitAI" for typeof(BaseUnitAI), and
		// passes typeof(BaseUnitAIBase) as the parent type of the registered class.
		LuaScriptMgr.RegisterLib(L, "BaseUnitAI", typeof(BaseUnitAI), regs, fields, typeof(BaseUnitAIBase));
	}

	/// <summary>
	/// The Type object that GetClassType pushes; it is computed once here rather than on every
	/// call.
	/// </summary>
	static Type classType = typeof(BaseUnitAI);
	/// <summary>
	/// MonoPInvokeCallback marks each callback as callable from native code, which ahead-of-time
	/// compiled Unity targets need before native Lua can invoke a static C# method through a
	/// delegate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBaseUnitAI(IntPtr L) {
		// BaseUnitAI.New reports this error instead of building an object, so a script cannot
		// create a BaseUnitAI through this library.
		LuaDLL.luaL_error(L, "BaseUnitAI class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the System.Type of BaseUnitAI; the return value of 1 tells Lua that one result
		// was left on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_trigerSkill(IntPtr L) {
		// Lua calls a field getter with the indexed object at slot 1 and the field name at slot 2.
		// GetLuaObject maps slot 1 back to its C# object, and the cast expects that object to be a
		// BaseUnitAI or null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		// A null v means slot 1 held no mapped BaseUnitAI. The error text is chosen by the Lua
		// type: a plain table gets "unknown member name", and anything else, typically nil, gets
		// "attempt to index … on a nil value".
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name trigerSkill");
			else
				LuaDLL.luaL_error(L, "attempt to index trigerSkill on a nil value");
		}
		// Pushes the TrigerSkillBase reference held by this unit; returning 1 makes it the single
		// result of the field read.
		LuaScriptMgr.Push(L, v.trigerSkill);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_s_fAIDelayCell(IntPtr L) {
		// s_fAIDelayCell is static, so slot 1 is never inspected and every BaseUnitAI object
		// reports the same value.
		LuaScriptMgr.Push(L, BaseUnitAI.s_fAIDelayCell);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_sID(IntPtr L) {
		// Like s_fAIDelayCell, m_sID belongs to the class rather than to an instance, so reading
		// it through any unit gives the same value.
		LuaScriptMgr.Push(L, BaseUnitAI.m_sID);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_skillcd(IntPtr L) {
		// Same lookup and null handling as get_trigerSkill; only the field name in the messages
		// and the member read differ.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name skillcd");
			else
				LuaDLL.luaL_error(L, "attempt to index skillcd on a nil value");
		}
		// Pushes this unit's float skillcd.
		LuaScriptMgr.Push(L, v.skillcd);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_savedTarget(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_savedTarget");
			else
				LuaDLL.luaL_error(L, "attempt to index m_savedTarget on a nil value");
		}
		// Pushes the GameObject this unit stores as m_savedTarget.
		LuaScriptMgr.Push(L, v.m_savedTarget);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LastAttTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LastAttTime");
			else
				LuaDLL.luaL_error(L, "attempt to index LastAttTime on a nil value");
		}
		// Pushes the float LastAttTime kept on this instance.
		LuaScriptMgr.Push(L, v.LastAttTime);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GroupSkillFnshTm(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GroupSkillFnshTm");
			else
				LuaDLL.luaL_error(L, "attempt to index GroupSkillFnshTm on a nil value");
		}
		// Pushes the float GroupSkillFnshTm of this unit.
		LuaScriptMgr.Push(L, v.GroupSkillFnshTm);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SnapColor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SnapColor");
			else
				LuaDLL.luaL_error(L, "attempt to index SnapColor on a nil value");
		}
		// Pushes the Color stored in SnapColor through the Push overload for Color.
		LuaScriptMgr.Push(L, v.SnapColor);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SnapAddtive(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SnapAddtive");
			else
				LuaDLL.luaL_error(L, "attempt to index SnapAddtive on a nil value");
		}
		// Pushes the boolean SnapAddtive.
		LuaScriptMgr.Push(L, v.SnapAddtive);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UnitName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UnitName");
			else
				LuaDLL.luaL_error(L, "attempt to index UnitName on a nil value");
		}
		// Pushes the string UnitName.
		LuaScriptMgr.Push(L, v.UnitName);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsSummon(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsSummon");
			else
				LuaDLL.luaL_error(L, "attempt to index IsSummon on a nil value");
		}
		// Pushes the boolean IsSummon; together with SummonOwner, AutoDeadTm, SummonBornEff and
		// SummonBornEffSc, it makes up the summon-related fields that are exposed here.
		LuaScriptMgr.Push(L, v.IsSummon);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SummonOwner(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SummonOwner");
			else
				LuaDLL.luaL_error(L, "attempt to index SummonOwner on a nil value");
		}
		// Pushes the GameObject stored as SummonOwner.
		LuaScriptMgr.Push(L, v.SummonOwner);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoDeadTm(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AutoDeadTm");
			else
				LuaDLL.luaL_error(L, "attempt to index AutoDeadTm on a nil value");
		}
		// Pushes the float AutoDeadTm.
		LuaScriptMgr.Push(L, v.AutoDeadTm);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SummonBornEff(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SummonBornEff");
			else
				LuaDLL.luaL_error(L, "attempt to index SummonBornEff on a nil value");
		}
		// Pushes the GameObject stored as SummonBornEff.
		LuaScriptMgr.Push(L, v.SummonBornEff);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SummonBornEffSc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SummonBornEffSc");
			else
				LuaDLL.luaL_error(L, "attempt to index SummonBornEffSc on a nil value");
		}
		// Pushes the float SummonBornEffSc.
		LuaScriptMgr.Push(L, v.SummonBornEffSc);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsDarked(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsDarked");
			else
				LuaDLL.luaL_error(L, "attempt to index IsDarked on a nil value");
		}
		// Pushes the boolean IsDarked. This is the plain field, so reading it does not call
		// setDark or any other method.
		LuaScriptMgr.Push(L, v.IsDarked);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsBench(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsBench");
			else
				LuaDLL.luaL_error(L, "attempt to index IsBench on a nil value");
		}
		// Pushes the boolean IsBench.
		LuaScriptMgr.Push(L, v.IsBench);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_trigerSkill(IntPtr L) {
		// Lua calls a field setter with the object at slot 1, the field name at slot 2 and the
		// assigned value at slot 3, which is why every setter reads index 3 for the value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name trigerSkill");
			else
				LuaDLL.luaL_error(L, "attempt to index trigerSkill on a nil value");
		}
		// GetUnityObject reads slot 3 as a TrigerSkillBase, and the cast stores that reference
		// directly in the field.
		v.trigerSkill = (TrigerSkillBase)LuaScriptMgr.GetUnityObject(L, 3, typeof(TrigerSkillBase));
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_s_fAIDelayCell(IntPtr L) {
		// The value arrives as a number and is narrowed to float, for example 0.1 is stored as the
		// nearest float. Because the field is static, the assignment affects every BaseUnitAI at
		// once.
		BaseUnitAI.s_fAIDelayCell = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_sID(IntPtr L) {
		// The number is cast to ulong, so a fractional value such as 12.9 is stored as 12. Callers
		// must pass a non-negative whole number, because a negative value has no ulong form.
		BaseUnitAI.m_sID = (ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_skillcd(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name skillcd");
			else
				LuaDLL.luaL_error(L, "attempt to index skillcd on a nil value");
		}
		// Narrows the Lua number at slot 3 to float before storing it in skillcd.
		v.skillcd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_savedTarget(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_savedTarget");
			else
				LuaDLL.luaL_error(L, "attempt to index m_savedTarget on a nil value");
		}
		// Reads slot 3 as a GameObject and stores it as this unit's saved target.
		v.m_savedTarget = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LastAttTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LastAttTime");
			else
				LuaDLL.luaL_error(L, "attempt to index LastAttTime on a nil value");
		}
		// The Lua number is narrowed to float. A large value, such as a long-running time, loses
		// precision in that conversion, because float keeps about seven significant digits.
		v.LastAttTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GroupSkillFnshTm(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GroupSkillFnshTm");
			else
				LuaDLL.luaL_error(L, "attempt to index GroupSkillFnshTm on a nil value");
		}
		// Stores the float GroupSkillFnshTm taken from slot 3.
		v.GroupSkillFnshTm = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SnapColor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SnapColor");
			else
				LuaDLL.luaL_error(L, "attempt to index SnapColor on a nil value");
		}
		// GetColor converts the Lua value at slot 3 into a UnityEngine.Color.
		v.SnapColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SnapAddtive(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SnapAddtive");
			else
				LuaDLL.luaL_error(L, "attempt to index SnapAddtive on a nil value");
		}
		// GetBoolean reads slot 3 as a boolean before storing it in SnapAddtive.
		v.SnapAddtive = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UnitName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UnitName");
			else
				LuaDLL.luaL_error(L, "attempt to index UnitName on a nil value");
		}
		// Takes the string at slot 3 through GetString.
		v.UnitName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsSummon(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsSummon");
			else
				LuaDLL.luaL_error(L, "attempt to index IsSummon on a nil value");
		}
		// Only the flag is written. Summon-related fields such as SummonOwner are separate fields
		// with their own setters.
		v.IsSummon = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SummonOwner(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SummonOwner");
			else
				LuaDLL.luaL_error(L, "attempt to index SummonOwner on a nil value");
		}
		// Reads slot 3 as a GameObject to become the summon owner.
		v.SummonOwner = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoDeadTm(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AutoDeadTm");
			else
				LuaDLL.luaL_error(L, "attempt to index AutoDeadTm on a nil value");
		}
		// Narrows slot 3 to float for AutoDeadTm.
		v.AutoDeadTm = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SummonBornEff(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SummonBornEff");
			else
				LuaDLL.luaL_error(L, "attempt to index SummonBornEff on a nil value");
		}
		// Reads slot 3 as a GameObject for SummonBornEff.
		v.SummonBornEff = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SummonBornEffSc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SummonBornEffSc");
			else
				LuaDLL.luaL_error(L, "attempt to index SummonBornEffSc on a nil value");
		}
		// Narrows slot 3 to float for SummonBornEffSc.
		v.SummonBornEffSc = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsDarked(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsDarked");
			else
				LuaDLL.luaL_error(L, "attempt to index IsDarked on a nil value");
		}
		// Assigns the field directly without calling setDark, so any visual work setDark may do is
		// not triggered by this assignment.
		v.IsDarked = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsBench(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BaseUnitAI v=(BaseUnitAI)o;
		if(v == null) {
			LuaTypes t=LuaDLL.lua_type(L, 1);
			if(t==LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsBench");
			else
				LuaDLL.luaL_error(L, "attempt to index IsBench on a nil value");
		}
		// Reads slot 3 as a boolean for IsBench.
		v.IsBench = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int resetAI(IntPtr L) {
		// A script call written as unit:resetAI(t, flag) puts three values on the stack, with self
		// counted as the first. CheckArgsCount checks for exactly 3 before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetUnityObjectSelf fetches the receiver from slot 1 and passes the class name
		// "BaseUnitAI" along with it. Every instance method below uses this same first step.
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.resetAI(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetFightStart(IntPtr L) {
		// Takes no arguments beyond self, so the expected count is 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		obj.SetFightStart();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setTeamType(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The enum is read with GetNetObject for BaseUnitAIBase.TeamType and then unboxed by the
		// cast.
		BaseUnitAIBase.TeamType arg0 = (BaseUnitAIBase.TeamType)LuaScriptMgr.GetNetObject(L, 2, typeof(BaseUnitAIBase.TeamType));
		obj.setTeamType(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int snap_one(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// Returns the snapshot value produced by snap_one and pushes it with PushObject, so the
		// script receives the stOnePlayerSnapshoot as an object.
		stOnePlayerSnapshoot o = obj.snap_one(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int snapshoots(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The first argument is truncated toward zero by the int cast, so 2.9 becomes 2 and -2.9
		// becomes -2. The float at slot 3 is passed as the second parameter.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.snapshoots(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int circleOutSnap(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Two floats are passed in stack order. Slot 2 becomes the first parameter of
		// circleOutSnap and slot 3 the second, so swapping them in Lua swaps their meaning.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.circleOutSnap(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Awake(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Lets a script call Awake on an existing unit with no arguments. Whatever it sets up is
		// decided by BaseUnitAI.Awake.
		obj.Awake();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setPosition(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// GetVector3 reads a Vector3 from slot 2; the call must have exactly two values on the
		// stack, self and the position.
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.setPosition(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getPostion(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// With var, the Push overload is chosen at compile time from the declared return type of
		// getPostion, so changing that return type also changes what Lua receives.
		var ret = obj.getPostion();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isMoving(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Returns whatever isMoving reports; one value is pushed.
		var ret = obj.isMoving();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isAttacking(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Same shape as isMoving: self only, one result.
		var ret = obj.isAttacking();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isCanNextWave(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Self only, one result pushed with the Push overload for the return type.
		var ret = obj.isCanNextWave();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int myUpdate(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// myUpdate takes one float after self. The number is narrowed from the Lua value, so a
		// call without it fails the count check instead of passing zero.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.myUpdate(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SummonForce2Die(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Takes no arguments and returns nothing to Lua.
		obj.SummonForce2Die();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCurrentRoleAttackBase(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The RoleAttackBase result is pushed through PushObject as a reference object.
		RoleAttackBase o = obj.GetCurrentRoleAttackBase();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCurrentSkillActionBase(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// GetCurrentSkillActionBase also returns a RoleAttackBase, so Lua receives the same kind
		// of object as from GetCurrentRoleAttackBase.
		RoleAttackBase o = obj.GetCurrentSkillActionBase();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCurrentUnitSkillBase(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Pushes the UnitSkillBase returned by the unit with PushObject.
		UnitSkillBase o = obj.GetCurrentUnitSkillBase();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPausedSameEffect(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Forwards with no arguments and no result. OnPlaySameEffect, which follows, is its
		// counterpart.
		obj.OnPausedSameEffect();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPlaySameEffect(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Forwards with no arguments and no result.
		obj.OnPlaySameEffect();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int modifySkillEffectsLayer(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Both numbers are cast to int, so 8.6 becomes 8. They are passed in order to
		// modifySkillEffectsLayer, and restoreSkillEff2ItsOwnLayer takes no arguments.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.modifySkillEffectsLayer(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int restoreSkillEff2ItsOwnLayer(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		obj.restoreSkillEff2ItsOwnLayer();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DestoryEffs(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Slot 2 must hold a wrapped .NET List<GameObject> read by GetNetObject, so a plain Lua
		// table does not fit this parameter; the boolean comes from slot 3.
		List<GameObject> arg0 = (List<GameObject>)LuaScriptMgr.GetNetObject(L, 2, typeof(List<GameObject>));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.DestoryEffs(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPausedAI(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Forwards with no arguments and no result. OnPlayAI is its counterpart.
		obj.OnPausedAI();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPlayAI(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		obj.OnPlayAI();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isTargetInRang(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Self only, one result.
		var ret = obj.isTargetInRang();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int idle(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// One boolean argument after self.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.idle(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setMoveDst(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Reads a Vector3 from slot 2 and passes it as the move destination.
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.setMoveDst(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getCurRoleAtt(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Pushes the RoleAttackBase from getCurRoleAtt; getNextRoleAtt below has the same shape.
		RoleAttackBase o = obj.getCurRoleAtt();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getNextRoleAtt(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		RoleAttackBase o = obj.getNextRoleAtt();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getRoleAtt(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Each of the three numbers is cast to byte. A value such as 3.7 becomes 3, so callers
		// should pass whole numbers from 0 to 255.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 3);
		byte arg2 = (byte)LuaScriptMgr.GetNumber(L, 4);
		RoleAttackBase o = obj.getRoleAtt(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int hasMoreEnemy(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Self only, one result. hasMoreFriend below has the same shape.
		var ret = obj.hasMoreEnemy();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int hasMoreFriend(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		var ret = obj.hasMoreFriend();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getEnemyList(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Returns the List<BaseUnitAI> itself as an object through PushObject; it is not converted
		// to a Lua table.
		List<BaseUnitAI> o = obj.getEnemyList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getTeamateList(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Same as getEnemyList, but for the unit's teammates.
		List<BaseUnitAI> o = obj.getTeamateList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isTargetPosOccupied(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Reads a position from slot 2 and a float from slot 3, then pushes the single result of
		// isTargetPosOccupied.
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		var ret = obj.isTargetPosOccupied(arg0, arg1);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DeadMe(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// The second argument is read as a GameObject through GetUnityObject; the float comes
		// first, at slot 2.
		GameObject arg1 = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		var ret = obj.DeadMe(arg0, arg1);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RestAIMov(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Forwards with no arguments and no result.
		obj.RestAIMov();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FindNearestEmy(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The int argument is truncated from the Lua number. FindNearestEmy pushes nothing, so a
		// script sees no result from this call.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.FindNearestEmy(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int interuptSkill(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// interuptSkill takes no arguments but returns a value, which is pushed as the single
		// result.
		var ret = obj.interuptSkill();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGridSelf(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// GetGridSelf is called, but no result is pushed and 0 is returned, so nothing it produces
		// reaches Lua through this call.
		obj.GetGridSelf();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShakeCamer(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Reads the string argument from slot 2 through GetLuaString.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ShakeCamer(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Hitme(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Slot 2 is read as a Bullet_tg Unity object and handed to Hitme.
		Bullet_tg arg0 = (Bullet_tg)LuaScriptMgr.GetUnityObject(L, 2, typeof(Bullet_tg));
		obj.Hitme(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DesLoopEffAtt(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Forwards with no arguments and no result.
		obj.DesLoopEffAtt();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EndSkill(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Forwards with no arguments and no result.
		obj.EndSkill();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetPlayerAnimi(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The int argument is truncated from the Lua number; for example, 2.0 passes as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetPlayerAnimi(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int switch2DeadAction(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The StateLogic.Enum_Dead value is read from slot 2 with GetNetObject and unboxed.
		StateLogic.Enum_Dead arg0 = (StateLogic.Enum_Dead)LuaScriptMgr.GetNetObject(L, 2, typeof(StateLogic.Enum_Dead));
		obj.switch2DeadAction(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int switch2VerigoAction(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Forwards with no arguments; switch2RunAction and switch2SpcIdleAction below have the
		// same shape.
		obj.switch2VerigoAction();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int switch2RunAction(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		obj.switch2RunAction();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int switch2SpcIdleAction(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		obj.switch2SpcIdleAction();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int canUseActiveSkill(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Self only, one result.
		var ret = obj.canUseActiveSkill();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int faceTarget(IntPtr L) {
		// faceTarget has two overloads on BaseUnitAI, and lua_gettop gives the total number of
		// values on the stack, including self, which picks between them.
		int count = LuaDLL.lua_gettop(L);

		// Three values, self plus a Vector3 and a boolean, select the position overload.
		if (count == 3) {
			BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
			Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.faceTarget(arg0, arg1);
			return 0;
		}
		else if (count == 4) {
			BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
			GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.faceTarget(arg0, arg1, arg2);
			return 0;
		}
		// Any other count, for example a call with only a position, ends in this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: BaseUnitAI.faceTarget");
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTheOneTg(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Slot 2 is read through GetNetObject as a RoleAttackBase reference, the same type
		// GetCurrentRoleAttackBase pushes.
		RoleAttackBase arg0 = (RoleAttackBase)LuaScriptMgr.GetNetObject(L, 2, typeof(RoleAttackBase));
		var ret = obj.GetTheOneTg(arg0);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetTargetList(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		RoleAttackBase arg0 = (RoleAttackBase)LuaScriptMgr.GetNetObject(L, 2, typeof(RoleAttackBase));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Takes a RoleAttackBase and an int, and pushes the resulting List<GameObject> as a single
		// object.
		List<GameObject> o = obj.SetTargetList(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int calDamageListBySkill(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		RoleAttackBase arg0 = (RoleAttackBase)LuaScriptMgr.GetNetObject(L, 2, typeof(RoleAttackBase));
		// Pushes the List<GameObject> from calDamageListBySkill as one object.
		List<GameObject> o = obj.calDamageListBySkill(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckInteruptSkill(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int argument is truncated from the Lua number, and the single result is pushed.
		var ret = obj.CheckInteruptSkill(arg0);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setRunEffect(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Slot 2 is read as a GameObject and passed to setRunEffect; enableRunEff below takes a
		// boolean instead.
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		obj.setRunEffect(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int enableRunEff(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.enableRunEff(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int playSkillEffect(IntPtr L) {
		// playSkillEffect is static on BaseUnitAI, so no receiver is read and slot 1 is already
		// the first argument; scripts call it with a dot, and four values are required.
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes compares the four stack values with the listed types, starting at slot 1.
		// Slot 3 must be a Lua table, which GetQuaternion then reads as the rotation.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string[]), typeof(GameObject), typeof(LuaTable), typeof(bool))) {
			string[] arg0 = LuaScriptMgr.GetArrayString(L, 1);
			GameObject arg1 = (GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 3);
			// lua_toboolean reads slot 4 directly, because CheckTypes has already matched it as a
			// boolean.
			bool arg3 = LuaDLL.lua_toboolean(L, 4);
			var ret = BaseUnitAI.playSkillEffect(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, ret);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(GameObject), typeof(GameObject), typeof(LuaTable), typeof(bool))) {
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			GameObject arg1 = (GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 3);
			bool arg3 = LuaDLL.lua_toboolean(L, 4);
			var ret = BaseUnitAI.playSkillEffect(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, ret);
			return 1;
		}
		// Reached when there are not four values, or when slot 1 matches neither a string array
		// nor a GameObject.
		LuaDLL.luaL_error(L, "invalid arguments to method: BaseUnitAI.playSkillEffect");
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isDead(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		var ret = obj.isDead();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isRealDead(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		var ret = obj.isRealDead();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EndSkillDaDuan(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		obj.EndSkillDaDuan();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PosDef2Transform(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// PosEff is read from slot 2 with GetNetObject, and the resulting Transform is pushed with
		// the Push overload for Unity objects.
		PosEff arg0 = (PosEff)LuaScriptMgr.GetNetObject(L, 2, typeof(PosEff));
		Transform o = obj.PosDef2Transform(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PosDef2Pos(IntPtr L) {
		// PosDef2Pos is static, so three values are expected with no receiver: a PosEff, a
		// BaseUnitAI read as an ordinary argument, and a Vector3, called as
		// BaseUnitAI.PosDef2Pos(p, unit, v).
		LuaScriptMgr.CheckArgsCount(L, 3);
		PosEff arg0 = (PosEff)LuaScriptMgr.GetNetObject(L, 1, typeof(PosEff));
		BaseUnitAI arg1 = (BaseUnitAI)LuaScriptMgr.GetUnityObject(L, 2, typeof(BaseUnitAI));
		Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
		var ret = BaseUnitAI.PosDef2Pos(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int calOrgBonePos(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Forwards with no arguments and no result.
		obj.calOrgBonePos();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getOrgBonePos(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		PosEff arg0 = (PosEff)LuaScriptMgr.GetNetObject(L, 2, typeof(PosEff));
		// Reads a PosEff from slot 2 and pushes the single result of getOrgBonePos.
		var ret = obj.getOrgBonePos(arg0);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addDeadBeChecked(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The second unit is read from slot 2 with GetUnityObject rather than GetUnityObjectSelf,
		// because it is an argument, not the receiver.
		BaseUnitAI arg0 = (BaseUnitAI)LuaScriptMgr.GetUnityObject(L, 2, typeof(BaseUnitAI));
		obj.addDeadBeChecked(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int canYourEnemyReal2Die(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Self only, one result.
		var ret = obj.canYourEnemyReal2Die();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int real2Die(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Forwards with no arguments and no result.
		obj.real2Die();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int canBeTarget(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Self only, one result.
		var ret = obj.canBeTarget();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getOOption(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The ObjectOption result is pushed with Push, not PushObject.
		ObjectOption o = obj.getOOption();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int calSummonProperty(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The GameObject comes from slot 2, and the number at slot 3 is cast to byte, so it should
		// be a whole number from 0 to 255.
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 3);
		obj.calSummonProperty(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SkillStart(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Four values are required: self, a UISprite, a GameObject and an int. The boolean result
		// of SkillStart is pushed back.
		UISprite arg0 = (UISprite)LuaScriptMgr.GetUnityObject(L, 2, typeof(UISprite));
		GameObject arg1 = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool o = obj.SkillStart(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSelfCreateCombEff(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		// Reads one GameObject from slot 2; DelAllOwnCombEff takes no arguments.
		obj.OnSelfCreateCombEff(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DelAllOwnCombEff(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		obj.DelAllOwnCombEff();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lock(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Lock and Unlock each take only self and push nothing.
		obj.Lock();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unlock(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		obj.Unlock();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setDark(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Reads one boolean from slot 2 and passes it to setDark.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.setDark(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setOutlineAnim(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// The three floats are passed in stack order to setOutlineAnim, so their order in the Lua
		// call is their order in the C# parameters.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.setOutlineAnim(arg0, arg1, arg2);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setDropitemIdx(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Both numbers are cast to byte, so 300 does not arrive as 300; callers should keep each
		// value from 0 to 255.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 3);
		obj.setDropitemIdx(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getDropitemCount(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Self only; pushes the count returned by getDropitemCount.
		var ret = obj.getDropitemCount();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int showRender(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Reads one boolean from slot 2 and passes it to showRender.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.showRender(arg0);
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int freeRes(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BaseUnitAI obj = (BaseUnitAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BaseUnitAI");
		// Forwards with no arguments and no result.
		obj.freeRes();
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		// Serves as the __eq metamethod, which Lua calls with the two operands of == at slots 1
		// and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null, so two such
		// values compare equal.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Because both sides are typed UnityEngine.Object, Unity's overloaded == is used, under
		// which a destroyed object also counts as equal to null.
		bool o = left == right;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
