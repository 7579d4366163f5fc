// Stand-in for ulua (LuaInterface): LuaTable, a Lua table held in the registry and read from C#.
using System;
using System.Collections;
using System.Collections.Generic;

namespace LuaInterface
{
	public class LuaTable
	{
		internal LuaScriptMgr m_mgr;
		internal int m_ref;

		internal LuaTable(LuaScriptMgr mgr, int reference)
		{
			m_mgr = mgr;
			m_ref = reference;
		}

		// The table's values, the array part first in index order.
		public ICollection Values
		{
			get
			{
				IntPtr L = m_mgr.lua.L;
				List<object> values = new List<object>();
				LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_ref);
				int t = LuaDLL.lua_gettop(L);
				LuaDLL.lua_pushnil(L);
				while (LuaDLL.lua_next(L, t) != 0)
				{
					values.Add(m_mgr.ToObject(L, -1));
					LuaDLL.lua_pop(L, 1);
				}
				LuaDLL.lua_pop(L, 1);
				return values;
			}
		}

		public override string ToString()
		{
			return "table";
		}
	}
}
