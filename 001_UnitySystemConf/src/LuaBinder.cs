/*
 * Registers the Lua library of each listed wrapper class on one Lua state by calling its Register
 * method in turn, so that scripts running on that state can reach these C# types by name.
 */
using System;
using LuaInterface;

public static class LuaBinder 
{
	public static void Bind(IntPtr L, string type = null)
	{	
		AppConstWrap.Register(L);
		BaseUnitAIWrap.Register(L);
		BehaviourWrap.Register(L);
		CombEffectWrap.Register(L);
		ComponentWrap.Register(L);
		EmenyTeamAIWrap.Register(L);
		GameObjectWrap.Register(L);
		HashtableWrap.Register(L);
		HeroPropertyWrap.Register(L);
		LuaGameMainWrap.Register(L);
		MonoBehaviourWrap.Register(L);
		ObjectOptionWrap.Register(L);
		PlayerTeamAIWrap.Register(L);
		StoryLineLuaWrap.Register(L);
		TimeWrap.Register(L);
		TransformWrap.Register(L);
		TypeWrap.Register(L);		
		UIEventListenerWrap.Register(L);
		UnitySystemConf_BaseUnitAIBaseWrap.Register(L);
		UtilWrap.Register(L);
		Vector2Wrap.Register(L);
		Vector3Wrap.Register(L);
	}
}
