using System;
using LuaInterface;

public class TimeWrap
{
	public static void Register(IntPtr L)
	{
		// The project's scripts use none of this type's members, so only the type itself is bound.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetClassType", new LuaCSFunction(TimeWrap.GetClassType))
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Time", typeof(UnityEngine.Time), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, TimeWrap.classType);
		return 1;
	}

	private static Type classType = typeof(UnityEngine.Time);
}
