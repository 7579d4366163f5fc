/*
 * Exposes the CombEffect component to Lua. Register builds a table of C# callbacks and passes it
 * to LuaScriptMgr.RegisterLib under the name "CombEffect", with MonoBehaviour as the base type.
 * Each callback reads its arguments from the Lua stack starting at index 1 and calls the matching
 * CombEffect member. It then pushes any result and returns the number of values pushed. Instance
 * methods expect the component itself as the first Lua argument.
 */
using System;
using LuaInterface;

public class CombEffectWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua-visible name to a callback below. "New" is bound to a callback
		// that always raises an error, so scripts cannot construct a CombEffect from Lua. "__eq"
		// supplies the metamethod Lua uses for == between wrapped objects.
		LuaMethod[] regs = new LuaMethod[]
		{			
			new LuaMethod("NewCombEffect", NewCombEffect),			
			new LuaMethod("LuaNewCombEffect", LuaNewCombEffect),			
			new LuaMethod("FixedUpdate", FixedUpdate),			
			new LuaMethod("setVisible", setVisible),			
			new LuaMethod("New", _CreateCombEffect),			
			new LuaMethod("GetClassType", GetClassType),			
			new LuaMethod("__eq", Lua_Eq),		
		};
		
		// CombEffect exposes no fields or properties to Lua, so this table stays empty.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "CombEffect", typeof(CombEffect), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCombEffect(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CombEffect class does not have a constructor function");
		return 0;
	}
	
	/// <summary>
	/// Cached once at class load and handed back by GetClassType.
	/// </summary>
	static Type classType = typeof(CombEffect);


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// Returns 1 because exactly one value, the Type, was pushed.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewCombEffect(IntPtr L)
	{
		// All four overloads take seven arguments, so the count alone cannot pick one. The
		// branches differ only in whether arguments 4 and 5 are GameObjects or Lua tables, and the
		// first branch whose CheckTypes passes is taken. Reordering the branches changes which
		// overload a call reaches.
		int count = LuaDLL.lua_gettop(L);

		if (count == 7 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaTable), typeof(UnityEngine.GameObject), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 3);
			// A table in slot 4 is converted with GetVector3, so this branch reaches the
			// CombEffect.NewCombEffect overload that takes a Vector3 fourth argument.
			UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 4);
			UnityEngine.GameObject arg4 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 5);
			float arg5 = (float)LuaDLL.lua_tonumber(L, 6);
			float arg6 = (float)LuaDLL.lua_tonumber(L, 7);
			bool o = CombEffect.NewCombEffect(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 7 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 3);
			UnityEngine.GameObject arg3 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 4);
			UnityEngine.GameObject arg4 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 5);
			float arg5 = (float)LuaDLL.lua_tonumber(L, 6);
			float arg6 = (float)LuaDLL.lua_tonumber(L, 7);
			bool o = CombEffect.NewCombEffect(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 7 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaTable), typeof(LuaInterface.LuaTable), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 3);
			UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 4);
			// Here both slots 4 and 5 are tables, so both are converted to Vector3 values.
			UnityEngine.Vector3 arg4 = LuaScriptMgr.GetVector3(L, 5);
			float arg5 = (float)LuaDLL.lua_tonumber(L, 6);
			float arg6 = (float)LuaDLL.lua_tonumber(L, 7);
			bool o = CombEffect.NewCombEffect(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 7 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaTable), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 3);
			UnityEngine.GameObject arg3 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 4);
			UnityEngine.Vector3 arg4 = LuaScriptMgr.GetVector3(L, 5);
			float arg5 = (float)LuaDLL.lua_tonumber(L, 6);
			float arg6 = (float)LuaDLL.lua_tonumber(L, 7);
			bool o = CombEffect.NewCombEffect(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached when the count is not 7 or no type pattern matches, for example a number in slot
		// 4. luaL_error raises a Lua error, and the return 0 only completes the C# signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: CombEffect.NewCombEffect");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaNewCombEffect(IntPtr L)
	{
		// Unlike NewCombEffect, this entry point has a single fixed signature: CheckArgsCount
		// rejects any call without exactly five arguments before any of them is read.
		LuaScriptMgr.CheckArgsCount(L, 5);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		bool o = CombEffect.LuaNewCombEffect(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FixedUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 holds the CombEffect instance, which Lua's colon call syntax passes
		// automatically, and GetUnityObjectSelf uses the "CombEffect" name when resolving it.
		CombEffect obj = (CombEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CombEffect");
		obj.FixedUpdate();
		// Returns 0 because nothing is pushed back to Lua.
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CombEffect obj = (CombEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CombEffect");
		// Slot 2 carries the visibility flag, read after the instance in slot 1.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.setVisible(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null, so two such
		// values compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses Unity's overloaded == on UnityEngine.Object, under which a destroyed object also
		// compares equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
