/*
 * Exposes the MonoBehaviour-derived UnitySystemConf.BaseUnitAIBase to Lua scripts through
 * LuaInterface. Register builds a table of callable methods and a table of named fields, binds
 * each to a static callback in this class, and hands both to LuaScriptMgr.RegisterLib. Each
 * callback reads its inputs from numbered Lua stack slots, converts them to C# types, calls or
 * touches the unit, pushes any result, and returns how many values it left for Lua. Instance
 * getters find the unit in slot 1; setters also read the new value from slot 3. Register has to
 * run before any script uses the class, and the only shared state is the cached classType.
 */
using UnityEngine;
using System;
using LuaInterface;

public partial class UnitySystemConf_BaseUnitAIBaseWrap
{
	/// <summary>
	/// Type object resolved once when the class is first used and handed back unchanged by
	/// GetClassType, so Lua can get the C# type without another typeof lookup per call.
	/// </summary>
	static Type classType = typeof(UnitySystemConf.BaseUnitAIBase);

	/// <summary>
	/// Builds the Lua-visible surface of BaseUnitAIBase and registers it in one call; it keeps no
	/// state of its own, so calling it more than once only repeats the registration.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Method table: each string is the name Lua code calls and the delegate is the static
		// callback below that does the work. "New" points to a callback that always raises an
		// error, and "__eq" is the Lua equality metamethod, so comparing two wrapped units with ==
		// in Lua runs Lua_Eq instead of comparing userdata identity.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnFloatingEvent", OnFloatingEvent),
			new LuaMethod("OnPausedStart", OnPausedStart),
			new LuaMethod("OnPausedEnd", OnPausedEnd),
			new LuaMethod("isFloating", isFloating),
			new LuaMethod("OnFlyEnd", OnFlyEnd),
			new LuaMethod("TrunSelf", TrunSelf),
			new LuaMethod("Init", Init),
			new LuaMethod("Start", Start),
			new LuaMethod("SetStates", SetStates),
			new LuaMethod("GetUpGird", GetUpGird),
			new LuaMethod("StartEff_zhi", StartEff_zhi),
			new LuaMethod("changeUnit", changeUnit),
			new LuaMethod("getCurrentAniState", getCurrentAniState),
			new LuaMethod("isPlayingAnim", isPlayingAnim),
			new LuaMethod("playAnim", playAnim),
			new LuaMethod("getAnimation", getAnimation),
			new LuaMethod("New", _CreateUnitySystemConf_BaseUnitAIBase),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Field table: each entry names a member and gives its getter and setter callbacks. A null
		// third argument means no setter is registered, which makes the static UNIT_ constants,
		// gameGrid, renderObject, shadow, RotTform and FollowEffBind read-only from Lua. Adding a
		// field to the class is not enough to expose it; it needs an entry here and matching
		// callbacks.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("UNIT_NORMAL_ANIMA", get_UNIT_NORMAL_ANIMA, null),
			new LuaField("UNIT_ROTATION_ANIMA", get_UNIT_ROTATION_ANIMA, null),
			new LuaField("UNIT_RUN_ANIMA", get_UNIT_RUN_ANIMA, null),
			new LuaField("UNIT_WALK_ANIMA", get_UNIT_WALK_ANIMA, null),
			new LuaField("UNIT_CHASE_ANIMA", get_UNIT_CHASE_ANIMA, null),
			new LuaField("UNIT_ATTACK_ANIMA", get_UNIT_ATTACK_ANIMA, null),
			new LuaField("UNIT_DEAD_ANIMA", get_UNIT_DEAD_ANIMA, null),
			new LuaField("UNIT_BEATTACK_ANIMA", get_UNIT_BEATTACK_ANIMA, null),
			new LuaField("UNIT_SPECIALIDLE_ANIMA", get_UNIT_SPECIALIDLE_ANIMA, null),
			new LuaField("UNIT_FLYDOWN_ANIMA", get_UNIT_FLYDOWN_ANIMA, null),
			new LuaField("UNIT_FLYUP_ANIMA", get_UNIT_FLYUP_ANIMA, null),
			new LuaField("UNIT_FLYBEATTACK_ANIMA", get_UNIT_FLYBEATTACK_ANIMA, null),
			new LuaField("UNIT_FLYDOWNBLEND_ANIMA", get_UNIT_FLYDOWNBLEND_ANIMA, null),
			new LuaField("UNIT_BREAK_ANIMA", get_UNIT_BREAK_ANIMA, null),
			new LuaField("UNIT_BREAKDEAD_ANIMA", get_UNIT_BREAKDEAD_ANIMA, null),
			new LuaField("UNIT_CITYIDLE_ANIMA", get_UNIT_CITYIDLE_ANIMA, null),
			new LuaField("UNIT_NORMAL", get_UNIT_NORMAL, null),
			new LuaField("UNIT_ROTATION", get_UNIT_ROTATION, null),
			new LuaField("UNIT_RUN", get_UNIT_RUN, null),
			new LuaField("UNIT_CHASE", get_UNIT_CHASE, null),
			new LuaField("UNIT_ATTACK", get_UNIT_ATTACK, null),
			new LuaField("UNIT_ATTACK_LOOP", get_UNIT_ATTACK_LOOP, null),
			new LuaField("UNIT_DEAD", get_UNIT_DEAD, null),
			new LuaField("gameGrid", get_gameGrid, null),
			new LuaField("m_Pro", get_m_Pro, set_m_Pro),
			new LuaField("baseRs", get_baseRs, set_baseRs),
			new LuaField("role_se", get_role_se, set_role_se),
			new LuaField("rolegunsound", get_rolegunsound, set_rolegunsound),
			new LuaField("isRunSt", get_isRunSt, set_isRunSt),
			new LuaField("isAttack", get_isAttack, set_isAttack),
			new LuaField("monstertype", get_monstertype, set_monstertype),
			new LuaField("isOnceLife", get_isOnceLife, set_isOnceLife),
			new LuaField("posNum", get_posNum, set_posNum),
			new LuaField("unit_id", get_unit_id, set_unit_id),
			new LuaField("isSkill", get_isSkill, set_isSkill),
			new LuaField("isSkill_kill", get_isSkill_kill, set_isSkill_kill),
			new LuaField("unit_statues", get_unit_statues, set_unit_statues),
			new LuaField("skill_eff_list", get_skill_eff_list, set_skill_eff_list),
			new LuaField("se1", get_se1, set_se1),
			new LuaField("se2", get_se2, set_se2),
			new LuaField("se3", get_se3, set_se3),
			new LuaField("flystatue", get_flystatue, set_flystatue),
			new LuaField("player_pos", get_player_pos, set_player_pos),
			new LuaField("player_sort", get_player_sort, set_player_sort),
			new LuaField("myTeam", get_myTeam, set_myTeam),
			new LuaField("effSing", get_effSing, set_effSing),
			new LuaField("effAttStopTemp", get_effAttStopTemp, set_effAttStopTemp),
			new LuaField("loopEffAtt", get_loopEffAtt, set_loopEffAtt),
			new LuaField("closeCameraPX", get_closeCameraPX, set_closeCameraPX),
			new LuaField("closeCameraPY", get_closeCameraPY, set_closeCameraPY),
			new LuaField("closeCameraPZ", get_closeCameraPZ, set_closeCameraPZ),
			new LuaField("closeCameraRX", get_closeCameraRX, set_closeCameraRX),
			new LuaField("closeCameraRY", get_closeCameraRY, set_closeCameraRY),
			new LuaField("closeCameraRZ", get_closeCameraRZ, set_closeCameraRZ),
			new LuaField("closeCameraTime", get_closeCameraTime, set_closeCameraTime),
			new LuaField("cameraBk", get_cameraBk, set_cameraBk),
			new LuaField("attackType", get_attackType, set_attackType),
			new LuaField("currentGrid", get_currentGrid, set_currentGrid),
			new LuaField("gbt", get_gbt, set_gbt),
			new LuaField("tagob", get_tagob, set_tagob),
			new LuaField("player_forword", get_player_forword, set_player_forword),
			new LuaField("isON", get_isON, set_isON),
			new LuaField("isPaused", get_isPaused, set_isPaused),
			new LuaField("isFightSt", get_isFightSt, set_isFightSt),
			new LuaField("isTouchSkillState", get_isTouchSkillState, set_isTouchSkillState),
			new LuaField("eLockType", get_eLockType, set_eLockType),
			new LuaField("animation_time", get_animation_time, set_animation_time),
			new LuaField("animation_name", get_animation_name, set_animation_name),
			new LuaField("distanTp", get_distanTp, set_distanTp),
			new LuaField("offgird", get_offgird, set_offgird),
			new LuaField("animi_xi", get_animi_xi, set_animi_xi),
			new LuaField("isStartFrist", get_isStartFrist, set_isStartFrist),
			new LuaField("isZhengDui", get_isZhengDui, set_isZhengDui),
			new LuaField("renderObject", get_renderObject, null),
			new LuaField("shadow", get_shadow, null),
			new LuaField("bulletManager", get_bulletManager, set_bulletManager),
			new LuaField("moveTaget", get_moveTaget, set_moveTaget),
			new LuaField("m_StartEffs", get_m_StartEffs, set_m_StartEffs),
			new LuaField("RotTform", get_RotTform, null),
			new LuaField("FollowEffBind", get_FollowEffBind, null),
			new LuaField("ft1", get_ft1, set_ft1),
			new LuaField("ft2", get_ft2, set_ft2),
			new LuaField("ft3", get_ft3, set_ft3),
			new LuaField("m_mainColor", get_m_mainColor, set_m_mainColor),
			new LuaField("BornEffectID", get_BornEffectID, set_BornEffectID),
			new LuaField("BodyScale", get_BodyScale, set_BodyScale),
			new LuaField("isGunSkill", get_isGunSkill, set_isGunSkill),
			new LuaField("GunSklIdx", get_GunSklIdx, set_GunSklIdx),
		};

		// Registers everything under the dotted name Lua code uses, with MonoBehaviour named as
		// the parent type. The name string must stay in step with the typeof argument, because Lua
		// looks the class up by this string.
		LuaScriptMgr.RegisterLib(L, "UnitySystemConf.BaseUnitAIBase", typeof(UnitySystemConf.BaseUnitAIBase), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// The attribute marks a static method as a callback that native Lua code may call;
	/// ahead-of-time compiled platforms such as iOS need it for reverse P/Invoke, so every callback
	/// here carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnitySystemConf_BaseUnitAIBase(IntPtr L)
	{
        // Lua's "New" always ends here with an error, because a MonoBehaviour component is created
        // by Unity (for example through AddComponent) and not with a constructor. Scripts have to
        // get units from existing GameObjects.
        LuaDLL.luaL_error(L, "UnitySystemConf.BaseUnitAIBase class does not have a constructor function");
		// Zero results are reported to Lua; in the Lua C API luaL_error does not return normally,
		// so this line only matters if the error call comes back.
		return 0;
	}

	/// <summary>
	/// Pushes the cached System.Type of BaseUnitAIBase and reports one result, so Lua code can pass
	/// the type on to other bound APIs that take a Type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    /// <summary>
    /// Static constant getter: the value belongs to the class, so no instance is read from the
    /// stack and the same value is pushed whether Lua indexes the class table or an instance. It is
    /// read-only because Register gives it no setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_NORMAL_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_NORMAL_ANIMA);
		return 1;
	}

    /// <summary>
    /// Returns the static UNIT_ROTATION_ANIMA value; like the other UNIT_*_ANIMA getters it ignores
    /// every stack slot and always reports exactly one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_ROTATION_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_ROTATION_ANIMA);
		return 1;
	}

    /// <summary>
    /// Pushes the static UNIT_RUN_ANIMA; Push picks its overload from the C# type of the field, so
    /// Lua gets whatever Lua type that overload produces.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_RUN_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_RUN_ANIMA);
		return 1;
	}

    /// <summary>
    /// Read-only bridge to the static UNIT_WALK_ANIMA; there is no set_ counterpart, so assigning
    /// it from Lua has no registered setter to reach.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_WALK_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_WALK_ANIMA);
		return 1;
	}

    /// <summary>
    /// Pushes the static UNIT_CHASE_ANIMA without checking arguments; one value is left on the
    /// stack and reported by the return of 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_CHASE_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_CHASE_ANIMA);
		return 1;
	}

    /// <summary>
    /// Static getter for UNIT_ATTACK_ANIMA; it reads nothing from Lua, so it cannot fail on a nil
    /// or wrong-typed receiver.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_ATTACK_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_ATTACK_ANIMA);
		return 1;
	}

    /// <summary>
    /// Pushes the static UNIT_DEAD_ANIMA as a single result; read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_DEAD_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_DEAD_ANIMA);
		return 1;
	}

    /// <summary>
    /// Static getter for UNIT_BEATTACK_ANIMA, with the same shape as its neighbours: one push, one
    /// result, no stack reads.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_BEATTACK_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_BEATTACK_ANIMA);
		return 1;
	}

    /// <summary>
    /// Returns the static UNIT_SPECIALIDLE_ANIMA to Lua; no setter is registered for it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_SPECIALIDLE_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_SPECIALIDLE_ANIMA);
		return 1;
	}

    /// <summary>
    /// Pushes the static UNIT_FLYDOWN_ANIMA; it does not depend on any unit instance, so it works
    /// before Init or Start has run on any unit.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_FLYDOWN_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_FLYDOWN_ANIMA);
		return 1;
	}

    /// <summary>
    /// Static getter for UNIT_FLYUP_ANIMA; one value pushed, one result reported.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_FLYUP_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_FLYUP_ANIMA);
		return 1;
	}

    /// <summary>
    /// Pushes the static UNIT_FLYBEATTACK_ANIMA; read-only from Lua like every other UNIT_
    /// constant.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_FLYBEATTACK_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_FLYBEATTACK_ANIMA);
		return 1;
	}

    /// <summary>
    /// Static getter for UNIT_FLYDOWNBLEND_ANIMA; ignores the Lua stack and reports one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_FLYDOWNBLEND_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_FLYDOWNBLEND_ANIMA);
		return 1;
	}

    /// <summary>
    /// Pushes the static UNIT_BREAK_ANIMA as one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_BREAK_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_BREAK_ANIMA);
		return 1;
	}

    /// <summary>
    /// Static getter for UNIT_BREAKDEAD_ANIMA; no instance lookup, no setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_BREAKDEAD_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_BREAKDEAD_ANIMA);
		return 1;
	}

    /// <summary>
    /// Pushes the static UNIT_CITYIDLE_ANIMA, the last of the *_ANIMA getters registered in
    /// Register.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_CITYIDLE_ANIMA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_CITYIDLE_ANIMA);
		return 1;
	}

    /// <summary>
    /// First of the state getters without the _ANIMA suffix: pushes the static UNIT_NORMAL,
    /// read-only from Lua, with no instance needed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_NORMAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_NORMAL);
		return 1;
	}

    /// <summary>
    /// Pushes the static UNIT_ROTATION and reports one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_ROTATION(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_ROTATION);
		return 1;
	}

    /// <summary>
    /// Static getter for UNIT_RUN; unlike the animation constants, no UNIT_WALK counterpart is
    /// registered among these states.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_RUN(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_RUN);
		return 1;
	}

    /// <summary>
    /// Pushes the static UNIT_CHASE to Lua as one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_CHASE(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_CHASE);
		return 1;
	}

    /// <summary>
    /// Static getter for UNIT_ATTACK; it ignores the stack and cannot raise the nil-receiver error
    /// the instance getters raise.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_ATTACK(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_ATTACK);
		return 1;
	}

    /// <summary>
    /// Pushes the static UNIT_ATTACK_LOOP, the one state in this group with a loop variant.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_ATTACK_LOOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_ATTACK_LOOP);
		return 1;
	}

    /// <summary>
    /// Static getter for UNIT_DEAD; read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNIT_DEAD(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnitySystemConf.BaseUnitAIBase.UNIT_DEAD);
		return 1;
	}

    /// <summary>
    /// Static and read-only like the UNIT_ constants, but the value is cast to float first, so Push
    /// always takes its float overload and Lua receives a number whatever numeric type the field
    /// has.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gameGrid(IntPtr L)
	{
		LuaScriptMgr.Push(L, (float)UnitySystemConf.BaseUnitAIBase.gameGrid);
		return 1;
	}

    /// <summary>
    /// Instance getter. Slot 1 holds the receiver of the index operation; it is mapped back to the
    /// C# unit, checked for null, and m_Pro is pushed as one result. A non-null object of another
    /// class makes the cast on the next lines throw InvalidCastException instead of a Lua error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Pro(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		// A null lookup result means slot 1 did not resolve to a unit, and a Lua error is raised
		// before the field is touched.
		if (obj == null)
		{
			// The raw Lua type of slot 1 picks the message: a plain table is reported as an
			// unknown member name, anything else, nil included, as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_Pro");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index m_Pro on a nil value");
			}
		}

        // Pushes the HeroProperty reference as it stands; set_m_Pro reads it back through
        // GetUnityObject with the same type.
        LuaScriptMgr.Push(L, obj.m_Pro);
        return 1;
	}

    /// <summary>
    /// Instance getter for baseRs, with the same slot 1 lookup and null branch as get_m_Pro; it
    /// pushes the RoleStates reference that set_baseRs stores.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_baseRs(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name baseRs");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index baseRs on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.baseRs);
        return 1;
	}

    /// <summary>
    /// Pushes role_se as a Lua string; set_role_se takes it back through GetString, so the value
    /// can be read and written as text from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_role_se(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name role_se");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index role_se on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.role_se);
        return 1;
	}

    /// <summary>
    /// Instance getter for rolegunsound, the second string field; the null receiver check runs
    /// before any field access.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rolegunsound(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name rolegunsound");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index rolegunsound on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.rolegunsound);
        return 1;
	}

    /// <summary>
    /// Pushes isRunSt for the unit in slot 1. Its setter truncates Lua numbers to int, so reading
    /// back after assigning 1.7 gives 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isRunSt(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isRunSt");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isRunSt on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isRunSt);
        return 1;
	}

    /// <summary>
    /// Pushes the isAttack flag; set_isAttack stores it through GetBoolean, so Lua sees it as a
    /// boolean both ways.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isAttack(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isAttack");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isAttack on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isAttack);
        return 1;
	}

    /// <summary>
    /// Instance getter for monstertype; the value goes back to Lua as a number, and writes through
    /// set_monstertype are cut down to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_monstertype(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name monstertype");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index monstertype on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.monstertype);
        return 1;
	}

    /// <summary>
    /// Pushes the isOnceLife flag for the unit found in slot 1; errors out with the member name if
    /// that slot does not resolve.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isOnceLife(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isOnceLife");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isOnceLife on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isOnceLife);
        return 1;
	}

    /// <summary>
    /// Instance getter for posNum; values written from Lua come through an int cast, so fractions
    /// never reach the field through the binding.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_posNum(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name posNum");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index posNum on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.posNum);
        return 1;
	}

    /// <summary>
    /// Pushes unit_id for the receiver. As with the other int-backed fields, a Lua write of -2.9 is
    /// stored as -2, because the C# cast truncates toward zero.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unit_id(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name unit_id");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index unit_id on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.unit_id);
        return 1;
	}

    /// <summary>
    /// Instance getter for the isSkill flag; paired with set_isSkill.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isSkill(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isSkill");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isSkill on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isSkill);
        return 1;
	}

    /// <summary>
    /// Pushes isSkill_kill, a separate flag from isSkill with its own getter and setter pair.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isSkill_kill(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isSkill_kill");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isSkill_kill on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isSkill_kill);
        return 1;
	}

    /// <summary>
    /// Instance getter for unit_statues; its setter truncates Lua numbers to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unit_statues(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name unit_statues");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index unit_statues on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.unit_statues);
        return 1;
	}

    /// <summary>
    /// Uses PushObject rather than Push, so the List&lt;GameObject&gt; goes to Lua as a wrapped
    /// .NET object and not as a Lua table; Lua code changing the list through that wrapper changes
    /// the list the unit holds.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skill_eff_list(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name skill_eff_list");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index skill_eff_list on a nil value");
			}
		}

        LuaScriptMgr.PushObject(L, obj.skill_eff_list);
        return 1;
	}

    /// <summary>
    /// Pushes the se1 reference; set_se1 expects an AudioSource in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_se1(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name se1");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index se1 on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.se1);
        return 1;
	}

    /// <summary>
    /// Instance getter for se2, the second of three AudioSource fields with identical bindings.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_se2(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name se2");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index se2 on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.se2);
        return 1;
	}

    /// <summary>
    /// Pushes se3; like se1 and se2, a Lua write goes through GetUnityObject typed as AudioSource.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_se3(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name se3");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index se3 on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.se3);
        return 1;
	}

    /// <summary>
    /// Instance getter for flystatue; its setter stores Lua numbers through an int cast.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flystatue(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name flystatue");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index flystatue on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.flystatue);
        return 1;
	}

    /// <summary>
    /// Pushes player_pos as a number; despite the name it is written through an int cast in
    /// set_player_pos, not as a vector.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_player_pos(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name player_pos");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index player_pos on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.player_pos);
        return 1;
	}

    /// <summary>
    /// Instance getter for player_sort, written from Lua through an int cast.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_player_sort(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name player_sort");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index player_sort on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.player_sort);
        return 1;
	}

    /// <summary>
    /// Pushes effSing with PushObject, so Lua gets the same List&lt;GameObject&gt; instance the
    /// unit holds and not a copy into a table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_effSing(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name effSing");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index effSing on a nil value");
			}
		}

        LuaScriptMgr.PushObject(L, obj.effSing);
        return 1;
	}

    /// <summary>
    /// Instance getter for effAttStopTemp; the list is wrapped with PushObject like the other
    /// GameObject lists.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_effAttStopTemp(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name effAttStopTemp");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index effAttStopTemp on a nil value");
			}
		}

        LuaScriptMgr.PushObject(L, obj.effAttStopTemp);
        return 1;
	}

    /// <summary>
    /// Pushes loopEffAtt as a wrapped List&lt;GameObject&gt;; replacing it from Lua needs
    /// set_loopEffAtt, which expects that exact list type in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loopEffAtt(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name loopEffAtt");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index loopEffAtt on a nil value");
			}
		}

        LuaScriptMgr.PushObject(L, obj.loopEffAtt);
        return 1;
	}

    /// <summary>
    /// First of seven camera fields read one at a time. This pushes closeCameraPX; the setter
    /// narrows the Lua number to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeCameraPX(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraPX");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraPX on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.closeCameraPX);
        return 1;
	}

    /// <summary>
    /// Instance getter for closeCameraPY; a Lua write is narrowed to float, so a value such as 0.1
    /// comes back as the nearest float and not the exact double.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeCameraPY(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraPY");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraPY on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.closeCameraPY);
        return 1;
	}

    /// <summary>
    /// Pushes closeCameraPZ, the third component of the same camera triple.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeCameraPZ(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraPZ");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraPZ on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.closeCameraPZ);
        return 1;
	}

    /// <summary>
    /// Instance getter for closeCameraRX, the first of three components read and written one at a
    /// time and not as one Vector3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeCameraRX(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraRX");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraRX on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.closeCameraRX);
        return 1;
	}

    /// <summary>
    /// Pushes closeCameraRY; written back through a float cast.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeCameraRY(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraRY");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraRY on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.closeCameraRY);
        return 1;
	}

    /// <summary>
    /// Instance getter for closeCameraRZ, the last component of its triple.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeCameraRZ(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraRZ");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraRZ on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.closeCameraRZ);
        return 1;
	}

    /// <summary>
    /// Pushes closeCameraTime, stored through a float cast like the other camera fields.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeCameraTime(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraTime");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraTime on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.closeCameraTime);
        return 1;
	}

    /// <summary>
    /// Instance getter for cameraBk; it is a string field, assigned from Lua with GetString.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cameraBk(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name cameraBk");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index cameraBk on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.cameraBk);
        return 1;
	}

    /// <summary>
    /// Pushes attackType; set_attackType cuts Lua numbers down to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attackType(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name attackType");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index attackType on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.attackType);
        return 1;
	}

    /// <summary>
    /// Instance getter for currentGrid. Unlike most numeric fields here it is written through a
    /// float cast, so fractional values survive a round trip.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currentGrid(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name currentGrid");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index currentGrid on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.currentGrid);
        return 1;
	}

    /// <summary>
    /// Pushes the gbt reference; its setter takes a GameObject from slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gbt(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name gbt");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index gbt on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.gbt);
        return 1;
	}

    /// <summary>
    /// Instance getter for tagob, another GameObject-typed field written through GetUnityObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tagob(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name tagob");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index tagob on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.tagob);
        return 1;
	}

    /// <summary>
    /// Pushes player_forword; set_player_forword reads a Vector3 from Lua with GetVector3, so this
    /// is the one vector-valued field in the binding.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_player_forword(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name player_forword");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index player_forword on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.player_forword);
        return 1;
	}

    /// <summary>
    /// Instance getter for the isON flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isON(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isON");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isON on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isON);
        return 1;
	}

    /// <summary>
    /// Pushes isPaused. Assigning it from Lua only stores the flag; the OnPausedStart and
    /// OnPausedEnd bindings are separate calls and are not triggered by the setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isPaused(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isPaused");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isPaused on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isPaused);
        return 1;
	}

    /// <summary>
    /// Instance getter for isFightSt, a boolean field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isFightSt(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isFightSt");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isFightSt on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isFightSt);
        return 1;
	}

    /// <summary>
    /// Pushes the isTouchSkillState flag for the unit in slot 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isTouchSkillState(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isTouchSkillState");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isTouchSkillState on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isTouchSkillState);
        return 1;
	}

    /// <summary>
    /// Instance getter for animation_time, written from Lua through a float cast.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_animation_time(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name animation_time");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index animation_time on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.animation_time);
        return 1;
	}

    /// <summary>
    /// Pushes animation_name as a string. It is only a stored field, separate from the playAnim and
    /// isPlayingAnim calls that take a clip name argument.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_animation_name(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name animation_name");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index animation_name on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.animation_name);
        return 1;
	}

    /// <summary>
    /// Instance getter for distanTp, float-backed through its setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_distanTp(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name distanTp");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index distanTp on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.distanTp);
        return 1;
	}

    /// <summary>
    /// Pushes offgird; its setter narrows to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_offgird(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name offgird");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index offgird on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.offgird);
        return 1;
	}

    /// <summary>
    /// Instance getter for animi_xi; float through its setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_animi_xi(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name animi_xi");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index animi_xi on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.animi_xi);
        return 1;
	}

    /// <summary>
    /// Pushes the isStartFrist flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isStartFrist(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isStartFrist");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isStartFrist on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isStartFrist);
        return 1;
	}

    /// <summary>
    /// Instance getter for the isZhengDui flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isZhengDui(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isZhengDui");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isZhengDui on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isZhengDui);
        return 1;
	}

    /// <summary>
    /// Pushes the bulletManager reference; writes expect a GameObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bulletManager(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name bulletManager");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index bulletManager on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.bulletManager);
        return 1;
	}

    /// <summary>
    /// Instance getter for moveTaget, a GameObject-typed field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_moveTaget(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name moveTaget");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index moveTaget on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.moveTaget);
        return 1;
	}

    /// <summary>
    /// Pushes m_StartEffs with PushObject, so Lua works on the live list held by the unit.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_StartEffs(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_StartEffs");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index m_StartEffs on a nil value");
			}
		}

        LuaScriptMgr.PushObject(L, obj.m_StartEffs);
        return 1;
	}

    /// <summary>
    /// Instance getter for ft1; ft1, ft2 and ft3 are three GameObject fields with identical
    /// bindings.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ft1(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ft1");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index ft1 on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.ft1);
        return 1;
	}

    /// <summary>
    /// Pushes ft2 for the unit in slot 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ft2(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ft2");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index ft2 on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.ft2);
        return 1;
	}

    /// <summary>
    /// Instance getter for ft3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ft3(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ft3");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index ft3 on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.ft3);
        return 1;
	}

    /// <summary>
    /// Pushes m_mainColor; set_m_mainColor reads a Color from Lua through GetColor.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_mainColor(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_mainColor");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index m_mainColor on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.m_mainColor);
        return 1;
	}

    /// <summary>
    /// Instance getter for isGunSkill, paired with the int GunSklIdx field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isGunSkill(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isGunSkill");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isGunSkill on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.isGunSkill);
        return 1;
	}

    /// <summary>
    /// Pushes GunSklIdx; writes are truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GunSklIdx(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name GunSklIdx");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index GunSklIdx on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.GunSklIdx);
        return 1;
	}

    /// <summary>
    /// Read-only instance getter that wraps renderObject with PushObject; Register gives it no
    /// setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_renderObject(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name renderObject");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index renderObject on a nil value");
			}
		}

        LuaScriptMgr.PushObject(L, obj.renderObject);
        return 1;
	}

    /// <summary>
    /// Read-only instance getter for shadow, pushed with the plain Push overload.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shadow(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name shadow");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index shadow on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.shadow);
        return 1;
	}

    /// <summary>
    /// Read-only instance getter for RotTform; Lua can read it but cannot replace it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RotTform(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name RotTform");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index RotTform on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.RotTform);
        return 1;
	}

    /// <summary>
    /// Read-only instance getter for FollowEffBind.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FollowEffBind(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name FollowEffBind");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index FollowEffBind on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.FollowEffBind);
        return 1;
	}

    /// <summary>
    /// Pushes BornEffectID, written from Lua through an int cast.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BornEffectID(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name BornEffectID");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index BornEffectID on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.BornEffectID);
        return 1;
	}

    /// <summary>
    /// Instance getter for BodyScale; its setter narrows the Lua number to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BodyScale(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name BodyScale");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index BodyScale on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.BodyScale);
        return 1;
	}

    /// <summary>
    /// Setter called for assignments like unit.m_Pro = v. Slot 1 is the receiver and slot 3 the new
    /// value, following Lua's __newindex order of object, key, value; slot 2 is not read. It
    /// returns 0 because an assignment produces no value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Pro(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_Pro");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index m_Pro on a nil value");
			}
		}

		// GetUnityObject converts slot 3 to a HeroProperty with the declared type; the cast then
		// makes sure only that type gets into the field.
		obj.m_Pro = (HeroProperty)LuaScriptMgr.GetUnityObject(L, 3, typeof(HeroProperty));
        return 0;
	}

    /// <summary>
    /// Setter for baseRs: resolves the receiver with the same null checks as the getters, then
    /// reads slot 3 as a RoleStates.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_baseRs(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name baseRs");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index baseRs on a nil value");
			}
		}

		obj.baseRs = (RoleStates)LuaScriptMgr.GetUnityObject(L, 3, typeof(RoleStates));
        return 0;
	}

    /// <summary>
    /// Setter for role_se: slot 3 is read with GetString and stored as it is.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_role_se(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name role_se");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index role_se on a nil value");
			}
		}

		obj.role_se = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for rolegunsound: reads slot 3 as a string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rolegunsound(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name rolegunsound");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index rolegunsound on a nil value");
			}
		}

		obj.rolegunsound = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for isRunSt. GetNumber yields a double and the cast truncates toward zero, so 3.99
    /// becomes 3; numbers outside the int range are not range-checked here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isRunSt(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isRunSt");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isRunSt on a nil value");
			}
		}

		obj.isRunSt = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for isAttack: the value in slot 3 goes through GetBoolean before it is stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isAttack(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isAttack");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isAttack on a nil value");
			}
		}

		obj.isAttack = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for monstertype; same int truncation as isRunSt.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_monstertype(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name monstertype");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index monstertype on a nil value");
			}
		}

		obj.monstertype = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for the isOnceLife flag, read with GetBoolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isOnceLife(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isOnceLife");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isOnceLife on a nil value");
			}
		}

		obj.isOnceLife = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for posNum; slot 3 is truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_posNum(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name posNum");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index posNum on a nil value");
			}
		}

		obj.posNum = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for unit_id; a Lua value of 12.5 is stored as 12.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_unit_id(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name unit_id");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index unit_id on a nil value");
			}
		}

		obj.unit_id = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for isSkill through GetBoolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isSkill(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isSkill");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isSkill on a nil value");
			}
		}

		obj.isSkill = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for isSkill_kill through GetBoolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isSkill_kill(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isSkill_kill");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isSkill_kill on a nil value");
			}
		}

		obj.isSkill_kill = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for unit_statues, truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_unit_statues(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name unit_statues");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index unit_statues on a nil value");
			}
		}

		obj.unit_statues = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for skill_eff_list. GetNetObject is asked for a List&lt;GameObject&gt;, so slot 3
    /// must hold a wrapped list of that type; a plain Lua table is not turned into a list here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skill_eff_list(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name skill_eff_list");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index skill_eff_list on a nil value");
			}
		}

		obj.skill_eff_list = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
        return 0;
	}

    /// <summary>
    /// Setter for se1: slot 3 is fetched as an AudioSource.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_se1(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name se1");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index se1 on a nil value");
			}
		}

		obj.se1 = (AudioSource)LuaScriptMgr.GetUnityObject(L, 3, typeof(AudioSource));
        return 0;
	}

    /// <summary>
    /// Setter for se2, the same conversion as se1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_se2(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name se2");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index se2 on a nil value");
			}
		}

		obj.se2 = (AudioSource)LuaScriptMgr.GetUnityObject(L, 3, typeof(AudioSource));
        return 0;
	}

    /// <summary>
    /// Setter for se3, the same conversion as se1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_se3(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name se3");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index se3 on a nil value");
			}
		}

		obj.se3 = (AudioSource)LuaScriptMgr.GetUnityObject(L, 3, typeof(AudioSource));
        return 0;
	}

    /// <summary>
    /// Setter for flystatue, truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flystatue(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name flystatue");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index flystatue on a nil value");
			}
		}

		obj.flystatue = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for player_pos; slot 3 is a number cut down to int, not a vector.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_player_pos(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name player_pos");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index player_pos on a nil value");
			}
		}

		obj.player_pos = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for player_sort, truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_player_sort(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name player_sort");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index player_sort on a nil value");
			}
		}

		obj.player_sort = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}
    /// <summary>
    /// Getter for myTeam, placed among the setters but built like every other instance getter; it
    /// pushes the nested TeamType enum value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_myTeam(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name myTeam");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index myTeam on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.myTeam);
        return 1;
	}

    /// <summary>
    /// Setter for myTeam: GetNetObject fetches slot 3 as a TeamType and it is unboxed, so slot 3
    /// must already hold that enum type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_myTeam(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name myTeam");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index myTeam on a nil value");
			}
		}

		obj.myTeam = (UnitySystemConf.BaseUnitAIBase.TeamType)LuaScriptMgr.GetNetObject(L, 3, typeof(UnitySystemConf.BaseUnitAIBase.TeamType));
        return 0;
	}

    /// <summary>
    /// Setter for effSing; slot 3 must be a wrapped List&lt;GameObject&gt;.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_effSing(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name effSing");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index effSing on a nil value");
			}
		}

		obj.effSing = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
        return 0;
	}

    /// <summary>
    /// Setter for effAttStopTemp, expecting the same list type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_effAttStopTemp(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name effAttStopTemp");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index effAttStopTemp on a nil value");
			}
		}

		obj.effAttStopTemp = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
        return 0;
	}

    /// <summary>
    /// Setter for loopEffAtt, expecting the same list type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loopEffAtt(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name loopEffAtt");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index loopEffAtt on a nil value");
			}
		}

		obj.loopEffAtt = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
        return 0;
	}

    /// <summary>
    /// Setter for closeCameraPX: the Lua double is narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeCameraPX(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraPX");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraPX on a nil value");
			}
		}

		obj.closeCameraPX = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for closeCameraPY, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeCameraPY(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraPY");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraPY on a nil value");
			}
		}

		obj.closeCameraPY = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for closeCameraPZ, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeCameraPZ(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraPZ");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraPZ on a nil value");
			}
		}

		obj.closeCameraPZ = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for closeCameraRX, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeCameraRX(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraRX");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraRX on a nil value");
			}
		}

		obj.closeCameraRX = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for closeCameraRY, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeCameraRY(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraRY");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraRY on a nil value");
			}
		}

		obj.closeCameraRY = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for closeCameraRZ, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeCameraRZ(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraRZ");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraRZ on a nil value");
			}
		}

		obj.closeCameraRZ = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for closeCameraTime, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeCameraTime(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name closeCameraTime");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index closeCameraTime on a nil value");
			}
		}

		obj.closeCameraTime = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for cameraBk; slot 3 is read as a string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cameraBk(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name cameraBk");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index cameraBk on a nil value");
			}
		}

		obj.cameraBk = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for attackType, truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attackType(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name attackType");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index attackType on a nil value");
			}
		}

		obj.attackType = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for currentGrid; narrowed to float, so 1.5 stays 1.5 where an int field would store
    /// 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currentGrid(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name currentGrid");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index currentGrid on a nil value");
			}
		}

		obj.currentGrid = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for gbt; slot 3 is fetched as a GameObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gbt(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name gbt");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index gbt on a nil value");
			}
		}

		obj.gbt = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}

    /// <summary>
    /// Setter for tagob; slot 3 is fetched as a GameObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tagob(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name tagob");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index tagob on a nil value");
			}
		}

		obj.tagob = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}

    /// <summary>
    /// Setter for player_forword: GetVector3 converts the Lua value in slot 3 into a
    /// UnityEngine.Vector3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_player_forword(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name player_forword");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index player_forword on a nil value");
			}
		}

		obj.player_forword = LuaScriptMgr.GetVector3(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for the isON flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isON(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isON");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isON on a nil value");
			}
		}

		obj.isON = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for isPaused; it only writes the field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isPaused(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isPaused");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isPaused on a nil value");
			}
		}

		obj.isPaused = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for the isFightSt flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isFightSt(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isFightSt");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isFightSt on a nil value");
			}
		}

		obj.isFightSt = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for the isTouchSkillState flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isTouchSkillState(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isTouchSkillState");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isTouchSkillState on a nil value");
			}
		}

		obj.isTouchSkillState = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Getter for eLockType, kept next to its setter; it pushes the CharLockType enum value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eLockType(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name eLockType");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index eLockType on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.eLockType);
        return 1;
	}

    /// <summary>
    /// Setter for eLockType: slot 3 is fetched as a CharLockType and unboxed, the same pattern as
    /// myTeam.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eLockType(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name eLockType");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index eLockType on a nil value");
			}
		}

		obj.eLockType = (CharLockType)LuaScriptMgr.GetNetObject(L, 3, typeof(CharLockType));
        return 0;
	}

    /// <summary>
    /// Setter for animation_time, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_animation_time(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name animation_time");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index animation_time on a nil value");
			}
		}

		obj.animation_time = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for animation_name; slot 3 is read as a string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_animation_name(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name animation_name");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index animation_name on a nil value");
			}
		}

		obj.animation_name = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for distanTp, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_distanTp(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name distanTp");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index distanTp on a nil value");
			}
		}

		obj.distanTp = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for offgird, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_offgird(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name offgird");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index offgird on a nil value");
			}
		}

		obj.offgird = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for animi_xi, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_animi_xi(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name animi_xi");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index animi_xi on a nil value");
			}
		}

		obj.animi_xi = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for the isStartFrist flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isStartFrist(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isStartFrist");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isStartFrist on a nil value");
			}
		}

		obj.isStartFrist = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for the isZhengDui flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isZhengDui(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isZhengDui");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isZhengDui on a nil value");
			}
		}

		obj.isZhengDui = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for bulletManager; slot 3 is fetched as a GameObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bulletManager(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name bulletManager");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index bulletManager on a nil value");
			}
		}

		obj.bulletManager = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}

    /// <summary>
    /// Setter for moveTaget; slot 3 is fetched as a GameObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_moveTaget(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name moveTaget");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index moveTaget on a nil value");
			}
		}

		obj.moveTaget = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}

    /// <summary>
    /// Setter for m_StartEffs; slot 3 must be a wrapped List&lt;GameObject&gt;.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_StartEffs(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_StartEffs");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index m_StartEffs on a nil value");
			}
		}

		obj.m_StartEffs = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
        return 0;
	}

    /// <summary>
    /// Setter for ft1; slot 3 is fetched as a GameObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ft1(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ft1");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index ft1 on a nil value");
			}
		}

		obj.ft1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}

    /// <summary>
    /// Setter for ft2; slot 3 is fetched as a GameObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ft2(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ft2");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index ft2 on a nil value");
			}
		}

		obj.ft2 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}

    /// <summary>
    /// Setter for ft3; slot 3 is fetched as a GameObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ft3(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ft3");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index ft3 on a nil value");
			}
		}

		obj.ft3 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}

    /// <summary>
    /// Setter for m_mainColor: GetColor converts slot 3 into a UnityEngine.Color.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_mainColor(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_mainColor");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index m_mainColor on a nil value");
			}
		}

		obj.m_mainColor = LuaScriptMgr.GetColor(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for the isGunSkill flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isGunSkill(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name isGunSkill");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index isGunSkill on a nil value");
			}
		}

		obj.isGunSkill = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for GunSklIdx, truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GunSklIdx(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name GunSklIdx");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index GunSklIdx on a nil value");
			}
		}

		obj.GunSklIdx = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for BornEffectID, truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BornEffectID(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name BornEffectID");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index BornEffectID on a nil value");
			}
		}

		obj.BornEffectID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

    /// <summary>
    /// Setter for BodyScale, narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BodyScale(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name BodyScale");
			}
			else
			{
            	LuaDLL.luaL_error(L, "attempt to index BodyScale on a nil value");
			}
		}

		obj.BodyScale = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

	/// <summary>
	/// Method binding, called from Lua as unit:OnFloatingEvent(). CheckArgsCount counts the
	/// receiver as well, so exactly one argument is allowed; GetUnityObjectSelf fetches slot 1 as
	/// the unit, using the class name string for its error message. It returns 0 because the call
	/// gives Lua nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFloatingEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.OnFloatingEvent();
		return 0;
	}

	/// <summary>
	/// Forwards a colon call unit:OnPausedStart() with no extra arguments; one stack value in all,
	/// the receiver.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPausedStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.OnPausedStart();
		return 0;
	}

	/// <summary>
	/// Forwards unit:OnPausedEnd(), the counterpart of OnPausedStart; also zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPausedEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.OnPausedEnd();
		return 0;
	}

	/// <summary>
	/// Calls isFloating on the receiver and pushes the bool, so Lua gets true or false as a single
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isFloating(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		bool o = obj.isFloating();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards unit:OnFlyEnd() with no arguments beyond the receiver.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFlyEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.OnFlyEnd();
		return 0;
	}

	/// <summary>
	/// Forwards unit:TrunSelf(); only the receiver is on the stack, and nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TrunSelf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.TrunSelf();
		return 0;
	}

	/// <summary>
	/// Forwards unit:Init(main). The count of 2 is the receiver plus the argument; slot 2 is
	/// fetched as a BetterMain and passed on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		BetterMain arg0 = (BetterMain)LuaScriptMgr.GetUnityObject(L, 2, typeof(BetterMain));
		obj.Init(arg0);
		return 0;
	}

	/// <summary>
	/// Exposes the unit's Start method so Lua can call it directly with the receiver as the only
	/// argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.Start();
		return 0;
	}

	/// <summary>
	/// Forwards unit:SetStates(n): the number in slot 2 is truncated to int first, so
	/// SetStates(2.7) passes 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStates(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetStates(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards unit:GetUpGird() with only the receiver; no value is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUpGird(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		obj.GetUpGird();
		return 0;
	}

	/// <summary>
	/// Forwards unit:StartEff_zhi(a, b). Three stack values are needed, the receiver and two
	/// GameObjects in slots 2 and 3, kept in that order; the GameObject it returns is pushed as the
	/// single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartEff_zhi(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject o = obj.StartEff_zhi(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards unit:changeUnit(name, value): slot 2 is read as a Lua string and slot 3 narrowed to
	/// float, and the GameObject returned is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int changeUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.GameObject o = obj.changeUnit(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Calls getCurrentAniState and pushes the AnimationState it returns as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getCurrentAniState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		AnimationState o = obj.getCurrentAniState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards unit:isPlayingAnim(name) with the string from slot 2 and pushes the resulting bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isPlayingAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.isPlayingAnim(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards unit:playAnim(name, mode). Slot 3 is fetched as a UnityEngine.WrapMode through
	/// GetNetObject, so it must already hold that enum type; the bool that playAnim returns is
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int playAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.WrapMode arg1 = (UnityEngine.WrapMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.WrapMode));
		bool o = obj.playAnim(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Calls getAnimation and pushes the Animation component it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnitySystemConf.BaseUnitAIBase obj = (UnitySystemConf.BaseUnitAIBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnitySystemConf.BaseUnitAIBase");
		Animation o = obj.getAnimation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Handler for Lua's == on wrapped units. Both operands are cast with "as", so anything that is
	/// not a UnityEngine.Object becomes null. The comparison then uses Unity's overloaded ==, under
	/// which a destroyed object equals null; two destroyed units, or a destroyed unit and a
	/// non-Unity value, therefore compare as equal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
