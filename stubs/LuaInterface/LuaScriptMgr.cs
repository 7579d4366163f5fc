// Stand-in for ulua (LuaInterface): LuaScriptMgr (a Lua state with the C# bridge the wraps use), LuaMethod and LuaField.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using LuaInterface;
using UnityEngine;

public struct LuaMethod
{
	public string name;
	public LuaCSFunction func;

	public LuaMethod(string name, LuaCSFunction func)
	{
		this.name = name;
		this.func = func;
	}
}

public struct LuaField
{
	public string name;
	public LuaCSFunction getter;
	public LuaCSFunction setter;

	public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter)
	{
		this.name = name;
		this.getter = getter;
		this.setter = setter;
	}
}

// C# objects live in Lua as userdata holding a handle into m_objects, with the metatable of the
// nearest registered type. Every C# function goes to Lua through Dispatch; a C# function that
// fails returns (error marker, message) and the Lua wrapper around it raises the Lua error.
public class LuaScriptMgr
{
	public LuaState lua;

	internal int m_refTraceback;
	int m_refError;
	int m_refMetas;
	int m_refCache;
	int m_refRegister;

	List<LuaCSFunction> m_funcs = new List<LuaCSFunction>();
	Dictionary<int, object> m_objects = new Dictionary<int, object>();
	Dictionary<object, int> m_handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
	int m_nextHandle;
	HashSet<string> m_registered = new HashSet<string>();
	Dictionary<Type, string> m_metaOfType = new Dictionary<Type, string>();

	static List<LuaScriptMgr> s_mgrs = new List<LuaScriptMgr>();
	static LuaCSFunction s_dispatch = Dispatch;
	static IntPtr s_dispatchPtr = Marshal.GetFunctionPointerForDelegate(s_dispatch);

	const string Bootstrap = @"
local err, metas, gc, log, tostr, luapath = ...
package.path = luapath .. '?.lua;' .. package.path
local function chk(a, ...)
	if a == err then error((...), 3) end
	return a, ...
end
local function wrap(f)
	return function(...) return chk(f(...)) end
end
print = function(...)
	local t = {}
	for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end
	wrap(log)(table.concat(t, '\t'))
end
tostr = wrap(tostr)
metas[''] = { __gc = gc, __tostring = tostr, ['.cs'] = true }
local classes = {}
local function find(cls, k)
	local bases = rawget(cls, '.bases')
	for i = 0, #bases do
		local c = cls
		if i > 0 then c = classes[bases[i]] end
		if c then
			local v = rawget(c, k)
			if v ~= nil then return v end
			local f = rawget(c, '.fields')[k]
			if f then return nil, f end
		end
	end
end
local function getter(cls)
	return function(o, k)
		local v, f = find(cls, k)
		if f then
			if not f[1] then error('member ' .. tostring(k) .. ' cannot be read', 2) end
			return f[1](o, k)
		end
		return v
	end
end
local function setter(cls)
	return function(o, k, v)
		local m, f = find(cls, k)
		if f and f[2] then f[2](o, k, v)
		elseif type(o) == 'table' then rawset(o, k, v)
		else error('member ' .. tostring(k) .. ' cannot be set', 2) end
	end
end
local function register(key, name, bases, methods, fields)
	local parent, last = _G, nil
	for part in string.gmatch(name, '[^%.]+') do
		if last then
			local t = rawget(parent, last)
			if t == nil then t = {} rawset(parent, last, t) end
			parent = t
		end
		last = part
	end
	local cls = rawget(parent, last) or {}
	rawset(parent, last, cls)
	local meta = { __index = getter(cls), __newindex = setter(cls), __gc = gc, __tostring = tostr, ['.cs'] = true }
	for k, f in pairs(methods) do
		rawset(cls, k, wrap(f))
		if string.sub(k, 1, 2) == '__' then meta[k] = rawget(cls, k) end
	end
	local fl = {}
	for k, f in pairs(fields) do fl[k] = { f[1] and wrap(f[1]), f[2] and wrap(f[2]) } end
	rawset(cls, '.fields', fl)
	rawset(cls, '.bases', bases)
	classes[key] = cls
	metas[key] = meta
	setmetatable(cls, { __index = getter(cls), __newindex = setter(cls) })
end
return register, debug.traceback
";

	public LuaScriptMgr()
	{
		lua = new LuaState();
		IntPtr L = lua.L;
		LuaDLL.lua_pushstring(L, "cs.mgr");
		LuaDLL.lua_pushnumber(L, s_mgrs.Count);
		LuaDLL.lua_rawset(L, LuaDLL.LUA_REGISTRYINDEX);
		s_mgrs.Add(this);

		LuaDLL.lua_createtable(L, 0, 0);
		m_refError = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
		LuaDLL.lua_createtable(L, 0, 0);
		m_refMetas = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
		// handle -> userdata, weak, so an object pushed again gets the same userdata while it lives.
		LuaDLL.lua_createtable(L, 0, 0);
		LuaDLL.lua_createtable(L, 0, 1);
		LuaDLL.lua_pushstring(L, "__mode");
		LuaDLL.lua_pushstring(L, "v");
		LuaDLL.lua_rawset(L, -3);
		LuaDLL.lua_setmetatable(L, -2);
		m_refCache = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);

		byte[] code = Encoding.UTF8.GetBytes(Bootstrap);
		LuaDLL.luaL_loadbuffer(L, code, (UIntPtr)code.Length, "=LuaScriptMgr");
		LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_refError);
		LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_refMetas);
		PushCSFunction(L, FreeObject);
		PushCSFunction(L, Log);
		PushCSFunction(L, ObjectToString);
		LuaDLL.lua_pushstring(L, Util.LuaPath());
		if (LuaDLL.lua_pcall(L, 6, 2, 0) != 0)
			throw new LuaException(LuaDLL.lua_tostring(L, -1));
		m_refTraceback = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
		m_refRegister = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
	}

	// Runs <lua folder>/<fileName>.lua and returns what it returns.
	public object[] DoFile(string fileName)
	{
		if (!fileName.EndsWith(".lua"))
			fileName += ".lua";
		string path = Util.LuaPath() + fileName;
		if (!File.Exists(path))
			throw new LuaException("cannot open " + path);
		byte[] code = File.ReadAllBytes(path);
		IntPtr L = lua.L;
		int oldTop = LuaDLL.lua_gettop(L);
		LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_refTraceback);
		if (LuaDLL.luaL_loadbuffer(L, code, (UIntPtr)code.Length, "@" + fileName) != 0
			|| LuaDLL.lua_pcall(L, 0, LuaDLL.LUA_MULTRET, oldTop + 1) != 0)
		{
			string msg = LuaDLL.lua_tostring(L, -1);
			LuaDLL.lua_settop(L, oldTop);
			throw new LuaException(msg);
		}
		object[] ret = ToObjects(L, oldTop + 2);
		LuaDLL.lua_settop(L, oldTop);
		return ret;
	}

	// Calls the global function with this (dotted) name; null when there is none or it returns nothing.
	public object[] CallLuaFunction(string name, params object[] args)
	{
		IntPtr L = lua.L;
		int oldTop = LuaDLL.lua_gettop(L);
		LuaDLL.lua_pushvalue(L, LuaDLL.LUA_GLOBALSINDEX);
		foreach (string part in name.Split('.'))
		{
			if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.lua_settop(L, oldTop);
				return null;
			}
			LuaDLL.rawgetfield(L, -1, part);
			LuaDLL.lua_insert(L, -2);
			LuaDLL.lua_pop(L, 1);
		}
		LuaFunction func = LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TFUNCTION ? (LuaFunction)ToObject(L, -1) : null;
		LuaDLL.lua_settop(L, oldTop);
		return func == null ? null : func.Call(args);
	}

	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
	{
		LuaScriptMgr mgr = FromState(L);
		string key = t.FullName;
		int oldTop = LuaDLL.lua_gettop(L);
		LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, mgr.m_refRegister);
		LuaDLL.lua_pushstring(L, key);
		LuaDLL.lua_pushstring(L, libName);
		LuaDLL.lua_createtable(L, 0, 0);
		int n = 0;
		for (Type b = baseType; b != null; b = b.BaseType)
		{
			LuaDLL.lua_pushstring(L, b.FullName);
			LuaDLL.lua_rawseti(L, -2, ++n);
		}
		LuaDLL.lua_createtable(L, 0, regs.Length);
		foreach (LuaMethod m in regs)
		{
			LuaDLL.lua_pushstring(L, m.name);
			mgr.PushCSFunction(L, m.func);
			LuaDLL.lua_rawset(L, -3);
		}
		LuaDLL.lua_createtable(L, 0, fields.Length);
		foreach (LuaField f in fields)
		{
			LuaDLL.lua_pushstring(L, f.name);
			LuaDLL.lua_createtable(L, 2, 0);
			mgr.PushCSFunction(L, f.getter);
			LuaDLL.lua_rawseti(L, -2, 1);
			mgr.PushCSFunction(L, f.setter);
			LuaDLL.lua_rawseti(L, -2, 2);
			LuaDLL.lua_rawset(L, -3);
		}
		if (LuaDLL.lua_pcall(L, 5, 0, 0) != 0)
		{
			string msg = LuaDLL.lua_tostring(L, -1);
			LuaDLL.lua_settop(L, oldTop);
			throw new LuaException(msg);
		}
		mgr.m_registered.Add(key);
		mgr.m_metaOfType.Clear();
	}

	// ---- Reading arguments ----

	public static void CheckArgsCount(IntPtr L, int count)
	{
		int n = LuaDLL.lua_gettop(L);
		if (n != count)
			LuaDLL.luaL_error(L, string.Format("no overload for method takes '{0}' arguments", n));
	}

	public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
	{
		LuaScriptMgr mgr = FromState(L);
		for (int i = 0; i < types.Length; i++)
		{
			if (!mgr.IsType(L, begin + i, types[i]))
				return false;
		}
		return true;
	}

	public static object GetLuaObject(IntPtr L, int stackPos)
	{
		return FromState(L).ToObject(L, stackPos);
	}

	public static double GetNumber(IntPtr L, int stackPos)
	{
		if (LuaDLL.lua_type(L, stackPos) != LuaTypes.LUA_TNUMBER)
			ArgError(L, stackPos, "number");
		return LuaDLL.lua_tonumber(L, stackPos);
	}

	public static bool GetBoolean(IntPtr L, int stackPos)
	{
		if (LuaDLL.lua_type(L, stackPos) != LuaTypes.LUA_TBOOLEAN)
			ArgError(L, stackPos, "boolean");
		return LuaDLL.lua_toboolean(L, stackPos);
	}

	// A string, a number as text, an object's ToString, or null for nil.
	public static string GetLuaString(IntPtr L, int stackPos)
	{
		switch (LuaDLL.lua_type(L, stackPos))
		{
			case LuaTypes.LUA_TNONE:
			case LuaTypes.LUA_TNIL:
				return null;
			case LuaTypes.LUA_TSTRING:
				return LuaDLL.lua_tostring(L, stackPos);
			case LuaTypes.LUA_TNUMBER:
				return LuaDLL.lua_tonumber(L, stackPos).ToString(CultureInfo.InvariantCulture);
			case LuaTypes.LUA_TUSERDATA:
				object o = GetLuaObject(L, stackPos);
				if (o != null)
					return o.ToString();
				break;
		}
		ArgError(L, stackPos, "string");
		return null;
	}

	public static string GetString(IntPtr L, int stackPos)
	{
		return GetLuaString(L, stackPos);
	}

	public static object GetNetObject(IntPtr L, int stackPos, Type t)
	{
		object o = GetLuaObject(L, stackPos);
		if (o == null || t.IsInstanceOfType(o))
			return o;
		if (o is double && t.IsEnum)
			return Enum.ToObject(t, (long)(double)o);
		if (o is double && IsNumberType(t))
			return Convert.ChangeType(o, t);
		ArgError(L, stackPos, t.Name);
		return null;
	}

	public static UnityEngine.Object GetUnityObject(IntPtr L, int stackPos, Type t)
	{
		object o = GetLuaObject(L, stackPos);
		if (o != null && !(o is UnityEngine.Object && t.IsInstanceOfType(o)))
			ArgError(L, stackPos, t.Name);
		return (UnityEngine.Object)o;
	}

	// The object a method is called on (obj:Method()); nil or a destroyed object is an error.
	public static object GetUnityObjectSelf(IntPtr L, int stackPos, string type)
	{
		object o = GetLuaObject(L, stackPos);
		if (o == null)
			LuaDLL.luaL_error(L, string.Format("attempt to call a {0} method on nil; use ':' to call methods", type));
		if (o is UnityEngine.Object && (UnityEngine.Object)o == null)
			LuaDLL.luaL_error(L, string.Format("the {0} object has been destroyed", type));
		return o;
	}

	public static Vector3 GetVector3(IntPtr L, int stackPos)
	{
		object o = GetLuaObject(L, stackPos);
		if (o is Vector3)
			return (Vector3)o;
		CheckTable(L, stackPos, "Vector3");
		return new Vector3(Field(L, stackPos, "x"), Field(L, stackPos, "y"), Field(L, stackPos, "z"));
	}

	public static Quaternion GetQuaternion(IntPtr L, int stackPos)
	{
		object o = GetLuaObject(L, stackPos);
		if (o is Quaternion)
			return (Quaternion)o;
		CheckTable(L, stackPos, "Quaternion");
		return new Quaternion(Field(L, stackPos, "x"), Field(L, stackPos, "y"), Field(L, stackPos, "z"), Field(L, stackPos, "w"));
	}

	public static Color GetColor(IntPtr L, int stackPos)
	{
		object o = GetLuaObject(L, stackPos);
		if (o is Color)
			return (Color)o;
		CheckTable(L, stackPos, "Color");
		return new Color(Field(L, stackPos, "r"), Field(L, stackPos, "g"), Field(L, stackPos, "b"), Field(L, stackPos, "a"));
	}

	public static T[] GetArrayNumber<T>(IntPtr L, int stackPos)
	{
		object o = GetLuaObject(L, stackPos);
		if (o == null || o is T[])
			return (T[])o;
		CheckTable(L, stackPos, typeof(T).Name + "[]");
		int n = (int)LuaDLL.lua_objlen(L, stackPos);
		T[] ret = new T[n];
		for (int i = 0; i < n; i++)
		{
			LuaDLL.lua_rawgeti(L, stackPos, i + 1);
			ret[i] = (T)Convert.ChangeType(LuaDLL.lua_tonumber(L, -1), typeof(T));
			LuaDLL.lua_pop(L, 1);
		}
		return ret;
	}

	public static string[] GetArrayString(IntPtr L, int stackPos)
	{
		object o = GetLuaObject(L, stackPos);
		if (o == null || o is string[])
			return (string[])o;
		CheckTable(L, stackPos, "string[]");
		int n = (int)LuaDLL.lua_objlen(L, stackPos);
		string[] ret = new string[n];
		for (int i = 0; i < n; i++)
		{
			LuaDLL.lua_rawgeti(L, stackPos, i + 1);
			ret[i] = GetLuaString(L, -1);
			LuaDLL.lua_pop(L, 1);
		}
		return ret;
	}

	public static LuaFunction ToLuaFunction(IntPtr L, int stackPos)
	{
		LuaTypes t = LuaDLL.lua_type(L, stackPos);
		if (t != LuaTypes.LUA_TFUNCTION && t != LuaTypes.LUA_TNIL)
			ArgError(L, stackPos, "function");
		return (LuaFunction)GetLuaObject(L, stackPos);
	}

	// ---- Pushing values ----

	// Numbers, strings and booleans as Lua values, Vector2/3, Quaternion and Color as tables with
	// their fields, Lua tables and functions as themselves, anything else as an object.
	public static void Push(IntPtr L, object o)
	{
		if (o == null)
			LuaDLL.lua_pushnil(L);
		else if (o is bool)
			LuaDLL.lua_pushboolean(L, (bool)o ? 1 : 0);
		else if (o is string)
			LuaDLL.lua_pushstring(L, (string)o);
		else if (o is Enum || IsNumberType(o.GetType()))
			LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
		else if (o is LuaTable)
			LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, ((LuaTable)o).m_ref);
		else if (o is LuaFunction)
			LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, ((LuaFunction)o).m_ref);
		else if (o is Vector3)
		{
			Vector3 v = (Vector3)o;
			PushTable(L, "x", v.x, "y", v.y, "z", v.z);
		}
		else if (o is Vector2)
		{
			Vector2 v = (Vector2)o;
			PushTable(L, "x", v.x, "y", v.y);
		}
		else if (o is Quaternion)
		{
			Quaternion q = (Quaternion)o;
			PushTable(L, "x", q.x, "y", q.y, "z", q.z, "w", q.w);
		}
		else if (o is Color)
		{
			Color c = (Color)o;
			PushTable(L, "r", c.r, "g", c.g, "b", c.b, "a", c.a);
		}
		else
			PushObject(L, o);
	}

	public static void PushObject(IntPtr L, object o)
	{
		if (o == null)
		{
			LuaDLL.lua_pushnil(L);
			return;
		}
		LuaScriptMgr mgr = FromState(L);
		int h;
		if (mgr.m_handles.TryGetValue(o, out h))
		{
			LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, mgr.m_refCache);
			LuaDLL.lua_rawgeti(L, -1, h);
			LuaDLL.lua_insert(L, -2);
			LuaDLL.lua_pop(L, 1);
			if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TUSERDATA)
				return;
			LuaDLL.lua_pop(L, 1);
		}
		// A new handle: a collected userdata's finalizer may still free the old one.
		h = ++mgr.m_nextHandle;
		mgr.m_objects[h] = o;
		mgr.m_handles[o] = h;
		Marshal.WriteInt32(LuaDLL.lua_newuserdata(L, (UIntPtr)4), h);
		LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, mgr.m_refMetas);
		LuaDLL.rawgetfield(L, -1, mgr.MetaKey(o.GetType()));
		LuaDLL.lua_setmetatable(L, -3);
		LuaDLL.lua_pop(L, 1);
		LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, mgr.m_refCache);
		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_rawseti(L, -2, h);
		LuaDLL.lua_pop(L, 1);
	}

	// ---- Internals ----

	static LuaScriptMgr FromState(IntPtr L)
	{
		LuaDLL.rawgetfield(L, LuaDLL.LUA_REGISTRYINDEX, "cs.mgr");
		int i = (int)LuaDLL.lua_tonumber(L, -1);
		LuaDLL.lua_pop(L, 1);
		return s_mgrs[i];
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispatch(IntPtr L)
	{
		LuaScriptMgr mgr = FromState(L);
		int i = (int)LuaDLL.lua_tonumber(L, LuaDLL.lua_upvalueindex(1));
		try
		{
			return mgr.m_funcs[i](L);
		}
		catch (Exception e)
		{
			LuaDLL.lua_settop(L, 0);
			LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, mgr.m_refError);
			LuaDLL.lua_pushstring(L, e is LuaException ? e.Message : e.ToString());
			return 2;
		}
	}

	void PushCSFunction(IntPtr L, LuaCSFunction f)
	{
		if (f == null)
		{
			LuaDLL.lua_pushboolean(L, 0);
			return;
		}
		m_funcs.Add(f);
		LuaDLL.lua_pushnumber(L, m_funcs.Count - 1);
		LuaDLL.lua_pushcclosure(L, s_dispatchPtr, 1);
	}

	// __gc of an object's userdata.
	int FreeObject(IntPtr L)
	{
		int h = Marshal.ReadInt32(LuaDLL.lua_touserdata(L, 1));
		object o;
		if (m_objects.TryGetValue(h, out o))
		{
			m_objects.Remove(h);
			int cur;
			if (m_handles.TryGetValue(o, out cur) && cur == h)
				m_handles.Remove(o);
		}
		return 0;
	}

	// Lua's print goes to the engine's log.
	int Log(IntPtr L)
	{
		Debug.Log(LuaDLL.lua_tostring(L, 1));
		return 0;
	}

	int ObjectToString(IntPtr L)
	{
		object o = ToObject(L, 1);
		LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
		return 1;
	}

	string MetaKey(Type t)
	{
		string key;
		if (m_metaOfType.TryGetValue(t, out key))
			return key;
		key = "";
		for (Type b = t; b != null; b = b.BaseType)
		{
			if (m_registered.Contains(b.FullName))
			{
				key = b.FullName;
				break;
			}
		}
		m_metaOfType[t] = key;
		return key;
	}

	internal object ToObject(IntPtr L, int idx)
	{
		switch (LuaDLL.lua_type(L, idx))
		{
			case LuaTypes.LUA_TBOOLEAN:
				return LuaDLL.lua_toboolean(L, idx);
			case LuaTypes.LUA_TNUMBER:
				return LuaDLL.lua_tonumber(L, idx);
			case LuaTypes.LUA_TSTRING:
				return LuaDLL.lua_tostring(L, idx);
			case LuaTypes.LUA_TTABLE:
				LuaDLL.lua_pushvalue(L, idx);
				return new LuaTable(this, LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX));
			case LuaTypes.LUA_TFUNCTION:
				LuaDLL.lua_pushvalue(L, idx);
				return new LuaFunction(this, LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX));
			case LuaTypes.LUA_TUSERDATA:
				if (LuaDLL.lua_getmetatable(L, idx) == 0)
					return null;
				LuaDLL.rawgetfield(L, -1, ".cs");
				bool ours = LuaDLL.lua_toboolean(L, -1);
				LuaDLL.lua_pop(L, 2);
				object o = null;
				if (ours)
					m_objects.TryGetValue(Marshal.ReadInt32(LuaDLL.lua_touserdata(L, idx)), out o);
				return o;
		}
		return null;
	}

	// The values from stack slot 'from' to the top; null when there are none.
	internal object[] ToObjects(IntPtr L, int from)
	{
		int top = LuaDLL.lua_gettop(L);
		if (top < from)
			return null;
		object[] ret = new object[top - from + 1];
		for (int i = from; i <= top; i++)
			ret[i - from] = ToObject(L, i);
		return ret;
	}

	bool IsType(IntPtr L, int idx, Type t)
	{
		LuaTypes lt = LuaDLL.lua_type(L, idx);
		if (t == typeof(LuaTable))
			return lt == LuaTypes.LUA_TTABLE;
		if (t == typeof(LuaFunction))
			return lt == LuaTypes.LUA_TFUNCTION;
		if (t == typeof(bool))
			return lt == LuaTypes.LUA_TBOOLEAN;
		if (t == typeof(string))
			return lt == LuaTypes.LUA_TSTRING || lt == LuaTypes.LUA_TNIL;
		if (t.IsEnum || IsNumberType(t))
			return lt == LuaTypes.LUA_TNUMBER;
		if (lt == LuaTypes.LUA_TTABLE)
			return t.IsArray || t == typeof(Vector3) || t == typeof(Vector2) || t == typeof(Quaternion) || t == typeof(Color);
		if (lt == LuaTypes.LUA_TNIL)
			return !t.IsValueType;
		object o = ToObject(L, idx);
		return o != null && t.IsInstanceOfType(o);
	}

	static bool IsNumberType(Type t)
	{
		return t.IsPrimitive && t != typeof(bool) && t != typeof(char) && t != typeof(IntPtr) && t != typeof(UIntPtr);
	}

	static float Field(IntPtr L, int idx, string name)
	{
		LuaDLL.rawgetfield(L, idx, name);
		float v = (float)LuaDLL.lua_tonumber(L, -1);
		LuaDLL.lua_pop(L, 1);
		return v;
	}

	static void PushTable(IntPtr L, params object[] kv)
	{
		LuaDLL.lua_createtable(L, 0, kv.Length / 2);
		for (int i = 0; i < kv.Length; i += 2)
		{
			LuaDLL.lua_pushstring(L, (string)kv[i]);
			LuaDLL.lua_pushnumber(L, Convert.ToDouble(kv[i + 1]));
			LuaDLL.lua_rawset(L, -3);
		}
	}

	static void CheckTable(IntPtr L, int idx, string what)
	{
		if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TTABLE)
			ArgError(L, idx, what);
	}

	static void ArgError(IntPtr L, int idx, string expected)
	{
		LuaDLL.luaL_error(L, string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, LuaDLL.lua_type(L, idx).ToString().Substring(5).ToLower()));
	}
}
