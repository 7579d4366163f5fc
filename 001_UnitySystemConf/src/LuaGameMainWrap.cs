/*
 * Exposes the LuaGameMain component to Lua scripts through LuaInterface. Register builds a table
 * of callable methods and a table of field getter/setter pairs, then hands both to
 * LuaScriptMgr.RegisterLib under the Lua name "LuaGameMain", along with MonoBehaviour's type. Each
 * callback reads its arguments from the Lua stack of state L and returns the number of values it
 * pushed back. The target object always sits at stack index 1. Setters read the new value from
 * index 3, and the two callback setters accept either a .NET delegate or a plain Lua function,
 * wrapping the latter.
 */
using System;
using LuaInterface;

public class LuaGameMainWrap
{
	/// <summary>
	/// Register must run on a state before any Lua code uses LuaGameMain. The strings here are the
	/// names scripts see, and the "__eq" entry routes == between two wrapped objects to Lua_Eq.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CheckExtractResource", new LuaCSFunction(LuaGameMainWrap.CheckExtractResource)),
			new LuaMethod("OnResourceInited", new LuaCSFunction(LuaGameMainWrap.OnResourceInited)),
			new LuaMethod("ExcuGlobalLuaFunc", new LuaCSFunction(LuaGameMainWrap.ExcuGlobalLuaFunc)),
			new LuaMethod("New", new LuaCSFunction(LuaGameMainWrap._CreateLuaGameMain)),
			new LuaMethod("GetClassType", new LuaCSFunction(LuaGameMainWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(LuaGameMainWrap.Lua_Eq))
		};

		// Each LuaField binds one name to a getter and a setter, so a Lua read or write of that
		// name runs the matching callback below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("bExtractRes", new LuaCSFunction(LuaGameMainWrap.get_bExtractRes), new LuaCSFunction(LuaGameMainWrap.set_bExtractRes)),
			new LuaField("m_uluaMgr", new LuaCSFunction(LuaGameMainWrap.get_m_uluaMgr), new LuaCSFunction(LuaGameMainWrap.set_m_uluaMgr)),
			new LuaField("m_luaReadyCallback", new LuaCSFunction(LuaGameMainWrap.get_m_luaReadyCallback), new LuaCSFunction(LuaGameMainWrap.set_m_luaReadyCallback)),
			new LuaField("m_luaResLoadProcessCallback", new LuaCSFunction(LuaGameMainWrap.get_m_luaResLoadProcessCallback), new LuaCSFunction(LuaGameMainWrap.set_m_luaResLoadProcessCallback))
		};

		LuaScriptMgr.RegisterLib(L, "LuaGameMain", typeof(LuaGameMain), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateLuaGameMain(IntPtr L)
	{
		// luaL_error raises a Lua error, so a script calling LuaGameMain.New() fails with this
		// message instead of getting an object.
		LuaDLL.luaL_error(L, "LuaGameMain class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type stored in classType as the single return value.
		LuaScriptMgr.Push(L, LuaGameMainWrap.classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_bExtractRes(IntPtr L)
	{
		// Every field accessor starts the same way: it resolves the object at index 1 and, if that
		// gives null, raises an error. A table there gets "unknown member name", while nil or any
		// other value gets "attempt to index".
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain luaGameMain = (LuaGameMain)luaObject;
		if (luaGameMain == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bExtractRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bExtractRes on a nil value");
			}
		}
		// The bool goes through Push so Lua receives a boolean. The other fields go through
		// PushObject because they are references.
		LuaScriptMgr.Push(L, luaGameMain.bExtractRes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_m_uluaMgr(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain luaGameMain = (LuaGameMain)luaObject;
		if (luaGameMain == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_uluaMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_uluaMgr on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, luaGameMain.m_uluaMgr);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_m_luaReadyCallback(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain luaGameMain = (LuaGameMain)luaObject;
		if (luaGameMain == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_luaReadyCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_luaReadyCallback on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, luaGameMain.m_luaReadyCallback);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_m_luaResLoadProcessCallback(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain luaGameMain = (LuaGameMain)luaObject;
		if (luaGameMain == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_luaResLoadProcessCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_luaResLoadProcessCallback on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, luaGameMain.m_luaResLoadProcessCallback);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_bExtractRes(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain luaGameMain = (LuaGameMain)luaObject;
		if (luaGameMain == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bExtractRes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bExtractRes on a nil value");
			}
		}
		// Index 1 holds the object; the assigned value is read from index 3 and converted to a
		// bool.
		luaGameMain.bExtractRes = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_m_uluaMgr(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain luaGameMain = (LuaGameMain)luaObject;
		if (luaGameMain == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_uluaMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_uluaMgr on a nil value");
			}
		}
		// GetNetObject fetches the value at index 3 as a LuaScriptMgr instance, and the cast
		// assigns it to the field.
		luaGameMain.m_uluaMgr = (LuaScriptMgr)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaScriptMgr));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_m_luaReadyCallback(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain luaGameMain = (LuaGameMain)luaObject;
		if (luaGameMain == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_luaReadyCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_luaReadyCallback on a nil value");
			}
		}
		// A value that is not a Lua function is taken as an existing OnLuaReadyCallback delegate
		// object. A Lua function instead gets wrapped so C# code can invoke it like any delegate.
		LuaTypes luaTypes2 = LuaDLL.lua_type(L, 3);
		if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
		{
			luaGameMain.m_luaReadyCallback = (LuaGameMain.OnLuaReadyCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaGameMain.OnLuaReadyCallback));
		}
		else
		{
			// The wrapper holds the LuaFunction reference and calls it with no arguments each time
			// the callback fires.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			luaGameMain.m_luaReadyCallback = delegate()
			{
				func.Call();
			};
		}
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_m_luaResLoadProcessCallback(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameMain luaGameMain = (LuaGameMain)luaObject;
		if (luaGameMain == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_luaResLoadProcessCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_luaResLoadProcessCallback on a nil value");
			}
		}
		LuaTypes luaTypes2 = LuaDLL.lua_type(L, 3);
		if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
		{
			luaGameMain.m_luaResLoadProcessCallback = (LuaGameMain.OnLuaResLoadProcessCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaGameMain.OnLuaResLoadProcessCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper keeps both func and the state L from this setter call. For example,
			// invoking the callback with ("a", "b") runs BeginPCall, pushes "a" then "b", calls
			// the Lua function with those two arguments through PCall, and clears up with
			// EndPCall.
			luaGameMain.m_luaResLoadProcessCallback = delegate(string param0, string param1)
			{
				LuaFunction luaFunction = func;
				IntPtr luaState = L;
				int nArgs = luaFunction.BeginPCall();
				LuaScriptMgr.Push(luaState, param0);
				LuaScriptMgr.Push(luaState, param1);
				luaFunction.PCall(nArgs, 2);
				luaFunction.EndPCall(nArgs);
			};
		}
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CheckExtractResource(IntPtr L)
	{
		// The only argument expected is self. GetUnityObjectSelf fetches it from index 1 as a
		// LuaGameMain before the call is forwarded.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaGameMain luaGameMain = (LuaGameMain)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaGameMain");
		luaGameMain.CheckExtractResource();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnResourceInited(IntPtr L)
	{
		// Same shape as CheckExtractResource: one self argument, no return values.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaGameMain luaGameMain = (LuaGameMain)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaGameMain");
		luaGameMain.OnResourceInited();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ExcuGlobalLuaFunc(IntPtr L)
	{
		// obj:ExcuGlobalLuaFunc(name, ...): the values after the name are the Lua function's
		// arguments; its results come back as one object[].
		int count = LuaDLL.lua_gettop(L);
		LuaGameMain luaGameMain = (LuaGameMain)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaGameMain");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Everything above index 2 becomes an argument. For obj:ExcuGlobalLuaFunc("f", 10, 20) the
		// top is 4, so args has length 2 and is filled from indices 3 and 4. With only the name
		// the top is 2 and args is empty; Math.Max keeps the length from going negative when fewer
		// values are passed.
		object[] args = new object[Math.Max(count - 2, 0)];
		for (int i = 0; i < args.Length; i++)
		{
			args[i] = LuaScriptMgr.GetLuaObject(L, i + 3);
		}
		object[] o = luaGameMain.ExcuGlobalLuaFunc(arg0, args);
		// The whole result array is pushed as one object, so the Lua caller gets a single value
		// rather than one per result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The `as` cast yields null for any value that is not a UnityEngine.Object. Two such
		// values therefore compare as equal through UnityEngine.Object's == operator.
		UnityEngine.Object @object = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object object2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool isEqual = @object == object2;
		LuaScriptMgr.Push(L, isEqual);
		return 1;
	}

	/// <summary>
	/// This cached Type is what GetClassType returns to Lua.
	/// </summary>
	private static Type classType = typeof(LuaGameMain);
}
