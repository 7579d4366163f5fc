// Stand-in for ulua (LuaInterface): LuaException, raised for an error in a Lua script or in a call from Lua.
using System;

namespace LuaInterface
{
	public class LuaException : Exception
	{
		public LuaException(string message) : base(message)
		{
		}
	}
}
