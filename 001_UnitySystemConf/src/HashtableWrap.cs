using System;
using LuaInterface;

public class HashtableWrap
{
	public static void Register(IntPtr L)
	{
		// The project's scripts use none of this type's members, so only the type itself is bound.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetClassType", new LuaCSFunction(HashtableWrap.GetClassType))
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "System.Collections.Hashtable", typeof(System.Collections.Hashtable), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, HashtableWrap.classType);
		return 1;
	}

	private static Type classType = typeof(System.Collections.Hashtable);
}
