/*
 * Spawns the hero models shown in the main city scene and runs their tap-to-talk speech bubbles.
 * LevelWasLoaded routes to EnterMainCity or ExitMainCity. EnterMainCity reads the saved hero list
 * and calls ShowBattleHeros, which puts each hero on a numbered slot or sends it to a free spot.
 * Heroes whose prefab is not cached get a CHeroPosCfg stored under the unit name, and the load
 * callback createPlayer places them later. Update advances the active talks and checks taps on
 * heroes, and ExitMainCity clears the stored placements, talks and spawned objects.
 */
using Game;
using MisaVia;
using ResMgr.Resource;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the placement and animation settings for one hero while its prefab loads, so createPlayer
/// can apply them later. isfreepos is not a constructor argument and is set by the caller
/// afterwards.
/// </summary>
public class CHeroPosCfg
{
	public Vector3 pos;

	public float scale;

	public string playaction;

	public string actiondefault;

	public float roty;

	public string playRandomAction;

	public string fressRandomAction;

	public int heroId;

	public string name;

	public bool replace;

	public bool isfreepos;

	public CHeroPosCfg(Vector3 pos0, float scale0, string playaction0, string actiondefault0, float roty0, string playRandomAction0, string fressRandomAction0, int heroId0, string name0, bool replace0)
	{
		pos = pos0;
		scale = scale0;
		playaction = playaction0;
		actiondefault = actiondefault0;
		roty = roty0;
		playRandomAction = playRandomAction0;
		fressRandomAction = fressRandomAction0;
		name = name0;
		heroId = heroId0;
		replace = replace0;
		isfreepos = false;
	}
}

/// <summary>
/// One running speech-bubble sequence for a tapped hero. index is the zero-based current step (-1
/// until started), and talktime is the number of seconds left before the next step.
/// </summary>
public class Playertalk
{
	public int roleid;

	public int talkid;

	public int allstep;

	public Vector3 pos;

	public StoryLineTalk storytalk;

	public int index = -1;

	public float talktime = 2f;
}

public class UIMainCity : MonoBehaviour
{
	public List<string> m_ListHeroNames = new List<string>();

	/// <summary>
	/// Keyed by unit name, which must equal the loaded prefab's name for createPlayer to find it.
	/// Only ExitMainCity clears it, so a unit already in the map is not requested again during the
	/// same visit.
	/// </summary>
	private Dictionary<string, CHeroPosCfg> m_Unitname2PosCfg = new Dictionary<string, CHeroPosCfg>();

	public Dictionary<Enum_PrefabName, GameObject> m_prefab;

	public GameObject heroListPanel;

	public GameObject m_uiFeedDragon;

	public UIButton m_button_openHeroList;

	public GameObject m_heroListButton;

	public int[] m_HeroIds;

	public ArrayList m_talkList = new ArrayList();

	/// <summary>
	/// Every hero instance created by createOnePlayerShow, kept so ShowBattleHeros and ClearData
	/// can destroy them.
	/// </summary>
	public List<GameObject> m_Allhero = new List<GameObject>();

	public GameObject spawnobj;

	/// <summary>
	/// Lets Update skip the talk loop when no talk is running.
	/// </summary>
	private bool isshowtalk;

	public int hoverRoleId;

	public void LevelWasLoaded()
	{
		if (SceneType.mainCity == UISceneLoading.Instance.m_SceneType)
		{
			EnterMainCity();
		}
		else
		{
			ExitMainCity();
		}
	}

	/// <summary>
	/// Load callback for heroes that were not cached. It places the prefab with the config stored
	/// under its name and does nothing for a null prefab or an unknown name.
	/// </summary>
	private void createPlayer(UnityEngine.Object heroPrefab)
	{
		if (!(heroPrefab == null))
		{
			string name = heroPrefab.name;
			if (m_Unitname2PosCfg.ContainsKey(name))
			{
				CHeroPosCfg cHeroPosCfg = m_Unitname2PosCfg[name];
				createOnePlayerShow(heroPrefab, cHeroPosCfg.pos, cHeroPosCfg.scale, cHeroPosCfg.playaction, cHeroPosCfg.actiondefault, cHeroPosCfg.roty, cHeroPosCfg.playRandomAction, cHeroPosCfg.fressRandomAction, cHeroPosCfg.heroId, cHeroPosCfg.name, cHeroPosCfg.replace, cHeroPosCfg.isfreepos);
			}
		}
	}

	public void EnterMainCity()
	{
		m_ListHeroNames.Clear();
		Mgr.UI.Active(FrameID.FRAME_CITYMAIN, null, true, eUIPrioType.Prio_Default);
		string heroIdList = string.Empty;
		// The hero list is stored per account (key plus uID) as ids separated by '/'. With nothing
		// saved, it falls back to the main hero id alone.
		heroIdList = PlayerPrefs.GetString(JsonHashIDs.maincityshow + UnitySystemConf.SystemData.uID);
		if (heroIdList.Length < 1)
		{
			heroIdList = Data_HeroProperty.MainHeroID.ToString();
			heroIdList += "/";
		}
		m_HeroIds = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(heroIdList, '/'));
		for (int i = 0; i < m_HeroIds.Length; i++)
		{
			CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(m_HeroIds[i]);
			if (!heroCfg.m_bError)
			{
				m_ListHeroNames.Add(heroCfg.m_UnitName);
			}
		}
		// Heroes are placed from m_HeroIds. m_ListHeroNames only gathers the names of the heroes
		// whose config is valid.
		ShowBattleHeros();
		ReceiptVerify.processNextOne();
		CTutorial.checkJmpRookie();
	}

	public void ShowBattleHeros()
	{
		foreach (GameObject item in m_Allhero)
		{
			UnityEngine.Object.Destroy(item);
		}
		m_Allhero.Clear();
		// Slots 1 to 5 map to freePositions[PosID-1]; 0 marks a taken slot. overflowHeroIds
		// collects heroes that lost their slot, and the early break limits them to 3.
		int[] overflowHeroIds = new int[5];
		int[] freePositions = new int[5]
		{
			1,
			2,
			3,
			4,
			5
		};
		int overflowCount = 0;
		for (int j = 0; j < m_HeroIds.Length; j++)
		{
			int showHeroId = m_HeroIds[j];
			CData_HeroShowPos_Element showPos = CData_HeroShowPos.GetInstance().GetValue_ByID(showHeroId);
			// PosID above 5 is skipped; PosID 0 or below would index outside freePositions.
			if (showPos.m_bError || showPos.m_PosID > 5)
			{
				continue;
			}
			if (overflowCount >= 3)
			{
				break;
			}
			if (freePositions[showPos.m_PosID - 1] == 0)
			{
				overflowHeroIds[overflowCount] = showHeroId;
				overflowCount++;
				continue;
			}
			bool isOverflow = false;
			// When a later hero wants the same slot, the lower m_PosSort wins. On a tie,
			// Random.Range(1, 3) returns 1 or 2, so the current hero gives way half the time.
			for (int k = j + 1; k < m_HeroIds.Length; k++)
			{
				CData_HeroShowPos_Element otherShowPos = CData_HeroShowPos.GetInstance().GetValue_ByID(m_HeroIds[k]);
				if (otherShowPos.m_bError || otherShowPos.m_PosID != showPos.m_PosID)
				{
					continue;
				}
				if (otherShowPos.m_PosSort < showPos.m_PosSort)
				{
					isOverflow = true;
					overflowHeroIds[overflowCount] = showHeroId;
					overflowCount++;
					break;
				}
				if (otherShowPos.m_PosSort == showPos.m_PosSort)
				{
					isOverflow = UnityEngine.Random.Range(1, 3) == 2;
					if (isOverflow)
					{
						overflowHeroIds[overflowCount] = showHeroId;
						overflowCount++;
						break;
					}
				}
			}
			if (isOverflow)
			{
				continue;
			}
			CData_Hero_Element showHeroCfg = CData_Hero.GetInstance().GetValue_ByID(showHeroId);
			if (showHeroCfg.m_bError)
			{
				continue;
			}
			string unitName = showHeroCfg.m_UnitName;
			// The main hero wearing a fashion uses MainHeroName as its unit. On low memory or
			// custom performance level, every other hero is skipped, and its slot stays free.
			if (showHeroId == Data_HeroProperty.MainHeroID && UnitySystemConf.SystemData.m_stFashion.m_ucFashionID > 0)
			{
				unitName = Data_HeroProperty.MainHeroName;
			}
			else if (PreformanceStrategy.Instance.memoryPreformanceLv == ePreformanceLv.L || PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.L)
			{
				continue;
			}
			GameObject heroPrefab = Game.ResourceManager.Instance.TryGetResObj(unitName, null, null, true, true, UFResUseType.MainCity) as GameObject;
			if (heroPrefab == null)
			{
				// The prefab is not loaded yet: store the placement and request an async load that
				// ends in createPlayer. The name check keeps the same unit from being requested
				// twice.
				if (!m_Unitname2PosCfg.ContainsKey(unitName))
				{
					CHeroPosCfg cHeroPosCfg = new CHeroPosCfg(showPos.m_PosCoordinate, showPos.m_HeroScale, showPos.m_MainPosAction, showPos.m_FreePosAction, showPos.m_RotationFix, showPos.m_MainPosRandAction, showPos.m_FreePosPressAction, showHeroId, showHeroCfg.m_Name, false);
					cHeroPosCfg.isfreepos = showPos.m_ID >= 1000;
					m_Unitname2PosCfg.Add(unitName, cHeroPosCfg);
					Game.ResourceManager.Instance.AddArtPrefab(unitName, UFResUseType.BattleMap, createPlayer, null, true, false);
				}
			}
			else
			{
				createOnePlayerShow(heroPrefab, showPos.m_PosCoordinate, showPos.m_HeroScale, showPos.m_MainPosAction, showPos.m_FreePosAction, showPos.m_RotationFix, showPos.m_MainPosRandAction, showPos.m_FreePosPressAction, showHeroId, showHeroCfg.m_Name, replace: false, showPos.m_ID >= 1000);
			}
			// The slot is marked taken even while the load is pending, so later heroes with this
			// PosID overflow.
			freePositions[showPos.m_PosID - 1] = 0;
		}
		if ((PreformanceStrategy.Instance.memoryPreformanceLv == ePreformanceLv.L || PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.L) && overflowCount > 0)
		{
			// On low performance, overflow heroes are dropped entirely.
			overflowCount = 0;
		}
		int freeSpotIndex = 0;
		for (int l = 0; l < overflowCount; l++)
		{
			int overflowHeroId = overflowHeroIds[l];
			// Free spots are consumed in order; freeSpotIndex advances only for heroes whose table entry is
			// valid.
			CData_HeroShowPos_Element freeSpotPos = CData_HeroShowPos.GetInstance().GetValue_ByID(1000 + freeSpotIndex);
			CData_HeroShowPos_Element overflowShowPos = CData_HeroShowPos.GetInstance().GetValue_ByID(overflowHeroId);
			if (freeSpotPos.m_bError || freeSpotPos.m_PosID >= 5)
			{
				continue;
			}
			CData_Hero_Element overflowHeroCfg = CData_Hero.GetInstance().GetValue_ByID(overflowHeroId);
			if (!overflowHeroCfg.m_bError)
			{
				GameObject heroPrefab = Game.ResourceManager.Instance.TryGetResObj(overflowHeroCfg.m_UnitName, null, null, true, true, UFResUseType.MainCity) as GameObject;
				if (heroPrefab == null)
				{
					if (!m_Unitname2PosCfg.ContainsKey(overflowHeroCfg.m_UnitName))
					{
						// Position, scale and rotation come from the free-spot row, and the
						// actions come from the hero's own row. replace is true for these heroes.
						CHeroPosCfg overflowPosCfg = new CHeroPosCfg(freeSpotPos.m_PosCoordinate, freeSpotPos.m_HeroScale, overflowShowPos.m_MainPosAction, overflowShowPos.m_FreePosAction, freeSpotPos.m_RotationFix, overflowShowPos.m_MainPosRandAction, overflowShowPos.m_FreePosPressAction, overflowHeroId, overflowHeroCfg.m_Name, true);
						overflowPosCfg.isfreepos = freeSpotPos.m_ID >= 1000;
						m_Unitname2PosCfg.Add(overflowHeroCfg.m_UnitName, overflowPosCfg);
						Game.ResourceManager.Instance.AddTaskLoad(overflowHeroCfg.m_UnitName, createPlayer);
					}
				}
				else
				{
					createOnePlayerShow(heroPrefab, freeSpotPos.m_PosCoordinate, freeSpotPos.m_HeroScale, overflowShowPos.m_MainPosAction, overflowShowPos.m_FreePosAction, freeSpotPos.m_RotationFix, overflowShowPos.m_MainPosRandAction, overflowShowPos.m_FreePosPressAction, overflowHeroId, overflowHeroCfg.m_Name, replace: true, freeSpotPos.m_ID >= 1000);
				}
				freeSpotIndex++;
			}
		}
	}

	/// <summary>
	/// Returns false while the role still has a talk in m_talkList, so a hero cannot start a second
	/// bubble over its first.
	/// </summary>
	public bool IsTalkDone(int roleid)
	{
		foreach (Playertalk talk in m_talkList)
		{
			if (talk.roleid == roleid)
			{
				return false;
			}
		}
		return true;
	}

	private void CheckClickRole()
	{
		Camera main3DCamera = StaticMethod.GetMain3DCamera();
		if (main3DCamera == null)
		{
			return;
		}
		Ray ray = main3DCamera.ScreenPointToRay(Input.mousePosition);
		// The mask argument is a bitmask built from the layer index, and the distance is limited to
		// 9 units.
		if (Physics.Raycast(ray, out RaycastHit hitInfo, 9f, 1 << LayerMask.NameToLayer("player")) && hitInfo.transform != null)
		{
			RoleAnimation component = hitInfo.transform.gameObject.GetComponent<RoleAnimation>();
			// Reacts only when the hero's touchCnt is 0 and it has no running talk. The bubble
			// needs a "headbox" child, but music and PlayOneTime run either way.
			if ((bool)component && component.touchCnt == 0 && IsTalkDone(component.roleId))
			{
				Transform headBox = hitInfo.transform.FindChild("headbox");
				if ((bool)headBox)
				{
					Playertalk playertalk = new Playertalk();
					playertalk.roleid = component.roleId;
					playertalk.talkid = SelectTalkID(playertalk.roleid);
					Dictionary<int, CData_Talk_Element> talkSteps = CData_Talk.GetInstance().GetValue_ByTalkID(playertalk.talkid);
					playertalk.allstep = talkSteps.Count;
					playertalk.pos = headBox.position;
					// The first bubble is created right away as step 1 (index + 1), so Update
					// shows step 2 after 2 seconds.
					playertalk.index = 0;
					StoryLineTalk storytalk = new StoryLineTalk();
					playertalk.storytalk = storytalk;
					playertalk.storytalk.Create(playertalk.talkid, playertalk.pos.x - 0.3f, playertalk.pos.y, playertalk.pos.z, 32, 1, StoryLineTalk.TalkType.TT_CITY);
					if (!m_talkList.Contains(playertalk))
					{
						m_talkList.Add(playertalk);
					}
					isshowtalk = true;
				}
				if (UI_CityMainLogic.Instance() != null)
				{
					UI_CityMainLogic.Instance().PlayRoleMusic(component.roleId);
				}
				component.PlayOneTime();
			}
		}
	}

	public void ClearTalk()
	{
		isshowtalk = false;
		m_talkList.Clear();
	}

	/// <summary>
	/// Picks a random talk id from the hero's chatwords; the integer Random.Range excludes its max,
	/// so every entry can be chosen. Returns 1 when the hero config is missing.
	/// </summary>
	public int SelectTalkID(int heroid)
	{
		int[] chatWords = null;
		CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(heroid);
		if (!heroCfg.GetError())
		{
			chatWords = heroCfg.m_chatwords;
			return chatWords[UnityEngine.Random.Range(0, chatWords.Length)];
		}
		return 1;
	}

	private GameObject createOnePlayerShow(UnityEngine.Object profabs, Vector3 pos, float scale, string playaction, string actiondefault, float roty, string playRandomAction, string fressRandomAction, int heroId, string name, bool replace, bool isfreepos = false)
	{
		GameObject prefabObj = profabs as GameObject;
		if (prefabObj == null)
		{
			return null;
		}
		GameObject heroObj = (GameObject)UnityEngine.Object.Instantiate(prefabObj, pos, Quaternion.Euler(new Vector3(0f, roty, 0f)));
		m_Allhero.Add(heroObj);
		// Free spots multiply the prefab's own scale, while slots set an absolute uniform scale.
		// For example, a prefab at scale 2 with scale 0.5 ends at 1 on a free spot and 0.5 on a
		// slot.
		if (isfreepos)
		{
			heroObj.transform.localScale = heroObj.transform.localScale * scale;
		}
		else
		{
			heroObj.transform.localScale = new Vector3(scale, scale, scale);
		}
		int layer = LayerMask.NameToLayer("player");
		// Only the root object goes on the "player" layer, which is the layer the raycast in
		// CheckClickRole tests.
		ComFunc.ChangeLayer(heroObj, apply2AllChilds: false, layer);
		RoleAnimation roleAnimation = heroObj.AddComponent<RoleAnimation>();
		roleAnimation.SetRoleAnimation(heroId, playaction, playRandomAction, actiondefault, fressRandomAction, profabs.name, roty, replace);
		roleAnimation.PlayAnimation(heroId);
		// When the main hero appears right after returning from the map, its music plays (unless
		// the city tutorial guide is running). The flag is then reset so this happens only once.
		if (heroId == Data_HeroProperty.MainHeroID && GameAllEx.Instance.mapToMaincity)
		{
			if (!CTutorial.IsGuideInCity())
			{
				UI_CityMainLogic.Instance().PlayRoleMusic(heroId);
			}
			GameAllEx.Instance.SetFromMapOrMaincity(false, false);
		}
		if (PreformanceStrategy.Instance.bShadowOn)
		{
			Transform shadow = heroObj.transform.FindChild("Shadow");
			if (shadow != null)
			{
				shadow.gameObject.SetActive(value: false);
			}
		}
		else
		{
			Transform shadow = heroObj.transform.FindChild("Shadow");
			if (shadow != null)
			{
				shadow.gameObject.SetActive(value: true);
			}
		}
		return heroObj;
	}

	/// <summary>
	/// Closes the city frames, clears stored placements and talks, and runs the Lua exit hook
	/// before ClearData destroys the scene objects.
	/// </summary>
	public void ExitMainCity()
	{
		Mgr.UI.DeActive(FrameID.FRAME_CITYMAIN);
		Mgr.UI.DeActive(FrameID.FRAME_ACHIEVEMENTLVUP);
		m_Unitname2PosCfg.Clear();
		ClearTalk();
		LuaGameMain luaGameMain = GameAllEx.getLuaGameMain();
		if ((bool)luaGameMain)
		{
			luaGameMain.ExcuGlobalLuaFunc("funcExitMainCity");
		}
		ClearData();
	}

	public void ClearData()
	{
		foreach (GameObject item in m_Allhero)
		{
			UnityEngine.Object.Destroy(item);
		}
		m_Allhero.Clear();
		if (spawnobj != null)
		{
			spawnobj.GetComponent<SpawnAI>().ClearData();
			UnityEngine.Object.Destroy(spawnobj);
		}
	}

	private void Update()
	{
		// Talks and taps are paused during iOS review and while the pointer is over any UI object
		// other than "uiRoot".
		if (!InitServerConfig.bIosReview && !(UICamera.hoveredObject != null && UICamera.hoveredObject.name != "uiRoot"))
		{
			if (isshowtalk)
			{
				for (int i = 0; i < m_talkList.Count; i++)
				{
					Playertalk playertalk = m_talkList[i] as Playertalk;
					playertalk.talktime -= Time.deltaTime;
					// Each step lasts 2 seconds. With allstep 3, steps 1, 2 and 3 show at 0, 2 and
					// 4 seconds, and the talk is removed at 6 seconds.
					if (playertalk.talktime <= 0f)
					{
						playertalk.talktime = 2f;
						playertalk.index++;
						if (playertalk.storytalk != null)
						{
							playertalk.storytalk.Destroy();
						}
						if (playertalk.index < playertalk.allstep)
						{
							playertalk.storytalk = new StoryLineTalk();
							playertalk.storytalk.Create(playertalk.talkid, playertalk.pos.x - 0.3f, playertalk.pos.y, playertalk.pos.z, 32, playertalk.index + 1, StoryLineTalk.TalkType.TT_CITY);
						}
						else
						{
							m_talkList.Remove(playertalk);
							if (m_talkList.Count == 0)
							{
								isshowtalk = false;
							}
						}
					}
				}
			}
			CheckClickRole();
		}
	}

	private void Destroy()
	{
		Debug.Log("+++++++++");
	}
}
