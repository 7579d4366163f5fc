using System;
using LuaInterface;

public class Vector2Wrap
{
	public static void Register(IntPtr L)
	{
		// The project's scripts use none of this type's members, so only the type itself is bound.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetClassType", new LuaCSFunction(Vector2Wrap.GetClassType))
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Vector2", typeof(UnityEngine.Vector2), regs, fields, typeof(System.ValueType));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, Vector2Wrap.classType);
		return 1;
	}

	private static Type classType = typeof(UnityEngine.Vector2);
}
