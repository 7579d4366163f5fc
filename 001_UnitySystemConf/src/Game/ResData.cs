/*
 * Holds fixed lists of effect and asset names to preload, and loads one named resource after its
 * dependencies. ResData's static constructor fills its four lists once, before any ResData static
 * is first used. ResourceLoadTask starts working as soon as ParseData builds it. LoadDependRes
 * counts the asset's dependencies and requests them through ResourceManager. Load runs only after
 * every dependency has reported back, whether it succeeded or failed. The completion and failure
 * callbacks then pass the result to ResourceManager and to the caller's delegates.
 */
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;

namespace Game
{
		public class ResData
		{
				static public List<string> preUIRes;
				static public List<string> preFightRes;
				static public List<string> mapList;
				static public List<string> preLuaFightRes;

				/// <summary>
				/// Each list is built in a local and then assigned to its static field. Some names
				/// appear in more than one list: common_ui_nuqi_press is in both preUIRes and
				/// preFightRes, and common_guanka_guangzhu is in both preUIRes and mapList.
				/// </summary>
				static ResData()
				{
						List<string> uiList = new List<string>();
						uiList.Add("common_jm_levelup");
						uiList.Add("common_guanka_guangzhu");
						uiList.Add("common_ui_useEXP");
						uiList.Add("common_ui_nuqi_press");
						uiList.Add("UI_Gunskill_yinji");
						uiList.Add("common_ui_vip");
						uiList.Add("common_ui_shouchong");
						uiList.Add("common_ui_shouchong_shanguang");
						uiList.Add("common_ui_baoshi_xing");
						uiList.Add("common_ui_SquareButton_during");
						uiList.Add("common_ui_SquareButton");
		                preUIRes = uiList;

						List<string> fightList = new List<string>();
						fightList.Add("common_ui_fightshow");
						fightList.Add("common_ui_nuqi_new01");
						fightList.Add("common_ui_nuqi_new02");
						fightList.Add("common_ui_nuqi_press");
						fightList.Add("common_yanchen");
						fightList.Add("common_jm_liuxing_chusheng");
						fightList.Add("Gunskill_nuqi_guiji");
						fightList.Add("Gunskill_nuqi_light");
						fightList.Add("common_ui_beatgame_bgeffect");
						fightList.Add("common_ui_beatgame_start");
						fightList.Add("common_ui_beatgame_downtimeeff");
						fightList.Add("common_ui_beatgame_restor");
						fightList.Add("common_ui_beatgame_bgeffect2");
		                fightList.Add("common_yanchen01");
						fightList.Add("Death_glow_sjh01");
						fightList.Add("common_ui_yanhua");

						fightList.Add("common_beijing");
						fightList.Add("Gunskill_nuqi_full");
						fightList.Add("common_ui_gunskillready");

						fightList.Add("common_ui_beatgame_restorlight");
						fightList.Add("common_ui_beatgame_downtimeeff_textidlel");
						fightList.Add("last_mon_kill_glow");

						fightList.Add("BattleDrop_baoxiang");
						fightList.Add("BaoxiangDropStartLight");
						fightList.Add("BaoxiangDropEndLight");
						fightList.Add("BaoxiangDropTrace");

						fightList.Add("Bullet_attack_aoe");

						fightList.Add("esfog_dissolve");
						fightList.Add("Battle_TiBuChuChang");
						preFightRes = fightList;

						List<string> maplist = new List<string>();
						maplist.Add("map_baoxiang_02_keep");
						maplist.Add("map_baoxiang_02_open");
						maplist.Add("MapPoint_blood");
						maplist.Add("MapPoint_challenge");
						maplist.Add("MapPoint_hard");
						maplist.Add("MapPoint_normal");
						maplist.Add("MapPoint_hard_4");
						maplist.Add("MapPoint_normal_4");
						maplist.Add("common_ui_cloud");
						maplist.Add("common_guanka_guangzhu");
						maplist.Add("common_ui_jingying");
						maplist.Add("common_ui_CircleButtonFlash");
						mapList = maplist;

						List<string> luaFightList = new List<string>();
						luaFightList.Add("fire_yetong_at1");
						luaFightList.Add("fire_yetong_at2_a");
						luaFightList.Add("fire_qianye_at6_a");
						luaFightList.Add("fire_mon_daluer_at2");
						luaFightList.Add("fire_nvzhu_at1");
						luaFightList.Add("fire_nanzhu_at1");
						preLuaFightRes = luaFightList;
				}


		}

		class ResourceLoadTask
		{
				/// <summary>
				/// dependCount is the number of dependencies reported for m_File. loadDependCount
				/// counts the dependency callbacks received so far, successes and failures
				/// together.
				/// </summary>
				private int dependCount;
				private int loadDependCount;
				public string m_File;
				/// <summary>
				/// Only ReqGameObject receives this flag; the texture request does not take it.
				/// </summary>
				public bool bAutoDestory = true;
				/// <summary>
				/// Selects the request path. RTTexture goes to ReqTextureAsset and skips dependency
				/// loading; any other value goes to ReqGameObject.
				/// </summary>
				public ResMgr.Resource.UFResUseType resUseType = ResMgr.Resource.UFResUseType.RTInstance;
				public System.Action<Object> m_Actions;
				public System.Action<Object> m_failBack;

				/// <summary>
				/// Null delegates are not assigned, so those fields keep their default. Loading
				/// starts before the task is returned, so callers only build it and never start it
				/// themselves.
				/// </summary>
				public static ResourceLoadTask ParseData(string strFile, ResMgr.Resource.UFResUseType resUseType = ResMgr.Resource.UFResUseType.RTInstance, System.Action<Object> actions = null, System.Action<Object> failBack = null, bool bAutoDestory = true)
				{
						ResourceLoadTask m_data = new ResourceLoadTask();

						m_data.m_File = strFile;
						if (actions != null)
								m_data.m_Actions = actions;
						if (failBack != null)
								m_data.m_failBack = failBack;
						m_data.bAutoDestory = bAutoDestory;
						m_data.resUseType = resUseType;
						m_data.LoadDependRes();
						return m_data;
				}

				/// <summary>
				/// Called only from LoadDependRes and the two dependency callbacks, once
				/// dependCount is zero or loadDependCount has reached it.
				/// </summary>
				private void Load()
				{
						if (resUseType == ResMgr.Resource.UFResUseType.RTTexture)
						{
								ResMgr.Resource.UFResource.ReqTextureAsset(m_File, new ResMgr.Resource.OnReqTextureCallback(this.OnLoadComplete), new ResMgr.Resource.OnReqGameObejctCallback(this.OnLoadFail), false);
						}
						else
						{
								ResMgr.Resource.UFResource.ReqGameObject(m_File, new ResMgr.Resource.OnReqGameObejctCallback(this.OnLoadComplete), new ResMgr.Resource.OnReqFailback(this.OnLoadFail), bAutoDestory, resUseType, false);
						}
				}
				/// <summary>
				/// Worked example: GetEffDepends returns three names, so dependCount is 3 and Load
				/// runs on the third callback. If the result is null or empty, or the task is a
				/// texture, dependCount stays 0 and Load runs right away without
				/// ResourceManager.OnABDependencies being called.
				/// </summary>
				public void LoadDependRes()
				{
						if (resUseType != ResMgr.Resource.UFResUseType.RTTexture)
						{
								string[] dependencies = InitDependencies.Instance.GetEffDepends(m_File);
								if (dependencies != null)
								{
										dependCount = dependencies.Length;
								}
								if (dependCount > 0)
								{
										ResourceManager.Instance.OnABDependencies(m_File, OnLoadDependResComplete, OnLoadDependResFail);
								}
						}
						if (dependCount == 0)
						{
								Load();
						}
				}
				/// <summary>
				/// Load runs before ResourceManager.OnABDependComplete is told about this
				/// dependency, so the main request is already issued when that call happens.
				/// </summary>
				private void OnLoadDependResComplete(Object go)
				{
						loadDependCount++;
						if (loadDependCount >= dependCount)
						{
								Load();
						}
						ResourceManager.Instance.OnABDependComplete(go);
				}
				/// <summary>
				/// A failed dependency still counts toward the total. The main asset is therefore
				/// requested even if one of its dependencies could not be loaded.
				/// </summary>
				private void OnLoadDependResFail(object go)
				{
						loadDependCount++;
						if (loadDependCount >= dependCount)
						{
								Load();
						}
				}

				private void OnLoadComplete(Object go)
				{
						// At PreformanceLow or any lower level, effect nodes are filtered first,
						// so ResourceManager and the caller's callback both receive the filtered
						// object.
						if (PreformanceStrategy.Instance.customPreformanceLv <= PreformanceLevel.PreformanceLow)
						{
								FilterEff(go);
						}
						ResourceManager.Instance.LoadComplete(go);

						if (m_Actions != null)
						{
								m_Actions(go);
						}
				}

				private void OnLoadFail(object obj)
				{
						// The caller's failure delegate runs before ResourceManager.LoadFail and
						// the warning log.
						if (m_failBack != null)
						{
								// Because of the as cast, the delegate receives null whenever obj
								// is not a UnityEngine.Object.
								m_failBack(obj as Object);
						}
						ResourceManager.Instance.LoadFail(obj);
						ILog.Warn("Load Fail:" + m_File);
				}


				//当性能不足的时候，需要对粒子实体进行渲染队列搜索和粒子
				private void FilterEff(Object go)
				{
						if (go == null)
								return;
						// An Object that is not a GameObject becomes null here and is passed on as
						// null.
						GameObject goEff = go as GameObject;
						EffUtil.FilterNode(goEff);
				}

		}
}
