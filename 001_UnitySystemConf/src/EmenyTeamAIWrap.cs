/*
 * Exposes EmenyTeamAI to Lua through the LuaInterface binding. Register lists the callable methods
 * and property accessors and registers them under the Lua name "EmenyTeamAI", with BaseUnitAI as
 * the base type. Each callback reads its arguments from the Lua stack by position, calls the C#
 * member and pushes any result. Its return value is the number of values it pushed. Creating the
 * type from Lua is refused with an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LuaInterface;

public partial class EmenyTeamAIWrap
{
	public static void Register(IntPtr L)
	{
		// "New" maps to a function that only raises a Lua error, and "__eq" makes Lua equality use
		// the Unity object comparison in Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("getEnemyList", getEnemyList),
			new LuaMethod("getTeamateList", getTeamateList),
			new LuaMethod("real2Die", real2Die),
			new LuaMethod("DeadMe", DeadMe),
			new LuaMethod("New", _CreateEmenyTeamAI),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter and a setter, so Lua code can both read and assign aitype and
		// deadEffName.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("aitype", get_aitype, set_aitype),
			new LuaField("deadEffName", get_deadEffName, set_deadEffName),
		};

		LuaScriptMgr.RegisterLib(L, "EmenyTeamAI", typeof(EmenyTeamAI), regs, fields, typeof(BaseUnitAI));
	}

	private static Type classType = typeof(EmenyTeamAI);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEmenyTeamAI(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so the return statement exists only
		// to satisfy the C# signature.
		LuaDLL.luaL_error(L, "EmenyTeamAI class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_deadEffName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)o;

		// A null object gets one of two messages: a Lua table at index 1 means the member name is
		// unknown, and any other value means nil was indexed.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name deadEffName");
			else
				LuaDLL.luaL_error(L, "attempt to index deadEffName on a nil value");
		}

		// This line runs only for a non-null object, because luaL_error above never returns.
		LuaScriptMgr.Push(L, obj.deadEffName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_aitype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name aitype");
			else
				LuaDLL.luaL_error(L, "attempt to index aitype on a nil value");
		}

		LuaScriptMgr.Push(L, obj.aitype);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_aitype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name aitype");
			else
				LuaDLL.luaL_error(L, "attempt to index aitype on a nil value");
		}

		// The new value is read from index 3 because a field assignment passes (object, key,
		// value) and index 2 holds the key.
		obj.aitype = (EmenyTeamAI.AI_Type)LuaScriptMgr.GetNetObject(L, 3, typeof(EmenyTeamAI.AI_Type));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_deadEffName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name deadEffName");
			else
				LuaDLL.luaL_error(L, "attempt to index deadEffName on a nil value");
		}

		obj.deadEffName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getEnemyList(IntPtr L)
	{
		// The only argument expected is the instance itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EmenyTeamAI");
		List<BaseUnitAI> o = obj.getEnemyList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getTeamateList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EmenyTeamAI");
		List<BaseUnitAI> o = obj.getTeamateList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int real2Die(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EmenyTeamAI obj = (EmenyTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EmenyTeamAI");
		obj.real2Die();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeadMe(IntPtr L)
	{
		// Three stack slots are expected: the instance, a number and a GameObject.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EmenyTeamAI obj = (EmenyTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EmenyTeamAI");
		// Lua numbers arrive as double and are narrowed to float here.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		GameObject arg1 = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		bool o = obj.DeadMe(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The comparison uses UnityEngine.Object equality. Values that are not Unity objects
		// become null through the "as" cast, so two such values compare equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
