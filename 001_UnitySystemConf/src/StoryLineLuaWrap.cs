/*
 * Lets Lua scripts drive StoryLineLua's static story-line commands: camera, model, effect, music,
 * fog, shake and similar steps. Register maps each Lua name to a callback. Each callback checks
 * the argument count and reads its arguments from stack slot 1 upward. It then converts them to
 * the C# types the matching static method takes, calls that method and returns 0, so the Lua call
 * yields nothing. No self is expected, so scripts call these with dot syntax. A colon call adds
 * the table as an extra first argument, one more than the count check allows.
 */
using System;
using LuaInterface;

public class StoryLineLuaWrap
{
	/// <summary>
	/// Cached Type handed back by GetClassType.
	/// </summary>
	private static Type classType = typeof(StoryLineLua);

	/// <summary>
	/// Only New creates an instance; the other entries forward to static methods. No fields are
	/// exposed, and object is passed as the base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("CreateCamera", CreateCamera),
			new LuaMethod("CreateCameraWithAimPic", CreateCameraWithAimPic),
			new LuaMethod("CreateMonsterModel", CreateMonsterModel),
			new LuaMethod("CreateEffect", CreateEffect),
			new LuaMethod("CreateAnim", CreateAnim),
			new LuaMethod("CreateMusic", CreateMusic),
			new LuaMethod("CreateMVTg", CreateMVTg),
			new LuaMethod("SetMVTgWithRot", SetMVTgWithRot),
			new LuaMethod("CreateRot", CreateRot),
			new LuaMethod("CreateMonsterShowUI", CreateMonsterShowUI),
			new LuaMethod("CreateCameraDelay", CreateCameraDelay),
			new LuaMethod("SetBlackLineAnimPlay", SetBlackLineAnimPlay),
			new LuaMethod("SetGlobalFogShow", SetGlobalFogShow),
			new LuaMethod("SetCamAnim", SetCamAnim),
			new LuaMethod("SetMusic", SetMusic),
			new LuaMethod("SetNoParamScript", SetNoParamScript),
			new LuaMethod("SetGrayscaleEffect", SetGrayscaleEffect),
			new LuaMethod("SetSceneBgClose", SetSceneBgClose),
			new LuaMethod("SetSceneBgOpen", SetSceneBgOpen),
			new LuaMethod("SetShake", SetShake),
			new LuaMethod("SetCamPicCtl", SetCamPicCtl),
			new LuaMethod("SetEffectWithRot", SetEffectWithRot),
			new LuaMethod("SetMVTgByTime", SetMVTgByTime),
			new LuaMethod("SetMVTgWithSpecEnd", SetMVTgWithSpecEnd),
			new LuaMethod("SetMVTgWithNoRot", SetMVTgWithNoRot),
			new LuaMethod("Set2DTalk", Set2DTalk),
			new LuaMethod("SetStoryLinePause", SetStoryLinePause),
			new LuaMethod("New", _CreateStoryLineLua),
			new LuaMethod("GetClassType", GetClassType)
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "StoryLineLua", typeof(StoryLineLua), methods, fields, typeof(object));
	}

	/// <summary>
	/// New accepts only a call with no arguments. Any argument, for example StoryLineLua.New(1),
	/// reaches luaL_error instead. On success one new instance is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateStoryLineLua(IntPtr L)
	{
		int argCount = LuaDLL.lua_gettop(L);
		if (argCount == 0)
		{
			StoryLineLua o = new StoryLineLua();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: StoryLineLua.New");
		return 0;
	}

	/// <summary>
	/// Pushes the cached Type so scripts can obtain StoryLineLua's Type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Slot 1 is a string and slots 2 and 3 are numbers. Each Lua number arrives as a double and is
	/// narrowed to float here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string strName = LuaScriptMgr.GetLuaString(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		float fLerpTime = (float)LuaScriptMgr.GetNumber(L, 3);
		StoryLineLua.CreateCamera(strName, fTime, fLerpTime);
		return 0;
	}

	/// <summary>
	/// Like CreateCamera, plus a fourth slot cast to int. The C# cast truncates toward zero, so 2.9
	/// becomes 2 and -2.9 becomes -2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateCameraWithAimPic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		string strName = LuaScriptMgr.GetLuaString(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		float fLerpTime = (float)LuaScriptMgr.GetNumber(L, 3);
		int aimType = (int)LuaScriptMgr.GetNumber(L, 4);
		StoryLineLua.CreateCameraWithAimPic(strName, fTime, fLerpTime, aimType);
		return 0;
	}

	/// <summary>
	/// The largest layout in this class, eleven slots: id and unit id as ints, then a float, then
	/// two float triples (px/py/pz and vx/vy/vz), a trailing float, and the name string last.
	/// Scripts must keep this order, since nothing here checks which number is which.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateMonsterModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 11);
		int component_id = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		int unit_id = (int)LuaScriptMgr.GetNumber(L, 3);
		float px = (float)LuaScriptMgr.GetNumber(L, 4);
		float py = (float)LuaScriptMgr.GetNumber(L, 5);
		float pz = (float)LuaScriptMgr.GetNumber(L, 6);
		float vx = (float)LuaScriptMgr.GetNumber(L, 7);
		float vy = (float)LuaScriptMgr.GetNumber(L, 8);
		float vz = (float)LuaScriptMgr.GetNumber(L, 9);
		float time = (float)LuaScriptMgr.GetNumber(L, 10);
		string name = LuaScriptMgr.GetLuaString(L, 11);
		StoryLineLua.CreateMonsterModel(component_id, fTime, unit_id, px, py, pz, vx, vy, vz, time, name);
		return 0;
	}

	/// <summary>
	/// Id, number, string, in that order. The string comes last here but third in SetEffectWithRot.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int nComponentID = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		string szName = LuaScriptMgr.GetLuaString(L, 3);
		StoryLineLua.CreateEffect(nComponentID, fTime, szName);
		return 0;
	}

	/// <summary>
	/// Slots 4 and 5 are both truncated to int, so passing 1.5 for playDefaultAnim reaches
	/// StoryLineLua as 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		int nComponentID = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		string name = LuaScriptMgr.GetLuaString(L, 3);
		int num = (int)LuaScriptMgr.GetNumber(L, 4);
		int playDefaultAnim = (int)LuaScriptMgr.GetNumber(L, 5);
		StoryLineLua.CreateAnim(nComponentID, fTime, name, num, playDefaultAnim);
		return 0;
	}

	/// <summary>
	/// Same three-slot layout as CreateEffect, with the string passed as szSoundName.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateMusic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int component_id = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		string szSoundName = LuaScriptMgr.GetLuaString(L, 3);
		StoryLineLua.CreateMusic(component_id, fTime, szSoundName);
		return 0;
	}

	/// <summary>
	/// Six numbers: the id as int, then five floats. SetMVTgByTime reads the identical layout and
	/// differs only in the static it calls.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateMVTg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		int component_id = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		float px = (float)LuaScriptMgr.GetNumber(L, 3);
		float py = (float)LuaScriptMgr.GetNumber(L, 4);
		float pz = (float)LuaScriptMgr.GetNumber(L, 5);
		float time = (float)LuaScriptMgr.GetNumber(L, 6);
		StoryLineLua.CreateMVTg(component_id, fTime, px, py, pz, time);
		return 0;
	}

	/// <summary>
	/// Same order as CreateMonsterModel with the unit_id slot removed, so every later value moves
	/// down one slot: px is slot 3 here against slot 4 there.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetMVTgWithRot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 10);
		int component_id = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		float px = (float)LuaScriptMgr.GetNumber(L, 3);
		float py = (float)LuaScriptMgr.GetNumber(L, 4);
		float pz = (float)LuaScriptMgr.GetNumber(L, 5);
		float vx = (float)LuaScriptMgr.GetNumber(L, 6);
		float vy = (float)LuaScriptMgr.GetNumber(L, 7);
		float vz = (float)LuaScriptMgr.GetNumber(L, 8);
		float time = (float)LuaScriptMgr.GetNumber(L, 9);
		string name = LuaScriptMgr.GetLuaString(L, 10);
		StoryLineLua.SetMVTgWithRot(component_id, fTime, px, py, pz, vx, vy, vz, time, name);
		return 0;
	}

	/// <summary>
	/// Same six-slot shape as CreateMVTg, with the three middle floats passed as rx, ry and rz.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateRot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		int component_id = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		float rx = (float)LuaScriptMgr.GetNumber(L, 3);
		float ry = (float)LuaScriptMgr.GetNumber(L, 4);
		float rz = (float)LuaScriptMgr.GetNumber(L, 5);
		float time = (float)LuaScriptMgr.GetNumber(L, 6);
		StoryLineLua.CreateRot(component_id, fTime, rx, ry, rz, time);
		return 0;
	}

	/// <summary>
	/// Unlike the other Create callbacks, the time value comes first and the component id sits in
	/// slot 3. Slots 4 and 5 are both strings, bone name then asset name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateMonsterShowUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		float offset_y = (float)LuaScriptMgr.GetNumber(L, 2);
		int component_id = (int)LuaScriptMgr.GetNumber(L, 3);
		string bone_name = LuaScriptMgr.GetLuaString(L, 4);
		string asset_name = LuaScriptMgr.GetLuaString(L, 5);
		StoryLineLua.CreateMonsterShowUI(fTime, offset_y, component_id, bone_name, asset_name);
		return 0;
	}

	/// <summary>
	/// Five floats with no id or string; slots 2 to 4 go to x, y and z.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateCameraDelay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		float x = (float)LuaScriptMgr.GetNumber(L, 2);
		float y = (float)LuaScriptMgr.GetNumber(L, 3);
		float z = (float)LuaScriptMgr.GetNumber(L, 4);
		float endTime = (float)LuaScriptMgr.GetNumber(L, 5);
		StoryLineLua.CreateCameraDelay(fTime, x, y, z, endTime);
		return 0;
	}

	/// <summary>
	/// Takes a single float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetBlackLineAnimPlay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		StoryLineLua.SetBlackLineAnimPlay(fTime);
		return 0;
	}

	/// <summary>
	/// Six floats passed in order: time, far distance, R, G, B, lerp time. No range is enforced on
	/// the colour values here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetGlobalFogShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		float fFarDistance = (float)LuaScriptMgr.GetNumber(L, 2);
		float R = (float)LuaScriptMgr.GetNumber(L, 3);
		float G = (float)LuaScriptMgr.GetNumber(L, 4);
		float B = (float)LuaScriptMgr.GetNumber(L, 5);
		float fLerpTime = (float)LuaScriptMgr.GetNumber(L, 6);
		StoryLineLua.SetGlobalFogShow(fTime, fFarDistance, R, G, B, fLerpTime);
		return 0;
	}

	/// <summary>
	/// A float then a string; exactly two arguments are expected.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetCamAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		string szASName = LuaScriptMgr.GetLuaString(L, 2);
		StoryLineLua.SetCamAnim(fTime, szASName);
		return 0;
	}

	/// <summary>
	/// The only callback with booleans: slots 3 and 5 go through GetBoolean, slot 2 is the string
	/// and the rest are numbers.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetMusic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		string szMusicName = LuaScriptMgr.GetLuaString(L, 2);
		bool bLoop = LuaScriptMgr.GetBoolean(L, 3);
		float fVolume = (float)LuaScriptMgr.GetNumber(L, 4);
		bool bSwitch = LuaScriptMgr.GetBoolean(L, 5);
		float fLerpTime = (float)LuaScriptMgr.GetNumber(L, 6);
		StoryLineLua.SetMusic(fTime, szMusicName, bLoop, fVolume, bSwitch, fLerpTime);
		return 0;
	}

	/// <summary>
	/// Puts the string command first, before the two floats, unlike the callbacks that lead with a
	/// number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetNoParamScript(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string szCmd = LuaScriptMgr.GetLuaString(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		float fRes = (float)LuaScriptMgr.GetNumber(L, 3);
		StoryLineLua.SetNoParamScript(szCmd, fTime, fRes);
		return 0;
	}

	/// <summary>
	/// Three floats forwarded unchanged apart from double-to-float narrowing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetGrayscaleEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		float fValue = (float)LuaScriptMgr.GetNumber(L, 2);
		float fLerpTime = (float)LuaScriptMgr.GetNumber(L, 3);
		StoryLineLua.SetGrayscaleEffect(fTime, fValue, fLerpTime);
		return 0;
	}

	/// <summary>
	/// Four floats: the time value in slot 1, then alpha, screen_in and screen_out.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetSceneBgClose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		float alpha = (float)LuaScriptMgr.GetNumber(L, 2);
		float screen_in = (float)LuaScriptMgr.GetNumber(L, 3);
		float screen_out = (float)LuaScriptMgr.GetNumber(L, 4);
		StoryLineLua.SetSceneBgClose(fTime, alpha, screen_in, screen_out);
		return 0;
	}

	/// <summary>
	/// Takes only the time value, unlike SetSceneBgClose's four.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetSceneBgOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		StoryLineLua.SetSceneBgOpen(fTime);
		return 0;
	}

	/// <summary>
	/// Five floats, with the time first and fEndTime last.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetShake(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		float fDis = (float)LuaScriptMgr.GetNumber(L, 2);
		float fOffsetX = (float)LuaScriptMgr.GetNumber(L, 3);
		float fOffsetY = (float)LuaScriptMgr.GetNumber(L, 4);
		float fEndTime = (float)LuaScriptMgr.GetNumber(L, 5);
		StoryLineLua.SetShake(fTime, fDis, fOffsetX, fOffsetY, fEndTime);
		return 0;
	}

	/// <summary>
	/// Slot 2 is truncated to int before it reaches nTrans.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetCamPicCtl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		int nTrans = (int)LuaScriptMgr.GetNumber(L, 2);
		StoryLineLua.SetCamPicCtl(fTime, nTrans);
		return 0;
	}

	/// <summary>
	/// Nine slots: int id, a float, the name string, then the p triple and the r triple.
	/// CreateEffect takes only the first three of these.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetEffectWithRot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 9);
		int nComponentID = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		string szName = LuaScriptMgr.GetLuaString(L, 3);
		float px = (float)LuaScriptMgr.GetNumber(L, 4);
		float py = (float)LuaScriptMgr.GetNumber(L, 5);
		float pz = (float)LuaScriptMgr.GetNumber(L, 6);
		float rx = (float)LuaScriptMgr.GetNumber(L, 7);
		float ry = (float)LuaScriptMgr.GetNumber(L, 8);
		float rz = (float)LuaScriptMgr.GetNumber(L, 9);
		StoryLineLua.SetEffectWithRot(nComponentID, fTime, szName, px, py, pz, rx, ry, rz);
		return 0;
	}

	/// <summary>
	/// Reads exactly what CreateMVTg reads; only the StoryLineLua method it calls differs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetMVTgByTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		int component_id = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		float px = (float)LuaScriptMgr.GetNumber(L, 3);
		float py = (float)LuaScriptMgr.GetNumber(L, 4);
		float pz = (float)LuaScriptMgr.GetNumber(L, 5);
		float time = (float)LuaScriptMgr.GetNumber(L, 6);
		StoryLineLua.SetMVTgByTime(component_id, fTime, px, py, pz, time);
		return 0;
	}

	/// <summary>
	/// Extends the six-slot layout with a seventh slot, truncated to int and passed as type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetMVTgWithSpecEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		int component_id = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		float px = (float)LuaScriptMgr.GetNumber(L, 3);
		float py = (float)LuaScriptMgr.GetNumber(L, 4);
		float pz = (float)LuaScriptMgr.GetNumber(L, 5);
		float time = (float)LuaScriptMgr.GetNumber(L, 6);
		int type = (int)LuaScriptMgr.GetNumber(L, 7);
		StoryLineLua.SetMVTgWithSpecEnd(component_id, fTime, px, py, pz, time, type);
		return 0;
	}

	/// <summary>
	/// Same seven slots as SetMVTgWithSpecEnd; the final int is passed as interpolationtype
	/// instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetMVTgWithNoRot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		int component_id = (int)LuaScriptMgr.GetNumber(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 2);
		float px = (float)LuaScriptMgr.GetNumber(L, 3);
		float py = (float)LuaScriptMgr.GetNumber(L, 4);
		float pz = (float)LuaScriptMgr.GetNumber(L, 5);
		float time = (float)LuaScriptMgr.GetNumber(L, 6);
		int interpolationtype = (int)LuaScriptMgr.GetNumber(L, 7);
		StoryLineLua.SetMVTgWithNoRot(component_id, fTime, px, py, pz, time, interpolationtype);
		return 0;
	}

	/// <summary>
	/// Two floats, then slot 3 truncated to the int nIndex.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Set2DTalk(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		float fDis = (float)LuaScriptMgr.GetNumber(L, 2);
		int nIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		StoryLineLua.Set2DTalk(fTime, fDis, nIndex);
		return 0;
	}

	/// <summary>
	/// One float forwarded as is.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetStoryLinePause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		float fTime = (float)LuaScriptMgr.GetNumber(L, 1);
		StoryLineLua.SetStoryLinePause(fTime);
		return 0;
	}
}
