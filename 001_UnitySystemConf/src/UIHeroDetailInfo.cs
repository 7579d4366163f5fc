/*
 * Shows one hero's detail screen with six tabbed sub-pages: equips, skills, evolution,
 * relationships, intensify and cheats. The hero is picked by the template id passed to Active.
 * Each tab's open method first calls CloseLastView, which uses m_curShowIndex to tear down the
 * page that is showing. It then records the new index, disables that tab's button, activates the
 * matching frame through Mgr.UI with heroIndex, and shows or hides the hero card frame. InitView
 * wires the buttons and opens the card and equips frames. RefreshView reopens the current tab,
 * loads a background effect once and updates the red-dot indicators, and the arrow buttons step
 * through the sorted hero list with wrap-around.
 */
using System;
using UnityEngine;
using Game;

internal class UIHeroDetailInfo : UIBasePanel
{
	//页签数组
	public UIButton[] m_button_page;
	private GameObject eff;
	public GameObject m_UIView;
	[HideInInspector]
	public UI_HeroDetailInfoUI m_UIInfo;
	[HideInInspector]
	public GameObject[] m_infoPage = new GameObject[6];
	[HideInInspector]
	public GameObject m_curModel; 
	[HideInInspector]
	public int heroIndex = -1; //当前模型ide
	/// <summary>
	/// Starts at None (6), which is one past the last array slot; CloseLastView turns it into
	/// UIHeroEquips before indexing, and OpenCurPageView treats it as the equips tab.
	/// </summary>
	public int m_curShowIndex = (int)Enum_page.None; //当前显示界面
	
	/// <summary>
	/// Resource name that RefreshView loads while eff is still null; PlayEffStart receives the
	/// loaded object.
	/// </summary>
	public string _keepbsEffectName = "common_jm_shizhuangbeijing";
	
	/// <summary>
	/// Every constructor call overwrites this, so GetInstance returns the most recently constructed
	/// panel.
	/// </summary>
	private static UIHeroDetailInfo m_Instance = null;
	public UIHeroDetailInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
		m_Instance = this;
		
		bHistory = true;
		bFullScreenUI = true;
	}
	
	//@brief up:根据这个英雄的模板ID激活界面
	public override void Active(System.Object arg)
	{
		// arg must be a boxed int; any other type makes this cast throw InvalidCastException.
		heroIndex = (int)arg;
		
		base.Active(arg);
	}
	
	/// <summary>
	/// Creates the panel lazily with the fixed hero-detail frame id and prefab when no instance
	/// exists yet.
	/// </summary>
	static public UIHeroDetailInfo GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new UIHeroDetailInfo(FrameID.FRAME_HERODETAILINFO, Enum_PrefabName.UI_HeroDetailInfo);
		}
		return m_Instance;
	}
	
	/// <summary>
	/// Values 0 to 5 double as indices into m_button_page and m_infoPage, so their order must match
	/// the slots filled in Initialization.
	/// </summary>
	public enum Enum_page
	{
		UIHeroEquips = 0,
		UIHeroSkills = 1,
		UIHeroEvolutionNew = 2,
		HeroRelShip = 3,
		UIHeroIntensify = 4,
		UIHeroCheats = 5,
		None = 6
	}
	
	/// <summary>
	/// Set on the first adapting call so the original local positions are captured only once; later
	/// calls offset from those originals instead of piling up deltas.
	/// </summary>
	private bool bInitScreenAdapt = false;
	private Vector3 m_TopTitleVec3;
	private Vector3 m_Sprite_Bbg1Vec3;
	private Vector3 m_SelHeroButtonPosVec3;
	private Vector3 m_Anchor_RightCenterVec3;
	/// <summary>
	/// Skips when the view is not loaded yet, or when full-screen is off and camera FOV adaption is
	/// on. Example: deltaY 20 moves the title up 20 and the background down 20 from their cached y;
	/// deltaX 15 moves the hero-select button right 15 and the right anchor left 15.
	/// </summary>
	public override void SetScreenAdapt ()
	{
		if (m_UIInfo == null)
		{
			return;
		}
		
		ScreenAdapt aptAttr = GUIRoot.Instance.GetScreenAdapt();
		if (!aptAttr.m_bUseFullScreen &&
			aptAttr.m_bUseCameraFov)
		{
			return;
		}
		
		if (!bInitScreenAdapt)
		{
			bInitScreenAdapt = true;
			m_TopTitleVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
			m_Sprite_Bbg1Vec3 = m_UIInfo.m_Sprite_Bbg1.transform.localPosition;
			m_SelHeroButtonPosVec3 = m_UIInfo.m_SelHeroButtonPos.transform.localPosition;
			m_Anchor_RightCenterVec3 = m_UIInfo.m_Anchor_RightCenter.transform.localPosition;
		}
		m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(m_TopTitleVec3.x,m_TopTitleVec3.y+aptAttr.m_fAdaptDeltaY,m_TopTitleVec3.z);
		m_UIInfo.m_Sprite_Bbg1.transform.localPosition = new Vector3(m_Sprite_Bbg1Vec3.x,m_Sprite_Bbg1Vec3.y-aptAttr.m_fAdaptDeltaY,m_Sprite_Bbg1Vec3.z);
		m_UIInfo.m_SelHeroButtonPos.transform.localPosition = new Vector3(m_SelHeroButtonPosVec3.x+aptAttr.m_fAdaptDeltaX,m_SelHeroButtonPosVec3.y,m_SelHeroButtonPosVec3.z);
		m_UIInfo.m_Anchor_RightCenter.transform.localPosition = new Vector3(m_Anchor_RightCenterVec3.x-aptAttr.m_fAdaptDeltaX,m_Anchor_RightCenterVec3.y,m_Anchor_RightCenterVec3.z);
	}

	//@brief 打开初始化
	protected override void InitView()
	{
		// m_UIInfo must be fetched before Initialization and SetScreenAdapt, because both read its
		// fields.
		m_UIView = FrameObj;
		
		m_UIInfo = m_UIView.GetComponent<UI_HeroDetailInfoUI>();
		
		//界面逻辑按钮响应
		Initialization();
		
 		// Opens the card and the equips frames for the current hero; SetScreenAdapt comes last so
 		// it sees the loaded view.
 		Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
		
		Mgr.UI.Active(FrameID.FRAME_HEROEQUIPS, heroIndex);
		SetScreenAdapt(); //屏幕适配
	}
	
	/// <summary>
	/// Removes the card's model, returns to the previous linked panel while closing this one, and
	/// resets the tab so the next open starts at equips.
	/// </summary>
	public void CloseHeroInfo()
	{
		UIHeroCard card = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
		card.DeleteModel();
		Mgr.UI.ShowLastLinkAndClosePanel(frameID,"");
		
		m_curShowIndex = (int)Enum_page.UIHeroEquips;
	}
	
	public override void DeActive()
	{
		base.DeActive();
		
		// The money display is hidden only when the panel was not opened from the lead flow.
		if(!UI_CityMainLogic.Instance().m_bOpenFromLead)
		{
			UI_CityMainLogic.Instance().HideMoney();
			UI_CityMainLogic.Instance().m_bOpenFromLead = false;
		}
		
		// The model is parked before the current tab is torn down; then the hero list and money
		// info are refreshed and memory is collected.
		DisableModel();
		CloseLastView();
		
		UIheroList.Instance.RefreshList();
		UI_CityMainLogic.Instance().ResetMoneyInfo();
		
		Mgr.UI.GCMemory();
	}
	
	//@brief 失活模型
	public void DisableModel()
	{
		// Moves the model to (10000, 10000, 0) instead of deactivating it, so it stays active but
		// out of the camera's view.
		if (m_curModel)
		{
			m_curModel.transform.position = new Vector3(10000, 10000);
		}
	}
	
	//@brief 战斗技能界面
	public void OpenHeroSkills()
	{
		// Each open method follows the same order: close the old tab, record the new index,
		// disable its button so it cannot be clicked again, then activate the page frame.
		CloseLastView();
		m_curShowIndex = (int)Enum_page.UIHeroSkills;
		m_button_page[m_curShowIndex].isEnabled = false;
		Mgr.UI.Active(FrameID.FRAME_HEROSKILLS, heroIndex);
		
		//刷新机甲装备特效
		RefreshCardEff();
		
		SelSkillButtonEffect(true);
		
		// A model left inactive by another page is switched back on before the card frame is
		// activated again.
		if (m_curModel && !m_curModel.activeSelf) //装备强化打开会关闭模型
		{ 
			m_curModel.SetActive(true);
		}
		Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
	}
	
	//@brief 机甲装备界面
	public void OpenHeroEquips()
	{
		CloseLastView();
		m_curShowIndex = (int)Enum_page.UIHeroEquips;
		m_button_page[m_curShowIndex].isEnabled = false;
		Mgr.UI.Active(FrameID.FRAME_HEROEQUIPS, heroIndex);
		
		//刷新机甲装备特效
		RefreshCardEff();
		
		SelEquipButtonEffect(true);
		
		if (m_curModel && !m_curModel.activeSelf) //装备强化打开会关闭模型
		{ 
			m_curModel.SetActive(true);
		}
		Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
		
		// Sets the local position of the other five tab buttons' move objects back to zero.
		Vector3 localPosTmp = Vector3.zero;
		m_UIInfo.m_EvolutionButtonMove.transform.localPosition = localPosTmp;
		m_UIInfo.m_SkillButtonMove.transform.localPosition = localPosTmp;
		m_UIInfo.m_IntensifyButtonMove.transform.localPosition = localPosTmp;
		m_UIInfo.m_HeroRelShipButtonMove.transform.localPosition = localPosTmp;
		m_UIInfo.m_CheatsButtonMove.transform.localPosition = localPosTmp;
	}
	
	//@brief 极限界面
	// bNotifyClick=true:来自UIHeroAttribute按钮调用
	//				其他:本类内部调用
	public void OpenHeroEvolution(bool bNotifyClick=false)
	{
		// For calls from outside the tab bar, sends OnClick to the evolution button's object
		// before switching pages.
		if (bNotifyClick)
		{
			m_UIInfo.m_EvolutionButton.SendMessage("OnClick");
		}
		
		CloseLastView();
		m_curShowIndex = (int)Enum_page.UIHeroEvolutionNew;
		m_button_page[m_curShowIndex].isEnabled = false;
		Mgr.UI.Active(FrameID.FRAME_HEROEVOLUTIONNEW, heroIndex);
		// Keeps the page's view on first open so CloseLastView can later tear this tab down.
		if(m_infoPage[m_curShowIndex] == null)
		{
			m_infoPage[m_curShowIndex] = UIHeroEvolutionNew.Instance().m_UIView;
		}
		
		SelEvolutionButtonEffect(true);
		
		// The card frame is activated for the hero and then deactivated, so the card stays hidden
		// on this tab; the cheats tab does the same.
		Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
		Mgr.UI.DeActive(FrameID.FRAME_HEROCARD);
	}

	//@brief 强化界面
	public void OpenHeroIntensify()
	{
		CloseLastView();
		m_curShowIndex = (int)Enum_page.UIHeroIntensify;
		// heroIndex passed here is the current hero's template id.
		m_button_page[m_curShowIndex].isEnabled = false;
		
		//当前这个 角色ID
		Mgr.UI.Active(FrameID.FRAME_HEROEQUIPINTENSIFYINFO, heroIndex);
		if(m_infoPage[m_curShowIndex] == null)
		{
			m_infoPage[m_curShowIndex] = UIHeroEquipIntensifyInfo.Instance().m_UIView;
		}
		
		//刷新机甲装备特效
		RefreshCardEff();
		
		SelIntensifyButtonEffect(true);
		
		if (m_curModel && !m_curModel.activeSelf) //装备强化打开会关闭模型
		{ 
			m_curModel.SetActive(true);
		}
	
		Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
	}
	
	//@brief 神技界面
	public void OpenHeroCheats()
	{
		CloseLastView();
		m_curShowIndex = (int)Enum_page.UIHeroCheats;
		m_button_page[m_curShowIndex].isEnabled = false;
		
		// The result is cast with as, and its m_UIInfo is read only when the page slot is still
		// empty.
		CHeroCheats v = Mgr.UI.Active(FrameID.FRAME_HEROCHEATS, heroIndex) as CHeroCheats;
		if(m_infoPage[m_curShowIndex] == null)
		{
			m_infoPage[m_curShowIndex] = v.m_UIInfo.gameObject;
		}
		
		//刷新机甲装备特效
		RefreshCardEff();
		
		SelCheatsButtonEffect(true);
		
		if (m_curModel && !m_curModel.activeSelf) //装备强化打开会关闭模型
		{ 
			m_curModel.SetActive(true);
		}
		Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
		Mgr.UI.DeActive(FrameID.FRAME_HEROCARD);
	}
	
	//@brief 打开当前分页
	public void OpenCurPageView()
	{
		//当前界面
		switch ((Enum_page)m_curShowIndex)
		{
		case Enum_page.UIHeroEquips:
			{
				OpenHeroEquips();
			}break;
		case Enum_page.UIHeroSkills:
			{
				OpenHeroSkills();
			}break;
		case Enum_page.UIHeroEvolutionNew:
			{
				OpenHeroEvolution();
			}break;
		case Enum_page.HeroRelShip:
			{
				ButtonEvent_HeroRelShip(null);
			}break;
		case Enum_page.UIHeroIntensify:
			{
				OpenHeroIntensify();
			}break;
		case Enum_page.UIHeroCheats:
			{
				OpenHeroCheats();
			}break;
		case Enum_page.None:
			{
				OpenHeroEquips();
			}break;
		}
		BeShowRed();
	}
	
	private void CloseLastView()
	{
		// None has no button or page slot, so it is mapped to equips before either array is
		// indexed.
		if(m_curShowIndex == (int)Enum_page.None)
			m_curShowIndex = (int)Enum_page.UIHeroEquips;
		
		if(m_infoPage[m_curShowIndex] != null)
		{
			switch((Enum_page)m_curShowIndex)
			{
			case Enum_page.UIHeroEquips:
			{
				UIHeroEquips details = Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS);
				details.ClosedView();
				
				SelEquipButtonEffect(false);
				
				UIHeroAttribute.Instance().ClosedView();
			}break;
			case Enum_page.UIHeroSkills:
			{
				UIHeroSkills.GetInstance().ClosedView(null);
				
				SelSkillButtonEffect(false);
			}break;
			case Enum_page.UIHeroEvolutionNew:
			{
				//极限界面
				UIHeroEvolutionNew.Instance().ClosedView();
				
				SelEvolutionButtonEffect(false);
			}break;
			case Enum_page.HeroRelShip:
			{
				//武将关系
				HeroRelShip.Instance().Close();
				
				SelRelShipButtonEffect(false);
			}break;
			case Enum_page.UIHeroIntensify:
			{
				UIHeroEquipIntensifyInfo.Instance().ClosedView(null);
				
				SelIntensifyButtonEffect(false);
			}break;
			case Enum_page.UIHeroCheats:
			{
				Mgr.UI.DeActive(FrameID.FRAME_HEROCHEATS);

				SelCheatsButtonEffect(false);
			}break;
			case Enum_page.None:
			{
				
			}break;
			}
			
			// Re-enables the old tab's button once its page is closed, so it can be clicked again.
			m_button_page[m_curShowIndex].isEnabled = true;
		}
	}
	
	//@brief 刷新机甲卡牌动画 刷新出装备
	private void RefreshCardEff()
	{
		UIHeroCard card = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
		// Re-renders only while the card's UI object is active, which keeps hidden cards
		// untouched.
		if (card.m_UIInfo.gameObject.activeSelf)
		{
			card.RefreshRender();
		}
	}
	
	//@brief 主按钮方法 关闭界面
	private void ButtonEvent_ClosedView(GameObject go)
	{
		// Initialization turns off the close button's own click sound, so the back sound is played
		// here instead.
		MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back));
		
		CloseHeroInfo();
	}
	
	//@brief 更新页面
	public override void RefreshView()
	{
		// Moves the money info under the close button's parent for this screen.
		UI_CityMainLogic.Instance().MoveMoneyInfo(m_UIInfo.m_CloseButton.transform.parent);
		
		UIHeroCard hc = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
		// The card model is deleted before the current page is reopened.
		hc.DeleteModel();
		
		OpenCurPageView();
		
		if(eff == null)
		{
			// Load is asked for only while eff is null, so the background effect is created once
			// per panel.
			Game.ResourceManager.Instance.AddTaskLoad(_keepbsEffectName,PlayEffStart);
		}
		
		// Makes sure the resource bar is showing whenever this panel refreshes.
		if (!Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).actived)
		{
			Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
		}
	}
	
	void PlayEffStart(UnityEngine.Object obj)
	{
		// A failed load is logged and skipped, so eff stays null and the next RefreshView asks for
		// the load again.
		if (null == obj)
		{
			ILog.Debug("Load Model "+_keepbsEffectName+" failed!");
			return ;
		}
		
		// Created at the background's position and drawn ahead of it, then parented to it; the
		// scale is reset after parenting so it ends up as one relative to the background.
		eff = GameObject.Instantiate(obj, m_UIInfo.m_Sprite_bg.transform.position, Quaternion.identity)as GameObject;
		ChangeRenderQueue.SetGoBeforeTarget(eff,m_UIInfo.m_Sprite_bg);
		eff.transform.parent = m_UIInfo.m_Sprite_bg.transform;
        eff.transform.localScale = Vector3.one;
	}
	
	
	////////////////////////////////////////////////////////////////////
	
	
	//预设：选中颜色
	private Color _buttonSelColor = new Color(0.780392f,0.7372549f,0.6941177f);
	
	//预设：选中偏移
	private Vector3 _buttonSelOff = new Vector3(-10f,0f,0f);
	
	//@brief 武将关系
	private void ButtonEvent_HeroRelShip(GameObject go)
	{
		// Passes the hero's relationship id array from hero data to the relationship frame, not
		// heroIndex. OpenCurPageView also calls this with a null object.
		CloseLastView();
		m_curShowIndex = (int)Enum_page.HeroRelShip;
		m_button_page[(int)Enum_page.HeroRelShip].isEnabled = false;

		CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroIndex);
		int[] heroRelId = hero.m_RelationShip;
		
		Mgr.UI.Active(FrameID.FRAME_HERORELSHIP, heroRelId);
		
		SelRelShipButtonEffect(true);
		
		Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
	}
	
	private void ButtonEvent_HeroEquip(GameObject go)
	{
		OpenHeroEquips();
	}
	
	private void ButtonEvent_Skill(GameObject go)
	{
		OpenHeroSkills();
	}
	
	//@brief 极限按钮
	private void ButtonEvent_Evolution(GameObject go)
	{
		OpenHeroEvolution();
	}
	
	//@brief 装备强化按钮
	private void ButtonEvent_Intensify(GameObject go)
	{
		// The intensify page opens only once the function-open level check passes.
		if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_IntensifyButton, true))
		{
			return;
		}

		OpenHeroIntensify();
	}
	
	//@brief 神技按钮
	private void ButtonEvent_Cheats(GameObject go)
	{
		OpenHeroCheats();
	}
	
    //@brief 界面特效显示
	//@note 装备选中特效
	private void SelEquipButtonEffect(bool sel)
	{
		// Shows either the selected or the unselected background; unlike the other tabs, the label
		// keeps its position.
		m_UIInfo.m_EquipsButtonSelBG.SetActive(sel);
		m_UIInfo.m_EquipsButtonNotSelBG.SetActive(!sel);
		
		if (sel)
		{
			m_UIInfo.m_Label_EquipsButton.color = Color.white;
		}
		else
		{
			m_UIInfo.m_Label_EquipsButton.color = _buttonSelColor;
		}
	}
	
	//@note 武将关系选中特效
	private void SelRelShipButtonEffect(bool sel)
	{
		m_UIInfo.m_HeroRelShipButtonSelBG.SetActive(sel);
		m_UIInfo.m_HeroRelShipButtonNotSelBG.SetActive(!sel);
		
		Vector3 locPos = Vector3.zero;
		
		if (sel)
		{
			locPos = _buttonSelOff;
			m_UIInfo.m_Label_HeroRelShipButton.color = Color.white;
		}
		else
		{
			m_UIInfo.m_Label_HeroRelShipButton.color = _buttonSelColor;
		}
		
		m_UIInfo.m_Label_HeroRelShipButton.transform.localPosition = locPos;
	}
	
	//@note 战斗技能选中特效
	private void SelSkillButtonEffect(bool sel)
	{
		m_UIInfo.m_SkillButtonSelBG.SetActive(sel);
		m_UIInfo.m_SkillButtonNotSelBG.SetActive(!sel);
		
		Vector3 locPos = Vector3.zero;
		
		if (sel)
		{
			locPos = _buttonSelOff;
			m_UIInfo.m_Label_SkillButton.color = Color.white;
		}
		else
		{
			m_UIInfo.m_Label_SkillButton.color = _buttonSelColor;
		}
		
		m_UIInfo.m_Label_SkillButton.transform.localPosition = locPos;
	}
	
	//@note 极限选中特效
	private void SelEvolutionButtonEffect(bool sel)
	{
		m_UIInfo.m_EvolutionButtonSelBG.SetActive(sel);
		m_UIInfo.m_EvolutionButtonNotSelBG.SetActive(!sel);
		
		Vector3 locPos = Vector3.zero;
		
		if (sel)
		{
			locPos = _buttonSelOff;
			m_UIInfo.m_Label_EvolutionButton.color = Color.white;
		}
		else
		{
			m_UIInfo.m_Label_EvolutionButton.color = _buttonSelColor;
		}
		
		m_UIInfo.m_Label_EvolutionButton.transform.localPosition = locPos;
	}
	
	//@note 强化选中特效
	private void SelIntensifyButtonEffect(bool sel)
	{
		m_UIInfo.m_IntensifyButtonSelBG.SetActive(sel);
		m_UIInfo.m_IntensifyButtonNotSelBG.SetActive(!sel);
		
		Vector3 locPos = Vector3.zero;
		
		if (sel)
		{
			locPos = _buttonSelOff;
			m_UIInfo.m_Label_IntensifyButton.color = Color.white;
		}
		else
		{
			m_UIInfo.m_Label_IntensifyButton.color = _buttonSelColor;
		}
		
		m_UIInfo.m_Label_IntensifyButton.transform.localPosition = locPos;
	}
	
	//@note 神技选中特效
	private void SelCheatsButtonEffect(bool sel)
	{
		m_UIInfo.m_CheatsButtonSelBG.SetActive(sel);
		m_UIInfo.m_CheatsButtonNotSelBG.SetActive(!sel);
		
		Vector3 locPos = Vector3.zero;
		
		if (sel)
		{
			locPos = _buttonSelOff;
			m_UIInfo.m_Label_CheatsButton.color = Color.white;
		}
		else
		{
			m_UIInfo.m_Label_CheatsButton.color = _buttonSelColor;
		}
		
		m_UIInfo.m_Label_CheatsButton.transform.localPosition = locPos;
	}
	
	private void Initialization( )
	{
		//返回按钮
		UIEventListener.Get(m_UIInfo.m_CloseButton).bPlayBtnMusic = false;
		UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = ButtonEvent_ClosedView;
		
		//页签按钮
		m_button_page = new UIButton[6];
		
		//机甲装备
		m_button_page[0] = m_UIInfo.m_EquipsButton.GetComponent<UIButton>();
		UIEventListener.Get(m_button_page[0].gameObject).onClick = ButtonEvent_HeroEquip;
		
		SelEquipButtonEffect(false);
		
		//武将关系
		m_button_page[3] = m_UIInfo.m_HeroRelShipButton.GetComponent<UIButton>();
		UIEventListener.Get(m_button_page[3].gameObject).onClick = ButtonEvent_HeroRelShip;
		
		SelRelShipButtonEffect(false);
		
		//战斗技能
		m_button_page[1] = m_UIInfo.m_SkillButton.GetComponent<UIButton>();
		UIEventListener.Get(m_button_page[1].gameObject).onClick = ButtonEvent_Skill;
		
		SelSkillButtonEffect(false);

		//极限
		m_button_page[2] = m_UIInfo.m_EvolutionButton.GetComponent<UIButton>();
		UIEventListener.Get(m_button_page[2].gameObject).onClick = ButtonEvent_Evolution;

		SelEvolutionButtonEffect(false);
		
		//强化
		m_button_page[4] = m_UIInfo.m_IntensifyButton.GetComponent<UIButton>();
		UIEventListener.Get(m_button_page[4].gameObject).onClick = ButtonEvent_Intensify;

		SelIntensifyButtonEffect(false);
		
		//神技
		m_button_page[5] = m_UIInfo.m_CheatsButton.GetComponent<UIButton>();
		UIEventListener.Get(m_button_page[5].gameObject).onClick = ButtonEvent_Cheats;

		SelCheatsButtonEffect(false);
			
		// The arrow buttons step to the neighbouring hero in the sorted list.
		UIEventListener.Get(m_UIInfo.m_Button_LeftHero).onClick = OpenLastHero;
		UIEventListener.Get(m_UIInfo.m_Button_RightHero).onClick = OpenNextHero;
	}
	
	// 点击上一英雄按钮
	public void OpenLastHero(GameObject go)
    {
		// Example with sorted list [5, 8, 12]: from 8 it opens 5; from 5 (first) it wraps to 12.
		// It also wraps to the last entry when the current id is not a key of m_heroInfos, and
		// opens 0 if heroIndex is not in the list.
		int newHeroIndex = 0;
		for(int i = 0 ;i < Data_HeroProperty.GetData().m_HeroListSort.Count; i++)
		{
			if(heroIndex ==  Data_HeroProperty.GetData().m_HeroListSort[i])
			{
				if(i == 0 ||UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.GetData().m_HeroListSort[i]) == false)
				{
					newHeroIndex = (int)Data_HeroProperty.GetData().m_HeroListSort[Data_HeroProperty.GetData().m_HeroListSort.Count-1];
					break;
				}
				newHeroIndex = (int)Data_HeroProperty.GetData().m_HeroListSort[i-1];
				break;
			}
		}
		
		
		OpenHeroInfo.Instance().OpenHeroView(newHeroIndex);
	}
	
	// 点击下一英雄按钮
	public void OpenNextHero(GameObject go)	
    {
		// Example with [5, 8, 12]: from 8 it opens 12; from 12 (last) it wraps to 5. It also wraps
		// to the first entry when the next id is not a key of m_heroInfos, and opens 0 if
		// heroIndex is not in the list.
		int newHeroIndex = 0;
		for(int i = 0 ;i < Data_HeroProperty.GetData().m_HeroListSort.Count; i++)
		{
			if(heroIndex ==  Data_HeroProperty.GetData().m_HeroListSort[i])
			{
				if(i == Data_HeroProperty.GetData().m_HeroListSort.Count-1 || UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.GetData().m_HeroListSort[i+1]) == false)
				{
					newHeroIndex = (int)Data_HeroProperty.GetData().m_HeroListSort[0];
					break;
				}
					
				newHeroIndex = (int)Data_HeroProperty.GetData().m_HeroListSort[i+1];
				break;
			}
		}
		
		OpenHeroInfo.Instance().OpenHeroView(newHeroIndex);
	}
	
	/// <summary>
	/// 打开套装界面
	/// </summary>
	/// <param name='go'>
	/// Go.
	/// </param>
	public void OpenSuit(GameObject go)
	{
		// Opens the suit frame with no argument; the treasure and lord-rank handlers below do the
		// same for their frames.
		Mgr.UI.Active(FrameID.FRAME_SUIT);
	}
	/// <summary>
	/// 打开宝物界面
	/// </summary>
	/// <param name='go'>
	/// Go.
	/// </param>
	public void OpenTreasure(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_TREASURE);
	}

	public void OpenLordRank(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_LORDRANK);
	}
	
	#region 关闭时关闭界面加载
	public bool BeShowRed()
	{
		// All five refreshes run before the results are combined, so every dot updates even after
		// one is found; the relationship tab has no dot.
		bool redEquip = RefreshRedEquip();
		bool redSkill = RefreshRedSkill();
		bool redEvolution = RefreshRedEvolution();
		bool redIntensify = RefreshRedIntensify();
		bool redCheats = RefreshRedCheats();
		
		return redEquip || redSkill || redEvolution || redIntensify || redCheats;
	}
	
	public bool RefreshRedEquip()
	{
		// Example: a dot that was off and should now show is enabled, and because its state
		// changed the hero list's red dots are refreshed; an unchanged state skips that refresh.
		// The four methods below follow the same rule.
		bool redEquip = StaticMethod.BeRedEquip(heroIndex);
		
		bool isShow = m_UIInfo.m_Sprite_TaskPoint_Equips.enabled;
		m_UIInfo.m_Sprite_TaskPoint_Equips.enabled = redEquip;
		if (redEquip != isShow)
		{
			StaticMethod.RefreshRedHeroList();
		}
		return redEquip;
	}
	
	public bool RefreshRedSkill()
	{
		bool redSkill = StaticMethod.BeRedSkill(heroIndex);
		
		bool isShow = m_UIInfo.m_Sprite_TaskPoint_Skill.enabled;
		m_UIInfo.m_Sprite_TaskPoint_Skill.enabled = redSkill;
		if (redSkill != isShow)
		{
			StaticMethod.RefreshRedHeroList();
		}
		return redSkill;
	}
	
	public bool RefreshRedEvolution()
	{
		bool redEvolution = StaticMethod.BeRedEvolution(heroIndex);
		
		bool isShow = m_UIInfo.m_Sprite_TaskPoint_Evolution.enabled;
		m_UIInfo.m_Sprite_TaskPoint_Evolution.enabled = redEvolution;
		if (redEvolution != isShow)
		{
			StaticMethod.RefreshRedHeroList();
		}
		return redEvolution;
	}
	
	public bool RefreshRedIntensify()
	{
		bool redIntensify = StaticMethod.BeRedIntensify(heroIndex);
		
		bool isShow = m_UIInfo.m_Sprite_TaskPoint_Intensify.enabled;
		m_UIInfo.m_Sprite_TaskPoint_Intensify.enabled = redIntensify;
		if (redIntensify != isShow)
		{
			StaticMethod.RefreshRedHeroList();
		}
		return redIntensify;
	}
	
	public bool RefreshRedCheats()
	{
		bool redCheats = StaticMethod.BeRedCheats(heroIndex);
		
		bool isShow = m_UIInfo.m_Sprite_TaskPoint_Cheats.enabled;
		m_UIInfo.m_Sprite_TaskPoint_Cheats.enabled = redCheats;
		if (redCheats != isShow)
		{
			StaticMethod.RefreshRedHeroList();
		}
		return redCheats;
	}
	
	
	public override void ShowLinkView()	
	{
		base.ShowLinkView();
		// When the special link targets item compounding, opens item info and goes straight into
		// its compound view; the direct cast throws if Active returns another type.
		if(UISpecialLink.frameId == FrameID.FRAME_ITEMCOMPOUND)
		{
			 UIItemInfo itemInfo = (UIItemInfo)Mgr.UI.Active(FrameID.FRAME_ITEMINFO);
			 //进入合成界面
			 itemInfo.OpenCompoundView(null);
		}
	}
	#endregion
}
