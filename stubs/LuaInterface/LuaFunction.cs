// Stand-in for ulua (LuaInterface): LuaFunction, a Lua function held in the registry and called from C#.
using System;

namespace LuaInterface
{
	public class LuaFunction
	{
		internal LuaScriptMgr m_mgr;
		internal int m_ref;

		internal LuaFunction(LuaScriptMgr mgr, int reference)
		{
			m_mgr = mgr;
			m_ref = reference;
		}

		public object[] Call(params object[] args)
		{
			IntPtr L = m_mgr.lua.L;
			int oldTop = BeginPCall();
			if (args != null)
			{
				foreach (object arg in args)
					LuaScriptMgr.Push(L, arg);
			}
			PCall(oldTop, args == null ? 0 : args.Length);
			object[] ret = m_mgr.ToObjects(L, oldTop + 2);
			EndPCall(oldTop);
			return ret;
		}

		// Pushes the error handler and the function; the arguments go on top of them.
		public int BeginPCall()
		{
			IntPtr L = m_mgr.lua.L;
			int oldTop = LuaDLL.lua_gettop(L);
			LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_mgr.m_refTraceback);
			LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_ref);
			return oldTop;
		}

		public void PCall(int oldTop, int nArgs)
		{
			IntPtr L = m_mgr.lua.L;
			if (LuaDLL.lua_pcall(L, nArgs, LuaDLL.LUA_MULTRET, oldTop + 1) != 0)
			{
				string msg = LuaDLL.lua_tostring(L, -1);
				LuaDLL.lua_settop(L, oldTop);
				throw new LuaException(msg);
			}
		}

		public void EndPCall(int oldTop)
		{
			LuaDLL.lua_settop(m_mgr.lua.L, oldTop);
		}

		public override string ToString()
		{
			return "function";
		}
	}
}
