// Stand-in for ulua (LuaInterface): LuaDLL, the Lua 5.1 C API on Debian's liblua5.1.so.0, with LuaTypes and LuaCSFunction.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
	public enum LuaTypes
	{
		LUA_TNONE = -1,
		LUA_TNIL = 0,
		LUA_TBOOLEAN = 1,
		LUA_TLIGHTUSERDATA = 2,
		LUA_TNUMBER = 3,
		LUA_TSTRING = 4,
		LUA_TTABLE = 5,
		LUA_TFUNCTION = 6,
		LUA_TUSERDATA = 7,
		LUA_TTHREAD = 8,
	}

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int LuaCSFunction(IntPtr L);

	public class LuaDLL
	{
		const string LUADLL = "lua5.1";
		internal const int LUA_REGISTRYINDEX = -10000;
		internal const int LUA_GLOBALSINDEX = -10002;
		internal const int LUA_MULTRET = -1;

		static LuaDLL()
		{
			// The same soname on every architecture Debian builds the package for.
			NativeLibrary.SetDllImportResolver(typeof(LuaDLL).Assembly, delegate(string name, Assembly asm, DllImportSearchPath? path)
			{
				return name == LUADLL ? NativeLibrary.Load("liblua5.1.so.0") : IntPtr.Zero;
			});
		}

		internal static int lua_upvalueindex(int i) { return LUA_GLOBALSINDEX - i; }

		// The calls the project's wraps make.
		public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)native_type(L, idx); }
		public static double lua_tonumber(IntPtr L, int idx) { return native_tonumber(L, idx); }
		public static int lua_gettop(IntPtr L) { return native_gettop(L); }
		public static bool lua_toboolean(IntPtr L, int idx) { return native_toboolean(L, idx) != 0; }

		// A Lua error may not long-jump across .NET frames, so luaL_error throws instead: the
		// dispatcher that called the C# function catches it and the Lua side raises the error.
		public static int luaL_error(IntPtr L, string message)
		{
			throw new LuaException(message);
		}

		[DllImport(LUADLL, EntryPoint = "lua_type")] static extern int native_type(IntPtr L, int idx);
		[DllImport(LUADLL, EntryPoint = "lua_tonumber")] static extern double native_tonumber(IntPtr L, int idx);
		[DllImport(LUADLL, EntryPoint = "lua_gettop")] static extern int native_gettop(IntPtr L);
		[DllImport(LUADLL, EntryPoint = "lua_toboolean")] static extern int native_toboolean(IntPtr L, int idx);

		// What the bridge itself needs; none of these can raise a Lua error outside a pcall.
		[DllImport(LUADLL)] internal static extern IntPtr luaL_newstate();
		[DllImport(LUADLL)] internal static extern void luaL_openlibs(IntPtr L);
		[DllImport(LUADLL)] internal static extern int luaL_loadbuffer(IntPtr L, byte[] buff, UIntPtr size, string name);
		[DllImport(LUADLL)] internal static extern int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc);
		[DllImport(LUADLL)] internal static extern void lua_settop(IntPtr L, int idx);
		[DllImport(LUADLL)] internal static extern void lua_pushvalue(IntPtr L, int idx);
		[DllImport(LUADLL)] internal static extern void lua_insert(IntPtr L, int idx);
		[DllImport(LUADLL)] internal static extern void lua_pushnil(IntPtr L);
		[DllImport(LUADLL)] internal static extern void lua_pushnumber(IntPtr L, double n);
		[DllImport(LUADLL)] internal static extern void lua_pushboolean(IntPtr L, int b);
		[DllImport(LUADLL)] internal static extern void lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
		[DllImport(LUADLL)] internal static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
		[DllImport(LUADLL)] internal static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
		[DllImport(LUADLL)] internal static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
		[DllImport(LUADLL)] internal static extern IntPtr lua_touserdata(IntPtr L, int idx);
		[DllImport(LUADLL)] internal static extern IntPtr lua_newuserdata(IntPtr L, UIntPtr size);
		[DllImport(LUADLL)] internal static extern void lua_createtable(IntPtr L, int narr, int nrec);
		[DllImport(LUADLL)] internal static extern void lua_rawget(IntPtr L, int idx);
		[DllImport(LUADLL)] internal static extern void lua_rawset(IntPtr L, int idx);
		[DllImport(LUADLL)] internal static extern void lua_rawgeti(IntPtr L, int idx, int n);
		[DllImport(LUADLL)] internal static extern void lua_rawseti(IntPtr L, int idx, int n);
		[DllImport(LUADLL)] internal static extern int lua_getmetatable(IntPtr L, int idx);
		[DllImport(LUADLL)] internal static extern int lua_setmetatable(IntPtr L, int idx);
		[DllImport(LUADLL)] internal static extern int lua_next(IntPtr L, int idx);
		[DllImport(LUADLL)] internal static extern UIntPtr lua_objlen(IntPtr L, int idx);
		[DllImport(LUADLL)] internal static extern int luaL_ref(IntPtr L, int t);
		[DllImport(LUADLL)] internal static extern void luaL_unref(IntPtr L, int t, int r);

		internal static void lua_pushstring(IntPtr L, string s)
		{
			byte[] b = Encoding.UTF8.GetBytes(s);
			lua_pushlstring(L, b, (UIntPtr)b.Length);
		}

		internal static string lua_tostring(IntPtr L, int idx)
		{
			UIntPtr len;
			IntPtr p = lua_tolstring(L, idx, out len);
			return p == IntPtr.Zero ? null : Marshal.PtrToStringUTF8(p, (int)len);
		}

		internal static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }

		// t[k] without metamethods, t at idx (not counting the key pushed here).
		internal static void rawgetfield(IntPtr L, int idx, string k)
		{
			if (idx < 0 && idx > LUA_REGISTRYINDEX) idx--;
			lua_pushstring(L, k);
			lua_rawget(L, idx);
		}
	}
}
