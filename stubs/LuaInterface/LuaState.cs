// Stand-in for ulua (LuaInterface): LuaState, one lua_State with the standard libraries open.
using System;

namespace LuaInterface
{
	public class LuaState
	{
		public IntPtr L;

		public LuaState()
		{
			L = LuaDLL.luaL_newstate();
			LuaDLL.luaL_openlibs(L);
		}
	}
}
