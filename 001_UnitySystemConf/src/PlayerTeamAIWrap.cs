/*
 * Exposes PlayerTeamAI to Lua scripts through LuaInterface. Register hands LuaScriptMgr tables of
 * method and field callbacks. Each callback reads its arguments from the Lua stack, calls the
 * matching PlayerTeamAI member and pushes any result back. The instance callbacks take the object
 * from stack slot 1, so scripts call them with colon syntax. The int each callback returns is the
 * number of values it left on the stack for Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public partial class PlayerTeamAIWrap
{
	private static Type classType = typeof(PlayerTeamAI);

	/// <summary>
	/// Must run against a Lua state before scripts use the PlayerTeamAI name. BaseUnitAI is passed
	/// as the base type, and "__eq" routes Lua's == on these objects to Lua_Eq.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("getEnemyList", getEnemyList),
			new LuaMethod("getTeamateList", getTeamateList),
			new LuaMethod("DeadMe", DeadMe),
			new LuaMethod("Revive", Revive),
			new LuaMethod("New", _CreatePlayerTeamAI),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("aitype", get_aitype, set_aitype),
		};

		LuaScriptMgr.RegisterLib(L, "PlayerTeamAI", typeof(PlayerTeamAI), methods, fields, typeof(BaseUnitAI));
	}

	/// <summary>
	/// Bound to "New", so a script that tries to construct one gets a Lua error rather than an
	/// object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreatePlayerTeamAI(IntPtr L)
	{
		LuaDLL.luaL_error(L, "PlayerTeamAI class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// When slot 1 holds no PlayerTeamAI, the error text tells a table (unknown member) apart from
	/// any other value (indexing nil).
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_aitype(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		PlayerTeamAI playerTeamAI = (PlayerTeamAI)luaObject;
		if (playerTeamAI == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name aitype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index aitype on a nil value");
			}
		}
		LuaScriptMgr.Push(L, playerTeamAI.aitype);
		return 1;
	}

	/// <summary>
	/// The new value comes from slot 3 because an assignment passes the object, then the field
	/// name, then the value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_aitype(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		PlayerTeamAI playerTeamAI = (PlayerTeamAI)luaObject;
		if (playerTeamAI == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name aitype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index aitype on a nil value");
			}
		}
		playerTeamAI.aitype = (PlayerTeamAI.AI_Type)LuaScriptMgr.GetNetObject(L, 3, typeof(PlayerTeamAI.AI_Type));
		return 0;
	}

	/// <summary>
	/// The list is pushed as one object, not turned into a Lua table.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getEnemyList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerTeamAI playerTeamAI = (PlayerTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerTeamAI");
		List<BaseUnitAI> enemyList = playerTeamAI.getEnemyList();
		LuaScriptMgr.PushObject(L, enemyList);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getTeamateList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerTeamAI playerTeamAI = (PlayerTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerTeamAI");
		List<BaseUnitAI> teamateList = playerTeamAI.getTeamateList();
		LuaScriptMgr.PushObject(L, teamateList);
		return 1;
	}

	/// <summary>
	/// ai:DeadMe(x, killer) puts three values on the stack, self included, which is why the count
	/// is 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int DeadMe(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlayerTeamAI playerTeamAI = (PlayerTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerTeamAI");
		float x = (float)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.GameObject killer = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		bool flag = playerTeamAI.DeadMe(x, killer);
		LuaScriptMgr.Push(L, flag);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Revive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerTeamAI playerTeamAI = (PlayerTeamAI)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerTeamAI");
		playerTeamAI.Revive();
		return 0;
	}

	/// <summary>
	/// A side that is not a UnityEngine.Object becomes null through "as", so two such values
	/// compare equal. Unity's overloaded == decides the result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool isEqual = left == right;
		LuaScriptMgr.Push(L, isEqual);
		return 1;
	}
}
