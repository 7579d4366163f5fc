/*
 * Registers UnityEngine.MonoBehaviour with the Lua state under its full name, with Behaviour as
 * its base. Only two functions are bound: one pushes the class type and one is the __eq test
 * between two objects.
 */
using System;
using LuaInterface;

public class MonoBehaviourWrap
{
	public static void Register(IntPtr L)
	{
		// The project's scripts use none of this type's members, so only the type itself is bound.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetClassType", new LuaCSFunction(MonoBehaviourWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(MonoBehaviourWrap.Lua_Eq))
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "UnityEngine.MonoBehaviour", typeof(UnityEngine.MonoBehaviour), regs, fields, typeof(UnityEngine.Behaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, MonoBehaviourWrap.classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both arguments are cast to UnityEngine.Object, so Unity's == applies: a destroyed object
		// equals null, and an argument that is not an Object becomes null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	private static Type classType = typeof(UnityEngine.MonoBehaviour);
}
