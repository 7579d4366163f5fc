using System;
using LuaInterface;

public class TypeWrap
{
	public static void Register(IntPtr L)
	{
		// The project's scripts use none of this type's members, so only the type itself is bound.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetClassType", new LuaCSFunction(TypeWrap.GetClassType))
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "System.Type", typeof(System.Type), regs, fields, typeof(System.Reflection.MemberInfo));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, TypeWrap.classType);
		return 1;
	}

	private static Type classType = typeof(System.Type);
}
