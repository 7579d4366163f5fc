using System;
using LuaInterface;

public class AppConstWrap
{
	public static void Register(IntPtr L)
	{
		// The project's scripts use none of this type's members, so only the type itself is bound.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetClassType", new LuaCSFunction(AppConstWrap.GetClassType))
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "AppConst", typeof(AppConst), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConstWrap.classType);
		return 1;
	}

	private static Type classType = typeof(AppConst);
}
