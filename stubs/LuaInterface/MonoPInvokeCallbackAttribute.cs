// Stand-in for ulua (LuaInterface): MonoPInvokeCallbackAttribute, the marker on functions that Lua calls.
using System;

namespace LuaInterface
{
	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type)
		{
		}
	}
}
