/*
 * Exposes HeroProperty objects to Lua scripts through LuaInterface. Register builds a method table
 * and a field table of static callbacks and hands both to LuaScriptMgr.RegisterLib under the Lua
 * name HeroProperty. Every field callback has the same shape: fetch the object at stack index 1,
 * raise a Lua error if it did not resolve, then either push the field (getter, one result) or
 * overwrite it from stack index 3 (setter, no results). Setters convert their input in one of four
 * ways: Lua numbers through int or float casts, strings with GetString, flags with GetBoolean, and
 * arrays with GetArrayNumber<float>. Register must run on a Lua state before scripts touch
 * HeroProperty, and the only shared state is the static classType.
 */
using System;
using UnityEngine;
using LuaInterface;

public partial class HeroPropertyWrap
{
	/// <summary>
	/// Cached Type of HeroProperty. GetClassType pushes this same instance on every call, so Lua
	/// always receives one Type object and never a fresh typeof lookup.
	/// </summary>
	static Type classType = typeof(HeroProperty);

	/// <summary>
	/// Must run on a Lua state before any script uses HeroProperty. It pairs each Lua-visible name
	/// with one of the static callbacks below and publishes everything in a single RegisterLib
	/// call. A name absent from these two arrays is not bound by this wrapper.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Method table. InitPro and Count forward to the instance methods, New maps to a callback
		// that always raises a Lua error, and GetClassType hands back classType. The __eq entry
		// installs Lua_Eq as the equality metamethod that Lua's == operator uses.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitPro", InitPro),
			new LuaMethod("Count", Count),
			new LuaMethod("New", _CreateHeroProperty),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Field table. Each entry ties a Lua key to a getter that pushes one value and a setter
		// that reads the new value from stack index 3. Renaming a HeroProperty field means
		// changing the key string, both callback names and the field name inside their error
		// messages together.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("heroName", get_heroName, set_heroName),
			new LuaField("heroID", get_heroID, set_heroID),
			new LuaField("heroPic", get_heroPic, set_heroPic),
			new LuaField("heroUnitName", get_heroUnitName, set_heroUnitName),
			new LuaField("m_CraneProfeb", get_m_CraneProfeb, set_m_CraneProfeb),
			new LuaField("m_CraneScale", get_m_CraneScale, set_m_CraneScale),
			new LuaField("heroType", get_heroType, set_heroType),
			new LuaField("monsterType", get_monsterType, set_monsterType),
			new LuaField("m_beHurtType", get_m_beHurtType, set_m_beHurtType),
			new LuaField("PoseType", get_PoseType, set_PoseType),
			new LuaField("heroLevel", get_heroLevel, set_heroLevel),
			new LuaField("sex", get_sex, set_sex),
			new LuaField("m_BossStage", get_m_BossStage, set_m_BossStage),
			new LuaField("CampType", get_CampType, set_CampType),
			new LuaField("Nation", get_Nation, set_Nation),
			new LuaField("Family", get_Family, set_Family),
			new LuaField("Element", get_Element, set_Element),
			new LuaField("Weapon", get_Weapon, set_Weapon),
			new LuaField("curHP", get_curHP, set_curHP),
			new LuaField("curMP", get_curMP, set_curMP),
			new LuaField("m_originalPro", get_m_originalPro, set_m_originalPro),
			new LuaField("m_CurPro", get_m_CurPro, set_m_CurPro),
			new LuaField("BodyRetain", get_BodyRetain, set_BodyRetain),
			new LuaField("bePlayer", get_bePlayer, set_bePlayer),
			new LuaField("MpFullSum", get_MpFullSum, set_MpFullSum),
			new LuaField("m_HpGrowth", get_m_HpGrowth, set_m_HpGrowth),
			new LuaField("m_AttGrowth", get_m_AttGrowth, set_m_AttGrowth),
			new LuaField("m_LightDefGrowth", get_m_LightDefGrowth, set_m_LightDefGrowth),
			new LuaField("m_DarkDefGrowth", get_m_DarkDefGrowth, set_m_DarkDefGrowth),
			new LuaField("m_AttSpeed", get_m_AttSpeed, set_m_AttSpeed),
			new LuaField("m_Mp", get_m_Mp, set_m_Mp),
			new LuaField("m_MpTimeGrowth", get_m_MpTimeGrowth, set_m_MpTimeGrowth),
			new LuaField("m_MpTimeGrowthPer", get_m_MpTimeGrowthPer, set_m_MpTimeGrowthPer),
			new LuaField("m_Ability", get_m_Ability, set_m_Ability),
			new LuaField("m_Hp", get_m_Hp, set_m_Hp),
			new LuaField("m_Att", get_m_Att, set_m_Att),
			new LuaField("m_LightDef", get_m_LightDef, set_m_LightDef),
			new LuaField("m_DarkDef", get_m_DarkDef, set_m_DarkDef),
			new LuaField("m_LightThrough", get_m_LightThrough, set_m_LightThrough),
			new LuaField("m_DarkThrough", get_m_DarkThrough, set_m_DarkThrough),
			new LuaField("m_HitOdds", get_m_HitOdds, set_m_HitOdds),
			new LuaField("m_Dodge", get_m_Dodge, set_m_Dodge),
			new LuaField("m_Sorb", get_m_Sorb, set_m_Sorb),
			new LuaField("m_Crit", get_m_Crit, set_m_Crit),
			new LuaField("m_CritSub", get_m_CritSub, set_m_CritSub),
			new LuaField("m_CritMultAdd", get_m_CritMultAdd, set_m_CritMultAdd),
			new LuaField("m_CritMultSub", get_m_CritMultSub, set_m_CritMultSub),
			new LuaField("m_TreatAdd", get_m_TreatAdd, set_m_TreatAdd),
			new LuaField("m_BeTreatAdd", get_m_BeTreatAdd, set_m_BeTreatAdd),
			new LuaField("m_HpPer", get_m_HpPer, set_m_HpPer),
			new LuaField("m_AttPer", get_m_AttPer, set_m_AttPer),
			new LuaField("m_LightDefPer", get_m_LightDefPer, set_m_LightDefPer),
			new LuaField("m_DarkDefPer", get_m_DarkDefPer, set_m_DarkDefPer),
			new LuaField("m_LightHurtAdd", get_m_LightHurtAdd, set_m_LightHurtAdd),
			new LuaField("m_DarkHurtAdd", get_m_DarkHurtAdd, set_m_DarkHurtAdd),
			new LuaField("m_LightHurtSub", get_m_LightHurtSub, set_m_LightHurtSub),
			new LuaField("m_DarkHurtSub", get_m_DarkHurtSub, set_m_DarkHurtSub),
			new LuaField("m_FloatRes", get_m_FloatRes, set_m_FloatRes),
			new LuaField("m_SilenceRes", get_m_SilenceRes, set_m_SilenceRes),
			new LuaField("m_DizzyRes", get_m_DizzyRes, set_m_DizzyRes),
			new LuaField("m_PushRes", get_m_PushRes, set_m_PushRes),
			new LuaField("m_Block", get_m_Block, set_m_Block),
			new LuaField("m_RealDamage", get_m_RealDamage, set_m_RealDamage),
			new LuaField("m_BaseMp", get_m_BaseMp, set_m_BaseMp),
			new LuaField("m_HpPassGrowth", get_m_HpPassGrowth, set_m_HpPassGrowth),
			new LuaField("m_MpPassGrowth", get_m_MpPassGrowth, set_m_MpPassGrowth),
			new LuaField("m_HumanHurtAdd", get_m_HumanHurtAdd, set_m_HumanHurtAdd),
			new LuaField("m_BloodHurtAdd", get_m_BloodHurtAdd, set_m_BloodHurtAdd),
			new LuaField("m_WolfHurtAdd", get_m_WolfHurtAdd, set_m_WolfHurtAdd),
			new LuaField("m_DevilHurtAdd", get_m_DevilHurtAdd, set_m_DevilHurtAdd),
			new LuaField("m_HumanHurtSub", get_m_HumanHurtSub, set_m_HumanHurtSub),
			new LuaField("m_BloodHurtSub", get_m_BloodHurtSub, set_m_BloodHurtSub),
			new LuaField("m_WolfHurtSub", get_m_WolfHurtSub, set_m_WolfHurtSub),
			new LuaField("m_DevilHurtSub", get_m_DevilHurtSub, set_m_DevilHurtSub),
			new LuaField("KickOffRes", get_KickOffRes, set_KickOffRes),
			new LuaField("BitOffRes", get_BitOffRes, set_BitOffRes),
			new LuaField("ComboSuss", get_ComboSuss, set_ComboSuss),
			new LuaField("ComboRes", get_ComboRes, set_ComboRes),
			new LuaField("TotalHurtSub", get_TotalHurtSub, set_TotalHurtSub),
			new LuaField("ElementAdd1", get_ElementAdd1, set_ElementAdd1),
			new LuaField("ElementAdd2", get_ElementAdd2, set_ElementAdd2),
			new LuaField("ElementAdd3", get_ElementAdd3, set_ElementAdd3),
			new LuaField("ElementAdd4", get_ElementAdd4, set_ElementAdd4),
			new LuaField("ElementAdd5", get_ElementAdd5, set_ElementAdd5),
			new LuaField("ElementAdd6", get_ElementAdd6, set_ElementAdd6),
			new LuaField("ElementSub1", get_ElementSub1, set_ElementSub1),
			new LuaField("ElementSub2", get_ElementSub2, set_ElementSub2),
			new LuaField("ElementSub3", get_ElementSub3, set_ElementSub3),
			new LuaField("ElementSub4", get_ElementSub4, set_ElementSub4),
			new LuaField("ElementSub5", get_ElementSub5, set_ElementSub5),
			new LuaField("ElementSub6", get_ElementSub6, set_ElementSub6),
			new LuaField("maxHp", get_maxHp, set_maxHp),
			new LuaField("maxAtt", get_maxAtt, set_maxAtt),
			new LuaField("maxLightDef", get_maxLightDef, set_maxLightDef),
			new LuaField("maxDarkDef", get_maxDarkDef, set_maxDarkDef),
		};

		// Hands both tables to RegisterLib under the Lua name HeroProperty, with
		// typeof(HeroProperty) as the wrapped type and typeof(MonoBehaviour) given as its base
		// type.
		LuaScriptMgr.RegisterLib(L, "HeroProperty", typeof(HeroProperty), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// Bound to HeroProperty.New. It never produces an instance, so Lua code can only work with
	/// HeroProperty objects that C# code has already created and pushed into Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHeroProperty(IntPtr L)
	{
		// luaL_error raises a Lua error carrying this message and, per the Lua C API, does not
		// return to its caller.
		LuaDLL.luaL_error(L, "HeroProperty class does not have a constructor function");
		// Not reached in normal flow. The LuaCSFunction signature still requires an int result,
		// which would mean zero values pushed.
		return 0;
	}

	/// <summary>
	/// Gives Lua the System.Type for HeroProperty as a single result, taken from the cached
	/// classType field rather than recomputed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the shared classType, so repeated calls all hand Lua the same Type object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for heroName and the template every other getter follows. It resolves the object at
	/// stack index 1, raises a descriptive Lua error if that did not resolve, then pushes the field
	/// and reports one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroName(IntPtr L)
	{
		// Index 1 holds the Lua value being indexed. GetLuaObject turns it into the C# object it
		// stands for, or null when it maps to none.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast rather than as. A non-null object of some other type throws
		// InvalidCastException here instead of reaching the null branch below.
		HeroProperty obj = (HeroProperty)o;

		// Null means the indexed Lua value did not resolve to any object, for example nil or a
		// plain Lua table.
		if (obj == null)
		{
			// The Lua type at index 1 only chooses the wording of the error; both branches end in
			// a raised error.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table that is not a wrapped object gets the unknown-member message, so a script
			// that mistakes a table for a HeroProperty is told which key it asked for.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroName");
			}
			else
			{
				// Any other non-resolving value, nil included, gets the nil-index message naming
				// the field that was requested.
				LuaDLL.luaL_error(L, "attempt to index heroName on a nil value");
			}
		}

		// Reached only with a non-null obj, because both luaL_error calls above raise instead of
		// returning. The Push overload used is the one matching the declared type of heroName.
		LuaScriptMgr.Push(L, obj.heroName);
		// Exactly one value was pushed, so one result is reported back to Lua.
		return 1;
	}

	/// <summary>
	/// Returns heroID. set_heroID truncates toward zero on the way in, so a script that writes 7.8
	/// reads back 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.heroID);
		return 1;
	}

	/// <summary>
	/// Returns the heroPic string exactly as set_heroPic stored it from GetString; no conversion
	/// happens in either direction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroPic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroPic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroPic on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.heroPic);
		return 1;
	}

	/// <summary>
	/// Returns heroUnitName, the string last stored by set_heroUnitName or by C# code. Whatever the
	/// field holds, null included, goes to Push without substitution.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroUnitName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroUnitName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroUnitName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.heroUnitName);
		return 1;
	}

	/// <summary>
	/// Returns the m_CraneProfeb string. The Lua key must be spelled exactly m_CraneProfeb, because
	/// Register binds that literal to this callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CraneProfeb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CraneProfeb");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CraneProfeb on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_CraneProfeb);
		return 1;
	}

	/// <summary>
	/// Returns m_CraneScale. The setter narrows this field to float, so a script writing 0.1 reads
	/// back about 0.100000001 rather than 0.1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CraneScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CraneScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CraneScale on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_CraneScale);
		return 1;
	}

	/// <summary>
	/// Returns heroType. Because the setter casts to int, writing -2.9 reads back -2: the cast
	/// truncates toward zero instead of flooring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.heroType);
		return 1;
	}

	/// <summary>
	/// Returns monsterType as last stored. A script writing 3.999 through the setter gets 3, never
	/// 4, since no rounding is done.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_monsterType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name monsterType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index monsterType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.monsterType);
		return 1;
	}

	/// <summary>
	/// Returns m_beHurtType. The lower-case be appears in both the Lua key and the field; it is
	/// written through an int cast, so 0.5 reads back as 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_beHurtType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_beHurtType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_beHurtType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_beHurtType);
		return 1;
	}

	/// <summary>
	/// Returns PoseType. The setter stores an int cast of the Lua number, so 2.5 becomes 2 rather
	/// than a rounded 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PoseType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PoseType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PoseType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PoseType);
		return 1;
	}

	/// <summary>
	/// Returns heroLevel. The setter narrows it to float, not int, so a fractional level such as
	/// 1.5 survives the round trip exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.heroLevel);
		return 1;
	}

	/// <summary>
	/// Returns sex. Unlike the id-style fields it is written through a float cast, so 1.2 reads
	/// back as about 1.20000005 instead of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.sex);
		return 1;
	}

	/// <summary>
	/// Returns m_BossStage, written through an int cast; a stage of 4.7 sent from Lua is stored and
	/// read back as 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_BossStage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_BossStage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_BossStage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_BossStage);
		return 1;
	}

	/// <summary>
	/// Returns CampType. The int cast in the setter means -0.5 is stored as 0, the same as 0
	/// itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CampType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CampType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CampType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CampType);
		return 1;
	}

	/// <summary>
	/// Returns Nation, stored by the setter as an int; 10.0 and 10.9 both read back as 10.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Nation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Nation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Nation on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Nation);
		return 1;
	}

	/// <summary>
	/// Returns Family. Since the setter truncates, any value from 6 up to but not including 7 reads
	/// back as 6.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Family(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Family");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Family on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Family);
		return 1;
	}

	/// <summary>
	/// Returns Element, an int after the setter's cast. This is a single field, separate from the
	/// float fields ElementAdd1 to ElementAdd6 and ElementSub1 to ElementSub6 further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Element(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Element");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Element on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Element);
		return 1;
	}

	/// <summary>
	/// Returns Weapon as stored by the int-casting setter; writing 1.99 reads back 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Weapon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Weapon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Weapon on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Weapon);
		return 1;
	}

	/// <summary>
	/// Returns curHP. The setter narrows the Lua double to float, so 123456789 comes back as
	/// 123456792, the nearest float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name curHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index curHP on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.curHP);
		return 1;
	}

	/// <summary>
	/// Returns curMP after the setter's float narrowing; 16777217 is stored as 16777216 because a
	/// float cannot hold that integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curMP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name curMP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index curMP on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.curMP);
		return 1;
	}

	/// <summary>
	/// Returns the BodyRetain flag that set_BodyRetain stored via GetBoolean, or whatever C# code
	/// last assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BodyRetain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BodyRetain");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BodyRetain on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BodyRetain);
		return 1;
	}

	/// <summary>
	/// Returns bePlayer, the flag last written by set_bePlayer through GetBoolean or by C# code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bePlayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bePlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bePlayer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.bePlayer);
		return 1;
	}

	/// <summary>
	/// Returns MpFullSum. A value above float range written from Lua, such as 1e40, is stored as
	/// positive infinity by the setter's float cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MpFullSum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MpFullSum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MpFullSum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MpFullSum);
		return 1;
	}

	/// <summary>
	/// Returns m_HpGrowth, narrowed to float on the way in; 0.2 reads back as about 0.200000003.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HpGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HpGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HpGrowth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_HpGrowth);
		return 1;
	}

	/// <summary>
	/// Returns m_AttGrowth. A value that is exact in binary, such as 0.25, survives the setter's
	/// float cast unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_AttGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_AttGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_AttGrowth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_AttGrowth);
		return 1;
	}

	/// <summary>
	/// Returns m_LightDefGrowth after the float cast in its setter; 1/3 written from Lua reads back
	/// as about 0.333333343.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightDefGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightDefGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightDefGrowth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_LightDefGrowth);
		return 1;
	}

	/// <summary>
	/// Returns m_DarkDefGrowth, the dark counterpart of m_LightDefGrowth; writing 0.3 yields about
	/// 0.300000012 because of the float cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkDefGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkDefGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkDefGrowth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_DarkDefGrowth);
		return 1;
	}

	/// <summary>
	/// Returns m_AttSpeed; 1.1 written from Lua reads back as about 1.10000002 after the setter's
	/// float narrowing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_AttSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_AttSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_AttSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_AttSpeed);
		return 1;
	}

	/// <summary>
	/// Returns m_Mp. It is a separate field from curMP, m_BaseMp and MpFullSum, and each has its
	/// own getter and setter pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Mp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Mp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Mp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_Mp);
		return 1;
	}

	/// <summary>
	/// Returns m_MpTimeGrowth. A tiny value such as 1e-50 underflows to 0 in the setter's float
	/// cast and reads back as 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_MpTimeGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_MpTimeGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_MpTimeGrowth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_MpTimeGrowth);
		return 1;
	}

	/// <summary>
	/// Returns m_MpTimeGrowthPer, paired with m_MpTimeGrowth; 0.05 comes back as about
	/// 0.0500000007.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_MpTimeGrowthPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_MpTimeGrowthPer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_MpTimeGrowthPer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_MpTimeGrowthPer);
		return 1;
	}

	/// <summary>
	/// Returns m_Ability. NaN written from Lua, for example the result of 0/0, stays NaN through
	/// the float cast and reads back as NaN.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Ability(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Ability");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Ability on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_Ability);
		return 1;
	}

	/// <summary>
	/// Returns m_Hp, a field distinct from curHP and maxHp; writing 100.7 reads back about
	/// 100.699997.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Hp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Hp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Hp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_Hp);
		return 1;
	}

	/// <summary>
	/// Returns m_Att, distinct from maxAtt and m_AttPer; 3.3 written from Lua reads back as about
	/// 3.29999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Att(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Att");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Att on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_Att);
		return 1;
	}

	/// <summary>
	/// Returns m_LightDef. -1e40 from Lua overflows the float range and is stored as negative
	/// infinity.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightDef");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightDef on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_LightDef);
		return 1;
	}

	/// <summary>
	/// Returns m_DarkDef after float narrowing; 0.7 reads back as about 0.699999988.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkDef");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkDef on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_DarkDef);
		return 1;
	}

	/// <summary>
	/// Returns m_LightThrough. 33554433 is stored as 33554432, since floats near that size are
	/// spaced 4 apart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightThrough(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightThrough");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightThrough on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_LightThrough);
		return 1;
	}

	/// <summary>
	/// Returns m_DarkThrough; 0.6 written from Lua reads back as about 0.600000024.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkThrough(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkThrough");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkThrough on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_DarkThrough);
		return 1;
	}

	/// <summary>
	/// Returns m_HitOdds. The setter applies no clamp, so any Lua number, say 250 or -3, is stored
	/// as given after the float cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HitOdds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HitOdds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HitOdds on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_HitOdds);
		return 1;
	}

	/// <summary>
	/// Returns m_Dodge; 0.9 comes back as about 0.899999976 after the setter's float cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Dodge(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Dodge");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Dodge on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_Dodge);
		return 1;
	}

	/// <summary>
	/// Returns m_Sorb, which is also the exact spelling the Lua key must use; 0.15 reads back as
	/// about 0.150000006.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Sorb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Sorb");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Sorb on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_Sorb);
		return 1;
	}

	/// <summary>
	/// Returns m_Crit; 0.45 written from Lua reads back as about 0.449999988.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Crit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Crit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Crit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_Crit);
		return 1;
	}

	/// <summary>
	/// Returns m_CritSub; 0.35 reads back as about 0.349999994 after float narrowing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CritSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CritSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CritSub on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_CritSub);
		return 1;
	}

	/// <summary>
	/// Returns m_CritMultAdd; 1.5 is exact in binary and survives the float cast unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CritMultAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CritMultAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CritMultAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_CritMultAdd);
		return 1;
	}

	/// <summary>
	/// Returns m_CritMultSub; 0.55 becomes about 0.550000012 on the way in.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CritMultSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CritMultSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CritMultSub on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_CritMultSub);
		return 1;
	}

	/// <summary>
	/// Returns m_TreatAdd; 0.01 reads back as about 0.00999999978, slightly below the written
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_TreatAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_TreatAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_TreatAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_TreatAdd);
		return 1;
	}

	/// <summary>
	/// Returns m_BeTreatAdd, a separate field from m_TreatAdd; 2.2 reads back as about 2.20000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_BeTreatAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_BeTreatAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_BeTreatAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_BeTreatAdd);
		return 1;
	}

	/// <summary>
	/// Returns m_HpPer. This wrapper does no rescaling, so 12.34 is stored as about 12.3400002 and
	/// returned as such.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HpPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HpPer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HpPer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_HpPer);
		return 1;
	}

	/// <summary>
	/// Returns m_AttPer; 5.1 becomes about 5.0999999 after the float cast in set_m_AttPer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_AttPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_AttPer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_AttPer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_AttPer);
		return 1;
	}

	/// <summary>
	/// Returns m_LightDefPer; 0.125 is exact in binary and reads back unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightDefPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightDefPer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightDefPer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_LightDefPer);
		return 1;
	}

	/// <summary>
	/// Returns m_DarkDefPer; 99.9 reads back as about 99.9000015.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkDefPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkDefPer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkDefPer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_DarkDefPer);
		return 1;
	}

	/// <summary>
	/// Returns m_LightHurtAdd; 7.7 reads back as about 7.69999981.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightHurtAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_LightHurtAdd);
		return 1;
	}

	/// <summary>
	/// Returns m_DarkHurtAdd. 1000.1 reads back as about 1000.09998, since floats near 1000 are
	/// spaced about 0.00006 apart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkHurtAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_DarkHurtAdd);
		return 1;
	}

	/// <summary>
	/// Returns m_LightHurtSub. 4.0000001 written from Lua is stored as exactly 4, because the gap
	/// between floats near 4 is about 0.00000048.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_LightHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightHurtSub on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_LightHurtSub);
		return 1;
	}

	/// <summary>
	/// Returns m_DarkHurtSub. 1e39 exceeds the float maximum of about 3.4e38 and is stored as
	/// positive infinity.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DarkHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkHurtSub on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_DarkHurtSub);
		return 1;
	}

	/// <summary>
	/// Returns m_FloatRes; 0.75 is exact in binary and reads back unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_FloatRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_FloatRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_FloatRes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_FloatRes);
		return 1;
	}

	/// <summary>
	/// Returns m_SilenceRes. 1e-46 is below the smallest positive float and reads back as 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_SilenceRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_SilenceRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_SilenceRes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_SilenceRes);
		return 1;
	}

	/// <summary>
	/// Returns m_DizzyRes. 100000001 is stored as 100000000, since floats near 1e8 are spaced 8
	/// apart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DizzyRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DizzyRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DizzyRes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_DizzyRes);
		return 1;
	}

	/// <summary>
	/// Returns m_PushRes. 16777219 lies exactly halfway between two floats and rounds to the even
	/// one, 16777220.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_PushRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_PushRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_PushRes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_PushRes);
		return 1;
	}

	/// <summary>
	/// Returns m_Block. Whole numbers up to 16777216 are stored exactly, so 500 reads back as 500.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_Block(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Block");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Block on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_Block);
		return 1;
	}

	/// <summary>
	/// Returns m_RealDamage. Negative inputs keep their sign through the cast, so -0.1 reads back
	/// as about -0.100000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_RealDamage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_RealDamage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_RealDamage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_RealDamage);
		return 1;
	}

	/// <summary>
	/// Returns m_BaseMp, kept apart from m_Mp and curMP; 2.5 written from Lua reads back as exactly
	/// 2.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_BaseMp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_BaseMp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_BaseMp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_BaseMp);
		return 1;
	}

	/// <summary>
	/// Returns m_HpPassGrowth, separate from m_HpGrowth; 0.4 reads back as about 0.400000006.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HpPassGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HpPassGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HpPassGrowth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_HpPassGrowth);
		return 1;
	}

	/// <summary>
	/// Returns m_MpPassGrowth; 0.8 reads back as about 0.800000012.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_MpPassGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_MpPassGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_MpPassGrowth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_MpPassGrowth);
		return 1;
	}

	/// <summary>
	/// Returns m_HumanHurtAdd, first of the four HurtAdd fields alongside Blood, Wolf and Devil;
	/// 1.3 reads back as about 1.29999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HumanHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HumanHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HumanHurtAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_HumanHurtAdd);
		return 1;
	}

	/// <summary>
	/// Returns m_BloodHurtAdd; 1.7 reads back as about 1.70000005 after the setter's float cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_BloodHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_BloodHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_BloodHurtAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_BloodHurtAdd);
		return 1;
	}

	/// <summary>
	/// Returns m_WolfHurtAdd; 2.3 reads back as about 2.29999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_WolfHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_WolfHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_WolfHurtAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_WolfHurtAdd);
		return 1;
	}

	/// <summary>
	/// Returns m_DevilHurtAdd; 2.7 reads back as about 2.70000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DevilHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DevilHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DevilHurtAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_DevilHurtAdd);
		return 1;
	}

	/// <summary>
	/// Returns m_HumanHurtSub, the reduction counterpart of m_HumanHurtAdd; 0.65 reads back as
	/// about 0.649999976.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_HumanHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HumanHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HumanHurtSub on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_HumanHurtSub);
		return 1;
	}

	/// <summary>
	/// Returns m_BloodHurtSub; 0.85 reads back as about 0.850000024.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_BloodHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_BloodHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_BloodHurtSub on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_BloodHurtSub);
		return 1;
	}

	/// <summary>
	/// Returns m_WolfHurtSub; 0.95 reads back as about 0.949999988.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_WolfHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_WolfHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_WolfHurtSub on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_WolfHurtSub);
		return 1;
	}

	/// <summary>
	/// Returns m_DevilHurtSub; 0.04 reads back as about 0.0399999991.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_DevilHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DevilHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DevilHurtSub on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_DevilHurtSub);
		return 1;
	}

	/// <summary>
	/// Returns KickOffRes. It has no m_ prefix, so the Lua key is KickOffRes exactly; 0.12 reads
	/// back as about 0.119999997.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KickOffRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name KickOffRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index KickOffRes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.KickOffRes);
		return 1;
	}

	/// <summary>
	/// Returns BitOffRes; 0.22 reads back as about 0.219999999 after float narrowing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BitOffRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BitOffRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BitOffRes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BitOffRes);
		return 1;
	}

	/// <summary>
	/// Returns ComboSuss, the key spelled exactly as registered; 0.33 reads back as about
	/// 0.330000013.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ComboSuss(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ComboSuss");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ComboSuss on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ComboSuss);
		return 1;
	}

	/// <summary>
	/// Returns ComboRes; 0.44 reads back as about 0.439999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ComboRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ComboRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ComboRes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ComboRes);
		return 1;
	}

	/// <summary>
	/// Returns TotalHurtSub; 0.66 reads back as about 0.660000026.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TotalHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TotalHurtSub on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TotalHurtSub);
		return 1;
	}

	/// <summary>
	/// Returns ElementAdd1. The six ElementAdd values are separate scalar fields, not an array, so
	/// Lua reaches each one only by its own key.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementAdd1);
		return 1;
	}

	/// <summary>
	/// Returns ElementAdd2; 0.02 reads back as about 0.0199999996.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementAdd2);
		return 1;
	}

	/// <summary>
	/// Returns ElementAdd3; 0.03 reads back as about 0.0299999993.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementAdd3);
		return 1;
	}

	/// <summary>
	/// Returns ElementAdd4; 0.06 reads back as about 0.0599999987.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd4 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementAdd4);
		return 1;
	}

	/// <summary>
	/// Returns ElementAdd5; 0.07 reads back as about 0.0700000003.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd5");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd5 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementAdd5);
		return 1;
	}

	/// <summary>
	/// Returns ElementAdd6, the last of the Add series; 0.08 reads back as about 0.0799999982.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementAdd6(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd6");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd6 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementAdd6);
		return 1;
	}

	/// <summary>
	/// Returns ElementSub1, first of six scalar Sub fields mirroring ElementAdd1 to ElementAdd6;
	/// 0.09 reads back as about 0.0900000036.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementSub1);
		return 1;
	}

	/// <summary>
	/// Returns ElementSub2; 0.11 reads back as about 0.109999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementSub2);
		return 1;
	}

	/// <summary>
	/// Returns ElementSub3; 0.13 reads back as about 0.129999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementSub3);
		return 1;
	}

	/// <summary>
	/// Returns ElementSub4; 0.14 reads back as about 0.140000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub4 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementSub4);
		return 1;
	}

	/// <summary>
	/// Returns ElementSub5; 0.16 reads back as about 0.159999996.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub5");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub5 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementSub5);
		return 1;
	}

	/// <summary>
	/// Returns ElementSub6; 0.17 reads back as about 0.170000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementSub6(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub6");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub6 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementSub6);
		return 1;
	}

	/// <summary>
	/// Returns maxHp. set_maxHp writes only this field, so curHP and m_Hp keep their values when a
	/// script changes it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxHp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.maxHp);
		return 1;
	}

	/// <summary>
	/// Returns maxAtt. Writing it through set_maxAtt leaves m_Att as it was.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxAtt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxAtt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxAtt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.maxAtt);
		return 1;
	}

	/// <summary>
	/// Returns maxLightDef. Its setter changes only this field, so m_LightDef is left untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxLightDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxLightDef");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxLightDef on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.maxLightDef);
		return 1;
	}

	/// <summary>
	/// Returns maxDarkDef. Its setter changes only this field, so m_DarkDef is left untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxDarkDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxDarkDef");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxDarkDef on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.maxDarkDef);
		return 1;
	}

	/// <summary>
	/// Setter for heroName and the template for every setter. It uses the same lookup and error
	/// branches as the getters, then reads the new value from stack index 3, assigns it, and
	/// returns no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroName(IntPtr L)
	{
		// The object being assigned into is at index 1 and the new value at index 3; index 2 is
		// not read here.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroName on a nil value");
			}
		}

		// GetString reads index 3 as a string and replaces heroName outright; the previous string
		// is not kept anywhere.
		obj.heroName = LuaScriptMgr.GetString(L, 3);
		// Zero results, since a Lua assignment produces no value.
		return 0;
	}

	/// <summary>
	/// Stores index 3 as an int. The C# cast truncates toward zero, so 7.8 becomes 7 and -7.8
	/// becomes -7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroID on a nil value");
			}
		}

		obj.heroID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces heroPic with the string GetString reads from index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroPic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroPic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroPic on a nil value");
			}
		}

		obj.heroPic = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces heroUnitName with the string at index 3. The error texts name heroUnitName, so they
	/// must change if the field is renamed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroUnitName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroUnitName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroUnitName on a nil value");
			}
		}

		obj.heroUnitName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores the string at index 3 into m_CraneProfeb. Unlike m_CraneScale beside it, no numeric
	/// conversion is involved.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CraneProfeb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CraneProfeb");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CraneProfeb on a nil value");
			}
		}

		obj.m_CraneProfeb = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Narrows the Lua double at index 3 to float. 0.1 becomes about 0.100000001, and scales beyond
	/// about 3.4e38 become infinity.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CraneScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CraneScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CraneScale on a nil value");
			}
		}

		obj.m_CraneScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int cast of index 3: 2.9 becomes 2 and -2.9 becomes -2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroType on a nil value");
			}
		}

		obj.heroType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int cast: 3.999 is stored as 3, with no rounding and no range check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_monsterType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name monsterType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index monsterType on a nil value");
			}
		}

		obj.monsterType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int cast: 0.5 and -0.5 both become 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_beHurtType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_beHurtType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_beHurtType on a nil value");
			}
		}

		obj.m_beHurtType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int cast: 2.5 becomes 2, not 3, since the cast truncates rather than rounding half up.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PoseType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PoseType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PoseType on a nil value");
			}
		}

		obj.PoseType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast, not int, so a level of 1.5 keeps its fraction; only double-to-float precision is
	/// lost.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroLevel on a nil value");
			}
		}

		obj.heroLevel = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast of index 3: 1.2 is stored as about 1.20000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sex on a nil value");
			}
		}

		obj.sex = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int cast: 4.7 is stored as 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BossStage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_BossStage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_BossStage on a nil value");
			}
		}

		obj.m_BossStage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int cast: -0.5 becomes 0, the same stored value as 0.4 or 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CampType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CampType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CampType on a nil value");
			}
		}

		obj.CampType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int cast: 10.9 becomes 10.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Nation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Nation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Nation on a nil value");
			}
		}

		obj.Nation = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int cast: every value in [6, 7) maps to 6, and every value in (-7, -6] maps to -6.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Family(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Family");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Family on a nil value");
			}
		}

		obj.Family = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int cast: 3.25 becomes 3. This writes the single int Element field, not any of the float
	/// ElementAdd or ElementSub fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Element(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Element");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Element on a nil value");
			}
		}

		obj.Element = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int cast: 1.99 becomes 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Weapon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Weapon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Weapon on a nil value");
			}
		}

		obj.Weapon = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast of index 3: 123456789 is stored as 123456792, the nearest float. No bound against
	/// maxHp is applied here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name curHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index curHP on a nil value");
			}
		}

		obj.curHP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 16777217 is stored as 16777216, as 16777217 is the first positive integer a
	/// float cannot represent. No bound against MpFullSum is applied.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curMP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name curMP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index curMP on a nil value");
			}
		}

		obj.curMP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Getter for the m_originalPro array. It pushes whatever array the field currently holds,
	/// whether last stored by set_m_originalPro or by C# code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_originalPro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_originalPro");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_originalPro on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_originalPro);
		return 1;
	}

	/// <summary>
	/// GetArrayNumber&lt;float&gt; builds a float array from the Lua value at index 3, and the
	/// field is replaced by that array as a whole; its entries are not merged with the previous
	/// array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_originalPro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_originalPro");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_originalPro on a nil value");
			}
		}

		obj.m_originalPro = LuaScriptMgr.GetArrayNumber<float>(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes m_CurPro, the float-array field that sits beside m_originalPro and is handled by the
	/// same array helpers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_CurPro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CurPro");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CurPro on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_CurPro);
		return 1;
	}

	/// <summary>
	/// Replaces m_CurPro with the float array read from index 3; m_originalPro is left as it was.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CurPro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CurPro");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CurPro on a nil value");
			}
		}

		obj.m_CurPro = LuaScriptMgr.GetArrayNumber<float>(L, 3);
		return 0;
	}

	/// <summary>
	/// Reads index 3 with GetBoolean and stores the resulting flag in BodyRetain.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BodyRetain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BodyRetain");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BodyRetain on a nil value");
			}
		}

		obj.BodyRetain = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores the boolean at index 3 into bePlayer; no other field is changed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bePlayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bePlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bePlayer on a nil value");
			}
		}

		obj.bePlayer = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 1e40 becomes positive infinity because it exceeds float range.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MpFullSum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MpFullSum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MpFullSum on a nil value");
			}
		}

		obj.MpFullSum = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 3.14 is stored as about 3.1400001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HpGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HpGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HpGrowth on a nil value");
			}
		}

		obj.m_HpGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 0.5 is exact in binary and is stored unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_AttGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_AttGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_AttGrowth on a nil value");
			}
		}

		obj.m_AttGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 2.71 is stored as about 2.71000004.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightDefGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightDefGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightDefGrowth on a nil value");
			}
		}

		obj.m_LightDefGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 9.99 is stored as about 9.98999977.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkDefGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkDefGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkDefGrowth on a nil value");
			}
		}

		obj.m_DarkDefGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 1.01 is stored as about 1.00999999. No lower bound is applied, so 0 or a
	/// negative speed is stored as given.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_AttSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_AttSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_AttSpeed on a nil value");
			}
		}

		obj.m_AttSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into m_Mp only; curMP and m_BaseMp are untouched. 0.99 is stored as about
	/// 0.99000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Mp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Mp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Mp on a nil value");
			}
		}

		obj.m_Mp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 0.001 is stored as about 0.00100000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_MpTimeGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_MpTimeGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_MpTimeGrowth on a nil value");
			}
		}

		obj.m_MpTimeGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 0.375 is exact in binary and is stored unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_MpTimeGrowthPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_MpTimeGrowthPer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_MpTimeGrowthPer on a nil value");
			}
		}

		obj.m_MpTimeGrowthPer = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 19.95 is stored as about 19.9500008.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Ability(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Ability");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Ability on a nil value");
			}
		}

		obj.m_Ability = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into m_Hp only; curHP and maxHp keep their values. 50.5 is stored exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Hp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Hp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Hp on a nil value");
			}
		}

		obj.m_Hp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 6.6 is stored as about 6.5999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Att(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Att");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Att on a nil value");
			}
		}

		obj.m_Att = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 8.8 is stored as about 8.80000019.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightDef");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightDef on a nil value");
			}
		}

		obj.m_LightDef = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 4.4 is stored as about 4.4000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkDef");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkDef on a nil value");
			}
		}

		obj.m_DarkDef = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 1.4 is stored as about 1.39999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightThrough(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightThrough");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightThrough on a nil value");
			}
		}

		obj.m_LightThrough = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 1.6 is stored as about 1.60000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkThrough(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkThrough");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkThrough on a nil value");
			}
		}

		obj.m_DarkThrough = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 1.8 is stored as about 1.79999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HitOdds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HitOdds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HitOdds on a nil value");
			}
		}

		obj.m_HitOdds = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 1.9 is stored as about 1.89999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Dodge(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Dodge");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Dodge on a nil value");
			}
		}

		obj.m_Dodge = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 2.1 is stored as about 2.0999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Sorb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Sorb");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Sorb on a nil value");
			}
		}

		obj.m_Sorb = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 2.4 is stored as about 2.4000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Crit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Crit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Crit on a nil value");
			}
		}

		obj.m_Crit = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 2.6 is stored as about 2.5999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CritSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CritSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CritSub on a nil value");
			}
		}

		obj.m_CritSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 2.8 is stored as about 2.79999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CritMultAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CritMultAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CritMultAdd on a nil value");
			}
		}

		obj.m_CritMultAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 2.9 is stored as about 2.9000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_CritMultSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_CritMultSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_CritMultSub on a nil value");
			}
		}

		obj.m_CritMultSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 3.1 is stored as about 3.0999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_TreatAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_TreatAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_TreatAdd on a nil value");
			}
		}

		obj.m_TreatAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 3.2 is stored as about 3.20000005; m_TreatAdd is not changed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BeTreatAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_BeTreatAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_BeTreatAdd on a nil value");
			}
		}

		obj.m_BeTreatAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 3.4 is stored as about 3.4000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HpPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HpPer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HpPer on a nil value");
			}
		}

		obj.m_HpPer = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 3.6 is stored as about 3.5999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_AttPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_AttPer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_AttPer on a nil value");
			}
		}

		obj.m_AttPer = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 3.7 is stored as about 3.70000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightDefPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightDefPer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightDefPer on a nil value");
			}
		}

		obj.m_LightDefPer = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 3.8 is stored as about 3.79999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkDefPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkDefPer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkDefPer on a nil value");
			}
		}

		obj.m_DarkDefPer = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 3.9 is stored as about 3.9000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightHurtAdd on a nil value");
			}
		}

		obj.m_LightHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 4.1 is stored as about 4.0999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkHurtAdd on a nil value");
			}
		}

		obj.m_DarkHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 4.2 is stored as about 4.19999981.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_LightHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_LightHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_LightHurtSub on a nil value");
			}
		}

		obj.m_LightHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 4.3 is stored as about 4.30000019.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DarkHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DarkHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DarkHurtSub on a nil value");
			}
		}

		obj.m_DarkHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 4.6 is stored as about 4.5999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_FloatRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_FloatRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_FloatRes on a nil value");
			}
		}

		obj.m_FloatRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 4.7 is stored as about 4.69999981.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_SilenceRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_SilenceRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_SilenceRes on a nil value");
			}
		}

		obj.m_SilenceRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 4.8 is stored as about 4.80000019.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DizzyRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DizzyRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DizzyRes on a nil value");
			}
		}

		obj.m_DizzyRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 4.9 is stored as about 4.9000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_PushRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_PushRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_PushRes on a nil value");
			}
		}

		obj.m_PushRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 5.2 is stored as about 5.19999981.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Block(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_Block");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_Block on a nil value");
			}
		}

		obj.m_Block = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 5.3 is stored as about 5.30000019.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_RealDamage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_RealDamage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_RealDamage on a nil value");
			}
		}

		obj.m_RealDamage = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into m_BaseMp only; m_Mp and curMP are not recalculated here. 5.4 is stored as
	/// about 5.4000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BaseMp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_BaseMp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_BaseMp on a nil value");
			}
		}

		obj.m_BaseMp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 5.6 is stored as about 5.5999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HpPassGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HpPassGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HpPassGrowth on a nil value");
			}
		}

		obj.m_HpPassGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 5.7 is stored as about 5.69999981.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_MpPassGrowth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_MpPassGrowth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_MpPassGrowth on a nil value");
			}
		}

		obj.m_MpPassGrowth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 5.8 is stored as about 5.80000019.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HumanHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HumanHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HumanHurtAdd on a nil value");
			}
		}

		obj.m_HumanHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 5.9 is stored as about 5.9000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BloodHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_BloodHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_BloodHurtAdd on a nil value");
			}
		}

		obj.m_BloodHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 6.1 is stored as about 6.0999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_WolfHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_WolfHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_WolfHurtAdd on a nil value");
			}
		}

		obj.m_WolfHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 6.2 is stored as about 6.19999981.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DevilHurtAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DevilHurtAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DevilHurtAdd on a nil value");
			}
		}

		obj.m_DevilHurtAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 6.3 is stored as about 6.30000019.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_HumanHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_HumanHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_HumanHurtSub on a nil value");
			}
		}

		obj.m_HumanHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 6.4 is stored as about 6.4000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BloodHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_BloodHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_BloodHurtSub on a nil value");
			}
		}

		obj.m_BloodHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: 0.0625 is exact in binary and is stored unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_WolfHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_WolfHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_WolfHurtSub on a nil value");
			}
		}

		obj.m_WolfHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast: -1e40 becomes negative infinity.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_DevilHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_DevilHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_DevilHurtSub on a nil value");
			}
		}

		obj.m_DevilHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into KickOffRes: 1e-46 underflows and is stored as 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_KickOffRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name KickOffRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index KickOffRes on a nil value");
			}
		}

		obj.KickOffRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into BitOffRes: a NaN from Lua stays NaN.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BitOffRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BitOffRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BitOffRes on a nil value");
			}
		}

		obj.BitOffRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ComboSuss: 33554435 is stored as 33554436, the nearest float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ComboSuss(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ComboSuss");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ComboSuss on a nil value");
			}
		}

		obj.ComboSuss = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ComboRes: 67108863 is stored as 67108864, since floats near that size are
	/// spaced 4 apart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ComboRes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ComboRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ComboRes on a nil value");
			}
		}

		obj.ComboRes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into TotalHurtSub. No clamp is applied, so values above 1 or below 0 are kept.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalHurtSub(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TotalHurtSub");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TotalHurtSub on a nil value");
			}
		}

		obj.TotalHurtSub = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementAdd1 only; the other five ElementAdd fields are unaffected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd1 on a nil value");
			}
		}

		obj.ElementAdd1 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementAdd2; a whole number such as 12 is stored exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd2 on a nil value");
			}
		}

		obj.ElementAdd2 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementAdd3; 0.5 is stored exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd3 on a nil value");
			}
		}

		obj.ElementAdd3 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementAdd4; 0.1 is stored as about 0.100000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd4 on a nil value");
			}
		}

		obj.ElementAdd4 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementAdd5; 0.2 is stored as about 0.200000003.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd5");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd5 on a nil value");
			}
		}

		obj.ElementAdd5 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementAdd6; 0.3 is stored as about 0.300000012.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementAdd6(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementAdd6");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementAdd6 on a nil value");
			}
		}

		obj.ElementAdd6 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementSub1 only; its matching ElementAdd1 is not touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub1 on a nil value");
			}
		}

		obj.ElementSub1 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementSub2; 0.4 is stored as about 0.400000006.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub2 on a nil value");
			}
		}

		obj.ElementSub2 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementSub3; 0.6 is stored as about 0.600000024.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub3 on a nil value");
			}
		}

		obj.ElementSub3 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementSub4; 0.7 is stored as about 0.699999988.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub4 on a nil value");
			}
		}

		obj.ElementSub4 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementSub5; 0.8 is stored as about 0.800000012.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub5");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub5 on a nil value");
			}
		}

		obj.ElementSub5 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into ElementSub6; 0.9 is stored as about 0.899999976.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementSub6(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementSub6");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementSub6 on a nil value");
			}
		}

		obj.ElementSub6 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into maxHp. curHP is not compared or adjusted, so a new maximum below the current
	/// value is stored as given.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxHp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHp on a nil value");
			}
		}

		obj.maxHp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into maxAtt; m_Att is neither read nor changed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxAtt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxAtt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxAtt on a nil value");
			}
		}

		obj.maxAtt = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into maxLightDef; m_LightDef is neither read nor changed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxLightDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxLightDef");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxLightDef on a nil value");
			}
		}

		obj.maxLightDef = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Float cast into maxDarkDef; m_DarkDef is neither read nor changed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxDarkDef(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroProperty obj = (HeroProperty)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxDarkDef");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxDarkDef on a nil value");
			}
		}

		obj.maxDarkDef = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Lua method InitPro(self, type, data). It resolves self as a HeroProperty, truncates type to
	/// int, fetches data as a PoolHeroDataDB, then forwards to HeroProperty.InitPro; nothing is
	/// returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitPro(IntPtr L)
	{
		// The count of three includes the object itself, so scripts call it with method syntax,
		// obj:InitPro(type, data), which passes obj as the first argument.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetUnityObjectSelf fetches index 1 as the receiver; the string names the expected type.
		HeroProperty obj = (HeroProperty)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroProperty");
		// Truncated the same way as the int field setters, so 2.8 becomes 2 and -2.8 becomes -2.
		int type = (int)LuaScriptMgr.GetNumber(L, 2);
		// Index 3 is fetched through GetNetObject with PoolHeroDataDB as the expected type, not
		// through the Unity-object path used for self.
		PoolHeroDataDB data = (PoolHeroDataDB)LuaScriptMgr.GetNetObject(L, 3, typeof(PoolHeroDataDB));
		// All initialisation work happens inside HeroProperty.InitPro; this wrapper only converts
		// the arguments.
		obj.InitPro(type, data);
		// No return values are pushed, so the Lua call yields nothing.
		return 0;
	}

	/// <summary>
	/// Lua method Count(self). It expects only the object, called as obj:Count(), and runs
	/// HeroProperty.Count with no arguments and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Count(IntPtr L)
	{
		// One argument: the object itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroProperty obj = (HeroProperty)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroProperty");
		// Any fields Count changes on the object are visible afterwards through the getters above,
		// which read the fields of this same object.
		obj.Count();
		// Nothing is pushed, so the Lua call yields no value.
		return 0;
	}

	/// <summary>
	/// Equality metamethod registered as __eq. Both operands are taken as UnityEngine.Object,
	/// compared with Unity's overloaded ==, and the bool is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Lua passes __eq its two operands, the left one at index 1 and the right one at index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null, rather than throwing, for anything that is not a
		// UnityEngine.Object.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's == treats a destroyed object as equal to null, so two destroyed objects compare
		// equal; two live objects compare equal only when they are the same object.
		bool o = obj1 == obj2;
		// Pushes the comparison result as one boolean; the return below reports that single
		// result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
