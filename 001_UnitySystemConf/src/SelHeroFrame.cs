/*
 * Runs the team-selection screen shown before a stage or a PVP match. It lays out each owned hero
 * as a pooled icon in a grid, lets the player move heroes into a lineup row, and on confirmation
 * either starts a stage battle or hands the lineup to the PVP code. Two dictionaries hold the
 * shared state. m_Total maps every owned hero id to its grid entry, and m_DstDic maps the chosen
 * ids to those same HeroIconProp objects, each of which also carries a head object in the lineup
 * row. A refresh must run ClearData, then InitTotalHero, then InitSelHero, because selection looks
 * heroes up in m_Total. Confirming saves the lineup to PlayerPrefs, fills SystemGlobal's
 * battle-hero list in m_Sort order with skill data, and sends the battle start.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using static UnityEngine.Object;
using Game;
using LitJson;

/// <summary>
/// Full-screen panel that is left out of UI history. CPVPEnter.Instance().m_nPVPActTyp picks the
/// mode: -1 means PVE, and any other value is a PVP type. Most handlers reset it to -1 when they
/// finish.
/// </summary>
class SelHeroFrame : UIBasePanel
{
	/// <summary>
	/// The numeric values matter. near, middle and far (1, 2, 3) are compared with a hero's m_Pose
	/// in Condition, and every member indexes the four filter buttons in ShowButtonEnable, so the
	/// order must match that array.
	/// </summary>
	private enum HeroPosType
	{
		all,
		near,
		middle,
		far
	}

	/// <summary>
	/// Lock puts a hero into the Lock state instead of Selected. Lock and General place the lineup
	/// head at once, while UnLock (used for player clicks) tweens it into place.
	/// </summary>
	private enum SelectionHero
	{
		UnLock,	
		Lock,	
		General 
	}

	/// <summary>
	/// Lineup cap. RefreshShow overwrites it each time, from the stage config's m_NumCondition in
	/// PVE or with 5 in PVP.
	/// </summary>
	public int m_SelHeroCount = 5;
	/// <summary>
	/// Grid icons per row. With m_Offset at 163 by 190, the sixth non-leader hero wraps to (0,
	/// -190).
	/// </summary>
	public int m_Row = 5;
	/// <summary>
	/// Used only in PVP type 3 when bFirstTeam is false. The cap then becomes nMaxMoreHero -
	/// m_SelHeroCount, for example 21 - 5 = 16.
	/// </summary>
	public int nMaxMoreHero = 21;
	public bool bFirstTeam = true;
	
	/// <summary>
	/// Stage id read by EnterToBattle and PVPDefenceConfirm. RefreshShow sets it to the world map
	/// pass id in PVE and to 0 in PVP.
	/// </summary>
	int PassID;	
	
	/// <summary>
	/// Horizontal and vertical spacing between icons in the hero grid.
	/// </summary>
	Vector2			m_Offset = new Vector2( 163f , 190f );
	

	/// <summary>
	/// Spacing between heads in the lineup row. A head moves by one m_GridSize when another head is
	/// inserted before it or removed.
	/// </summary>
	float m_GridSize = 140f;

	/// <summary>
	/// Voice sound of the last clicked hero. It is destroyed before a new one starts, so at most
	/// one plays.
	/// </summary>
	GameObject musicObj;
	/// <summary>
	/// Instance of the gun effect. SetGun and DeActive destroy it.
	/// </summary>
	GameObject effObj;

	/// <summary>
	/// Sum of m_FinalAbility over the lineup, recomputed by freshSourceHeroState.
	/// </summary>
	public int m_curTotalAbility;

	private UISprite[] sp;

	/// <summary>
	/// Set the first time SetScreenAdapt runs. The two positions below are captured only then, so
	/// repeated calls apply the offset to the original spots instead of adding it up.
	/// </summary>
	private bool bInitScreenAdapt;
	private Vector3 m_BackVec3;
	private Vector3 m_Anchor_BottomCenterVec3;
	/// <summary>
	/// Set once the under-filled lineup talk has been shown, so the next Enter press goes on to
	/// battle. DeActive clears it.
	/// </summary>
	private bool isShowTip;
    
	/// <summary>
	/// Every owned hero id mapped to its grid icon entry. It is filled by InitTotalHero and emptied
	/// by ClearData.
	/// </summary>
	private Dictionary< int , HeroIconProp > m_Total = new Dictionary< int , HeroIconProp >();	
	/// <summary>
	/// Chosen lineup, keyed by hero id. Its values are the same objects held in m_Total, except for
	/// entries made by directSetSelHeros.
	/// </summary>
	private Dictionary< int , HeroIconProp > m_DstDic = new Dictionary< int , HeroIconProp >();
	
	/// <summary>
	/// Looks up the component on every access and returns null when FrameObj is missing. Callers
	/// must check it before using it.
	/// </summary>
	private SelHeroUI Script
	{
        get 
        {
            if(!FrameObj)
            {
				return null;
			}
			
			return FrameObj.GetComponent<SelHeroUI>();
        }
    }
        
	/// <summary>
	/// Resource name loaded by SetGun when the gun effect is requested.
	/// </summary>
	private string strEffect = "SelectGunEnd";
	
	/// <summary>
	/// When true, the main hero is forced into the lineup, gets no grid slot or HeroIconFrame, and
	/// cannot be removed. ActiveComplete sets it back to true each time.
	/// </summary>
	private bool m_MustLeader = true;
	private HeroPosType m_heroPosType = HeroPosType.all;
	
	/// <summary>
	/// The screen stays out of UI history and is flagged full screen.
	/// </summary>
	public SelHeroFrame( FrameID id,
		                Enum_PrefabName resName ,
                        eUIPrioType impower = eUIPrioType.Prio_Default )
        : base( id , resName, impower )
    {
        bHistory = false;
        bFullScreenUI = true;
    }
	
    /// <summary>
    /// UpdateView runs first so the PVP widgets and the resource bar are set before RefreshShow
    /// rebuilds the hero lists.
    /// </summary>
    protected override void  ActiveComplete()//当UI Active完成时要调用
    {
		m_MustLeader = true;

		UpdateView();
		
		RefreshShow();
		
	    base.ActiveComplete();
    }
		
    /// <summary>
    /// Wires the buttons once. The back and enter buttons turn off the default click sound, because
    /// their handlers play their own music.
    /// </summary>
    protected override void InitView()
	{
		UIEventListener.Get(Script.m_Button_all).onClick = SelectAllHero;
		UIEventListener.Get(Script.m_Button_near).onClick = SelectNearHero;
		UIEventListener.Get(Script.m_Button_Middle).onClick = SelectMiddleHero;
		UIEventListener.Get(Script.m_Button_far).onClick = SelectFarHero;
		UIEventListener.Get(Script.m_Button_PvPConfirm).onClick = PVPDefenceConfirm;
		UIEventListener.Get(Script.m_Button_SelSummon).onClick = OpenSummon;
		UIEventListener.Get(Script.m_Button_SelGun).onClick = SelGun;
		
		
		UIEventListener listener = UIEventListener.Get (Script.m_Back.gameObject);
		listener.bPlayBtnMusic = false;
		listener.onClick = this.OnBtnBack;
		
		listener = UIEventListener.Get (Script.m_Enter);
		listener.bPlayBtnMusic = false;
		listener.onClick = this.EnterToBattle;

		UIEventListener.Get (Script.m_Button_CanelVt).onClick = this.OnBtnCanelVt;
		UIEventListener.Get (Script.m_Button_ConfirmVt).onClick = this.OnBtnConfirmVt;

		UIEventListener.Get (Script.m_Sprite_AddPic.gameObject).onClick = OnClickSprite_AddPic;


		SetScreenAdapt();
	}
	
	/// <summary>
	/// Closes the panel and reopens the screen that leads to the current PVE stage type, or
	/// confirms the defense lineup in rank-defense PVP. It always ends by setting the mode back to
	/// PVE (-1).
	/// </summary>
	private void OnBtnBack(GameObject go)
	{
		// Rank defense is closed in the switch below, after PVPDefenceConfirm has read m_DstDic.
		// Closing first would run ClearData and empty the lineup.
		if(CPVPEnter.Instance().m_nPVPActTyp != (int)PVPActType.PVPRankDef)
			DeActive();
		MusicPlayer.StartPlayMusic (CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1, true);
		if(CPVPEnter.Instance().m_nPVPActTyp == -1)
		{
			if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Flag || Mgr.Prop.WorldMap.Difficulty == EctypeType.Boss)
			{
				CData_EctypeCfg_Element ele = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.m_passID);
				CData_EctypeStoryCfg_Element storyEle = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ele.m_EctypeID);
				// An ability value of 3 opens the elite achievement frame with the badge coin. Any
				// other value reopens the stage pass window.
				if(storyEle.m_EctypeAbility == 3)
				{
					Mgr.UI.Active(FrameID.FRAME_ECTYPEELITEACHIEVE, Mgr.Prop.WorldMap.m_passID, true, eUIPrioType.Prio_Default);
				 	Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Badge);
				}
				else
				{
					Mgr.UI.Active(FrameID.ECTYPEPASS_FRAME, null, true, eUIPrioType.Prio_Window);
				}
			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.BossTower)
			{
				Mgr.UI.Active(FrameID.BOSSTOWERINFO_FRAME, null, true, eUIPrioType.Prio_Default);
			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity14 ||
				Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity15 ||
				Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity16 ||
				Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity17)
			{
				Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null, true, eUIPrioType.Prio_Default);
			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18)
			{
				Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING,false,true,eUIPrioType.Prio_Default);
			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity21)
			{
				Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, 1,true,eUIPrioType.Prio_Default);
			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.NomanLand)
			{
				Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLANDINFO, Mgr.Prop.WorldMap.m_passID, true , eUIPrioType.Prio_Default);
				Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NoManLand);
			}
			else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Castle) 
			{
				Mgr.UI.Active(FrameID.ECTYPEINFOGENERAL_FRAME, null, true, eUIPrioType.Prio_Default);
			}
		}
		else
		{
			// Only rank defense has work here. It saves through PVPDefenceConfirm and then closes.
			switch(CPVPEnter.Instance().m_nPVPActTyp)
			{
			case (int)PVPActType.PVPRankDef:
			{	
				PVPDefenceConfirm(null);
				DeActive();
			}
				break;
			default:
				break;
			}	
		}
		
		// PVP types 1 and 2 bring back the PVP coin on the resource bar that UpdateView closed.
		if(CPVPEnter.Instance().m_nPVPActTyp == 2 ||
			CPVPEnter.Instance().m_nPVPActTyp == 1)
		{
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
		}
		
		CPVPEnter.Instance().m_nPVPActTyp = -1;
	}
	
	/// <summary>
	/// Callback for the asynchronous effect load started in SetGun. It returns on a null resource.
	/// Otherwise it spawns the effect at the gun background, sorts it in front of that widget, and
	/// parents it there at unit scale.
	/// </summary>
	void PlayEff(UnityEngine.Object effectRes)
	{
		if(null == effectRes)
		{
			return;
		}	
	    effObj = UnityEngine.Object.Instantiate(effectRes, Script.m_Background_SelGun.transform.position, Quaternion.identity) as GameObject;//创建特效对象
		ChangeRenderQueue.SetGoBeforeTarget(effObj, Script.m_Background_SelGun);
		effObj.transform.parent = Script.m_Background_SelGun.transform;
		effObj.transform.localScale = Vector3.one;
	}
	/// <summary>
	/// 屏幕适配设置
	/// </summary>
	public override void SetScreenAdapt()
	{
		if(Script == null)//严禁使用null==Script
			return;
		
		ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        if (!sa.m_bUseFullScreen && sa.m_bUseCameraFov)
            return;
		
		if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_BackVec3 = Script.m_Back.transform.localPosition;
			m_Anchor_BottomCenterVec3 = Script.m_Anchor_BottomCenter.transform.localPosition;
        }
		
		float _x, _y, _z;
		_x = m_BackVec3.x + sa.m_fAdaptDeltaX;
        _y = m_BackVec3.y + sa.m_fAdaptDeltaY;
        _z = m_BackVec3.z;
        Script.m_Back.transform.localPosition = new Vector3(_x, _y, _z);
		
		_x = m_Anchor_BottomCenterVec3.x;
        _y = m_Anchor_BottomCenterVec3.y - sa.m_fAdaptDeltaY;
        _z = m_Anchor_BottomCenterVec3.z;
        Script.m_Anchor_BottomCenter.transform.localPosition = new Vector3(_x, _y, _z);
	}
	
	/// <summary>
	/// Type 1 shows the PVP group and hides enter and back. The gun selector shows for types 1 and
	/// 2. The resource bar is closed here and reopened in DeActive.
	/// </summary>
	public void UpdateView()
    {
		bool bPvP = (CPVPEnter.Instance().m_nPVPActTyp == 1);
		Script.m_GameObject_PvP.SetActive(bPvP);		
		Script.m_Enter.SetActive(!bPvP);
		Script.m_Back.gameObject.SetActive(!bPvP);
		Script.m_GameObject_SelGun.SetActive(CPVPEnter.Instance().m_nPVPActTyp == 1 || CPVPEnter.Instance().m_nPVPActTyp == 2);

		Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
	}
	
	void OnTalkFinish(int id)
	{
	}
	
	/// <summary>
	/// Returns true when a chapter talk was shown. EnterToBattle then closes the panel and skips
	/// the battle start.
	/// </summary>
	public bool HeroTalk(int PassID,TalkTriggerPoint TalkPoint, int[] getherolist, byte[] bytes)
	{
		return ChapterHeroTalK.Instance().ShowChapterTalk(PassID, TalkPoint, 0, getherolist, bytes);
	}
	
	//播放动画
	void PlayAnimation()
	{
		UITweener[] tweener = Script.m_SelectionHero.GetComponents<UITweener>();
		foreach(UITweener ui in tweener)
		{
			ui.ignoreTimeScale = false;
			ui.ResetToBeginning();
			ui.PlayForward();
		}
	}
	
	/// <summary>
	/// 刷新显示
	/// </summary>
	public void RefreshShow()
	{			
		if(!Script)
			return;
		
		PlayAnimation();
		
		if(CPVPEnter.Instance().m_nPVPActTyp == -1)//PVE
		{
			PassID = Mgr.Prop.WorldMap.PassID;
			
			CData_EctypeCfg_Element ele = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
			m_SelHeroCount = ele.m_NumCondition;
			
			ClearData();				
			InitTotalHero();
			InitSelHero();
			InitSummon();
		}
		else//PVP
		{
			Mgr.Prop.WorldMap.SetPassID(0);
			PassID = 0;
			m_SelHeroCount = 5;
			
			ClearData();				
			InitTotalHero();
			SortHero();
			InitSelHero();
			InitSummon();
		}
		
		// Resets the filter to all and lays the grid out again, so a filter left over from an
		// earlier visit does not hide heroes.
		ShowButtonEnable(HeroPosType.all);
		SortHero();
		
		InitNum();
		
		SetGun();
	}
	
	/// <summary>
	/// Only PVP type 1 chooses a gun; in every other mode nGunId stays 0. The session value
	/// m_GurPVPSelGun wins when set. Otherwise a saved per-user id is used if still owned, and the
	/// newest owned gun if not. For example, with a saved id of 7 that is no longer owned and a
	/// session value of 0, the id becomes GetBeHaveGunID(). A nonzero choice is written back to
	/// both the session value and the pref.
	/// </summary>
	public void SetGun(bool bPlayEffect = false)
	{
		string sGunSprite = string.Empty;
		string sGunName = string.Empty;
		
		int nNewGunId = GunSkillData.GetInstance().GetBeHaveGunID();
		
		int nGunId = 0;
		//PVP
		string sdata;
		if(1 == CPVPEnter.Instance().m_nPVPActTyp)
		{
			sdata = JsonHashIDs.PVPGunID;
			sdata += UnitySystemConf.SystemData.uID;
			if(PlayerPrefs.HasKey(sdata))
			{
				nGunId = PlayerPrefs.GetInt(sdata);
				if(!GunSkillData.GetInstance().IsGunHave(nGunId))
				{
					nGunId = 0;
				}				
			}
			if(UnitySystemConf.SystemData.m_GurPVPSelGun==0)
			{
				if(nGunId == 0)
				{
					nGunId= nNewGunId;
				}
			}
			else
			{
				nGunId = UnitySystemConf.SystemData.m_GurPVPSelGun;
			}
			if(nGunId != 0)
			{
				UnitySystemConf.SystemData.m_GurPVPSelGun = nGunId;
				PlayerPrefs.SetInt(sdata, nGunId);
			}
		}
		
		//加散弹枪皮肤
		CData_Gunskill_Element gunConf = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunId);
		// When the lookup errors (for example id 0), the name and sprite stay empty strings.
		if(!gunConf.GetError())
		{
			sGunSprite = gunConf.m_GunPic;
			sGunName = gunConf.m_GunName;
			
			Script.m_Label_SelGunB.text = "";
		}
		
		Script.m_Label_SelGun.text = sGunName;
		Script.m_Sprite_SelGun.spriteName = sGunSprite;

        int gunLv = GunSkillData.GetInstance().GetGunLvByID(nGunId);
        Script.m_Label_SelGunLevel.text = gunLv.ToString();
        // The level label shows only for a real gun (id > 0) with a level above 0.
        Script.m_Label_SelGunLevel.gameObject.SetActive(gunLv > 0 && nGunId > 0);
		
		// Any old effect is always removed. A new one is loaded only when bPlayEffect is set, and
		// it arrives later through PlayEff.
		if(null!=effObj)
		{
			Destroy(effObj);
			effObj = null;
		}
		if(null==effObj)
		{
			if(bPlayEffect)
			{
				//加载子弹弹道					
				Game.ResourceManager.Instance.AddTaskLoad(strEffect, PlayEff);
			}
		}
	}
	
	/// <summary>
	/// 初始化英雄位置序号背景的显示
	/// </summary>
	void InitNum()
	{
		UISprite[] spArr = 
		{ 
			Script.m_Sprite_Hero1IndexBG, 
			Script.m_Sprite_Hero2IndexBG, 
			Script.m_Sprite_Hero3IndexBG, 
			Script.m_Sprite_Hero4IndexBG, 
			Script.m_Sprite_Hero5IndexBG 
		};
		bool bSetActive = Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18;
		foreach(UISprite sp in spArr)
		{
			if(sp.gameObject.activeSelf == bSetActive)
				sp.gameObject.SetActive(!bSetActive);
		}
	}
	
	/// <summary>
	/// Shows the summon lock sprite when no pet is chosen (id 0), then fills the summon slot.
	/// </summary>
	void InitSummon()
	{
		int summonId = StaticMethod.GetCurPetID();
		bool bActive = false;
		if(summonId == 0)
		{
			bActive = true;
		}
		
		if(Script.m_Sprite_SummonIconLock.gameObject.activeSelf != bActive)
			Script.m_Sprite_SummonIconLock.gameObject.SetActive(bActive);
		
		RefreshCurSummon();
	}
	
	private void SelGun(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_SELGUN, null, true, eUIPrioType.Prio_Default);
	}
	
	/// <summary>
	/// Pet id 0 hides the name and level, shows the lock, and returns before any pet lookup. With
	/// bRef set, every lineup head is redrawn through SetHeroHead.
	/// </summary>
	public void RefreshCurSummon(bool bRef=false)
	{
		int summonId = StaticMethod.GetCurPetID();
		bool bShow = summonId == 0;
		if(Script.m_Label_SummonName.gameObject.activeSelf == bShow)
			Script.m_Label_SummonName.gameObject.SetActive(!bShow);
		if(Script.m_Label_SummonLevel.gameObject.activeSelf == bShow)
			Script.m_Label_SummonLevel.gameObject.SetActive(!bShow);
		if(Script.m_Sprite_SummonIconLock.gameObject.activeSelf != bShow)
			Script.m_Sprite_SummonIconLock.gameObject.SetActive(bShow);
			
		if(bShow)
			return;
		
		
		CData_Pet_Element ele = LeadSummon.Instance().Pet(summonId);
		
		Script.m_Sprite_SummonIcon.spriteName = ele.m_PetHeadPic;
		Script.m_Label_SummonLevel.text = LeadSummon.Instance().m_SummonInfo[summonId].m_ucPetLevel.ToString();
		Script.m_Label_SummonName.text = ele.m_Name;
		
		if(bRef)
		{
			foreach(var heroIcon in m_DstDic.Values)
			{
				heroIcon.m_SelHeroHead.SetHeroHead(heroIcon.Config.m_ID,0,true,false,true);
			}
		}
	}
	
	
	private void OpenSummon(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_SUMMONLIST, null, true, eUIPrioType.Prio_Default);
	}
	
	/// <summary>
	/// Called from outside after the pet changes, so the lineup heads are redrawn as well.
	/// </summary>
	public void ChangeSummonRe()
	{
		RefreshCurSummon(true);
	}
	
	/// <summary>
	/// Reopens the resource bar closed by UpdateView. ClearData runs after base.DeActive,
	/// destroying the icons and emptying both dictionaries.
	/// </summary>
	public override void DeActive()
	{
		isShowTip = false;
		
		if(null!=effObj)
		{
			Destroy(effObj);
			effObj = null;
		}
		Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
		base.DeActive();
		ClearData();
	}
	
	/// <summary>
	/// Filter test used by SortHero. all passes every hero. Any other filter passes only heroes
	/// whose m_Pose equals the enum value (near = 1, middle = 2, far = 3).
	/// </summary>
	private bool Condition(int key)
	{
		CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(key);
		bool bCountry = true;
		if(m_heroPosType != HeroPosType.all)
		{
			bCountry = heroCfg.m_Pose == (int)m_heroPosType;	
		}
		
		return bCountry;
	}
	
	/// <summary>
	/// 显示所有英雄
	/// </summary>
	private void InitTotalHero()
	{
		int nCount = 0;
		int nStar = 0;
        foreach (int id in UnitySystemConf.SystemData.m_heroInfos.Keys)
        {
            GameObject go = null;
                        
			Vector3 pos = new Vector3(-1000, 0, 0);
            
            if(m_MustLeader && id == Data_HeroProperty.MainHeroID)
            {
                //自动上英雄
            }
            else
            {
                if(nCount >= m_Row)
                {
                    nCount = 0;
                    nStar++;
                }
                
                pos = new Vector3(nCount++ * m_Offset.x, -nStar * m_Offset.y, 0);
            }
		
			go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelHeroHead, Script.m_HeroGroup);
			go.transform.localPosition = pos;
			
			HeroIconProp hero = new HeroIconProp();
			hero.Config = CData_Hero.GetInstance().GetValue_ByID(id);
			hero.Object = go;
			
            if(m_MustLeader && id == Data_HeroProperty.MainHeroID)
            {
                //自动上英雄
            }
            else
            {
                hero.HeroIconFrame = go.GetComponent<UI_SelHeroHeadUI>();
				hero.HeroIconFrame.m_HP.gameObject.SetActive(false);
                
                hero.HeroIconFrame.m_Hero_HeadIcon.spriteName = hero.Config.m_HeadPic;
                
                // The sprite index is the stage minus one, so stage 1 uses "battleUI_star_0".
                hero.HeroIconFrame.m_Sprite_StarLv.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[id].m_heroStage - 1);
                
				hero.HeroIconFrame.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality);
				hero.HeroIconFrame.m_Label_lv.text = UnitySystemConf.SystemData.m_heroInfos[id].m_heroLevel.ToString();
                
                string sQualityColor = StaticMethod.QualityColor( UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality );
                
                // The quality color prefix is closed by the NGUI "[-]" tag, so only the name is
                // tinted.
                hero.HeroIconFrame.m_Label_HeroName.text = sQualityColor + hero.Config.m_Name + "[-]";
                
				hero.HeroIconFrame.m_Label_HeroPower.text = Data_HeroProperty.GetData().m_Data[id].GetFinalAbility().ToString();
                
				hero.HeroIconFrame.m_heroskilltype.spriteName = hero.Config.m_PowerSkillTypePic;
                
				CData_Hero_Element starHero = CData_Hero.GetInstance().GetValue_ByID(id);
				hero.HeroIconFrame.m_Sprite_LvS.spriteName = "HeroLogoStar"+starHero.m_StarHeroLogo;

				// This branch runs for the main hero only when m_MustLeader is false, so the main
				// marker can show only in that case.
				bool bMain = id == Data_HeroProperty.MainHeroID;
				hero.HeroIconFrame.m_Sprite_LvMain.gameObject.SetActive(bMain);
				hero.HeroIconFrame.m_Sprite_LvS.gameObject.SetActive(!bMain);
				
				UILabel _labelPowerSkillInfoText = hero.HeroIconFrame.m_Label_PowerSkillInfoText;
				_labelPowerSkillInfoText.text = hero.Config.m_PowerSkillTypeText;
				_labelPowerSkillInfoText.applyGradient = true;
				int[] colors = hero.Config.m_PowerSkillTypeColar;
				// The color list must hold six values, RGB top then RGB bottom, each 0–255. Any
				// other length logs a warning and skips only this hero's gradient.
				if(colors.Length != 6)
				{
					ILog.WarnFormat("color error,heroId={0}" , id);
				}
				else
				{
					// Channels are scaled from 0–255 to 0–1. For example, {255,0,0,0,0,255} gives
					// a red top and a blue bottom.
					_labelPowerSkillInfoText.gradientTop = new Color((float)colors[0]/255.0f, (float)colors[1]/255.0f, (float)colors[2]/255.0f);
					_labelPowerSkillInfoText.gradientBottom = new Color((float)colors[3]/255.0f, (float)colors[4]/255.0f, (float)colors[5]/255.0f);
				}
				hero.HeroIconFrame.m_heroskilltype.enabled = true;
				
				// Camp type 1 uses the dark logo set. Any other value uses the light set.
				string spriteName = (hero.Config.m_CampType != 1 ? "herologolight_" + hero.Config.m_HeroSing : "herologodark_" + hero.Config.m_HeroSing);
				hero.HeroIconFrame.m_Sprite_HeroSing.spriteName = spriteName;
				
				if(Mgr.Prop.WorldMap.Difficulty == EctypeType.BossTower)
				{
					UIEventListener.Get(hero.HeroIconFrame.gameObject).onClick = SelHero;
				}
				else
				{
					UIEventListener.Get(hero.HeroIconFrame.gameObject).onClick = SelHero;
				}

				StaticMethod.PressHeroIcon(hero.HeroIconFrame.gameObject, id);

                hero.HeroIconFrame.m_HeroDead.SetActive(false);

                hero.HeroIconFrame.m_HPv.gameObject.SetActive(false);
                EctypeType curType = Mgr.Prop.WorldMap.Difficulty;
                // In Activity18, hurt HP is on a 0–1000 scale: 250 gives a bar value of 0.75. The
                // value is set only when MaxHP is nonzero. At 1000 or more, the dead marker
                // replaces the bar.
                if(EctypeType.Activity18 == curType)
                {
                    UISlider hpv = hero.HeroIconFrame.m_HPv.GetComponent<UISlider>();
                    if(hpv)
                    {
                        float maxHP = Class_HeroProperty.MaxHP(id);
                        int hpWaste = UnitySystemConf.SystemData.m_heroInfos[id].m_uiBossTowerHurtHP;
                        if(0 != maxHP)
                        {
                            if(0 == hpWaste) { hpv.value = 1.0f; }
                            hpv.value = 1.0f - hpWaste / 1000.0f;
                        }
						hero.HeroIconFrame.m_HeroDead.SetActive(1000 <= hpWaste && curType == EctypeType.Activity18);
                        hero.HeroIconFrame.m_HPv.gameObject.SetActive(1000 > hpWaste && curType == EctypeType.Activity18);
                    }
                }
            }
			
			// ClearData must have emptied m_Total first, or Add throws for an id already present.
			m_Total.Add(id , hero);
		}
		
		// Lays the new icons out in the global sort order with the filter reset to all.
		SortHero();
		ShowButtonEnable(HeroPosType.all);
	}

	/// <summary>
	/// Returns the grid icon frame of the hero whose id is given as a string. It returns null when
	/// the hero is not in m_Total, or for the main hero under m_MustLeader, whose frame is null.
	/// int.Parse throws on a non-numeric id.
	/// </summary>
	public override Component GetGuideComponent(string id,string name)
	{
		foreach(KeyValuePair<int, HeroIconProp> item in m_Total)
		{
			if(item.Key == int.Parse(id))
			{
				return item.Value.HeroIconFrame;
			}
		}
		return null;
	}
	
	/// <summary>
	/// 初始化选择的英雄。
	/// </summary>
	private void InitSelHero()
	{
		List<int> heroList = new List<int>(GetHeroList());
		
		if(m_MustLeader)
		{
			int selHeroIndex = 0;
			bool hasSelHero = false;
			bool hasLeader = false;
			while(selHeroIndex < heroList.Count)
			{
				if(heroList[selHeroIndex] == Data_HeroProperty.MainHeroID)
				{
					hasLeader = true;
				}
				
				if(heroList[selHeroIndex] == Mgr.Prop.WorldMap.MustSelHeroID)
				{
					hasSelHero = true;
				}
				
				selHeroIndex++;
			}
			
			if(!hasLeader)
			{
				SelHero(Data_HeroProperty.MainHeroID, SelectionHero.General);
			}

			if(!hasSelHero && Mgr.Prop.WorldMap.MustSelHeroID > 0)
			{
				SelHero(Mgr.Prop.WorldMap.MustSelHeroID, SelectionHero.General);
			}	
		}
		
		if(heroList.Count > 0)
		{
			for (int i = 0; i < heroList.Count; i++)
			{
				if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroList[i]) && !IsHeroDie(heroList[i]))
    			{
					SelHero(heroList[i], SelectionHero.General);
    			}
			}
		}
	}

	/// <summary>
	/// 如果是boss试炼，并且英雄已经死亡，则不能上阵
	/// </summary>
	public bool IsHeroDie(int heroID)
	{
		if(Mgr.Prop.WorldMap.Difficulty != EctypeType.Activity18)
		{
			return false;
		}
		
		if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroID))
		{
			int hpWaste = UnitySystemConf.SystemData.m_heroInfos[heroID].m_uiBossTowerHurtHP;
			return 1000 <= hpWaste;
		}
		
		return false;
	}
	
	/// <summary>
	/// 保存选择的兵种
	/// </summary>
	/// <param name='heroListStr'>
	/// Hero list string.
	/// </param>
	void SaveHeroList(string heroListStr)
	{	
		string sdata = GetHeroListJsonId();
		if(sdata != string.Empty)
		{
			sdata = sdata + UnitySystemConf.SystemData.uID;
			PlayerPrefs.SetString(sdata, heroListStr);
		}	
		PlayerPrefs.SetString(JsonHashIDs.maincityshow + UnitySystemConf.SystemData.uID, heroListStr);
	}
	
	/// <summary>
	/// 获取不同副本名称对应的英雄队伍数组
	/// </summary>
	string GetHeroListJsonId()
	{
		string sdata = string.Empty;
		
		if(CPVPEnter.Instance().m_nPVPActTyp == -1)
		{
			if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Flag || Mgr.Prop.WorldMap.Difficulty == EctypeType.NomanLand)
			{
				CData_EctypeStoryCfg_Element storyEle = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
				if(storyEle.m_EctypeAbility == 3)
				{
					sdata = JsonHashIDs.eliteAch;
				}
				else
				{
					sdata = JsonHashIDs.commonPass;
				}
			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity14)
			{
				sdata = JsonHashIDs.werewolf;
			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity15)
			{
				sdata = JsonHashIDs.spider;
			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity16)
			{
				sdata = JsonHashIDs.werewolf;

			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity17)
			{
				sdata = JsonHashIDs.spider;
			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18)
			{
				sdata = JsonHashIDs.springhunting;
			}
			else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Castle)
			{
				sdata = JsonHashIDs.BloodParty;
			}
			else if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity21)
			{
				sdata = JsonHashIDs.Activity21;
			}
		}
		else
		{
			switch(CPVPEnter.Instance().m_nPVPActTyp)
			{
			case (int)PVPActType.PVPRankDef:
			{
				sdata = JsonHashIDs.PVP;
			}
				break;
			case (int)PVPActType.PVPRankAtt:
			{
				sdata = JsonHashIDs.PVPRankAtt;
			}
				break;
			default:
				break;
			}		
		}
		
		return sdata;
	}
	
	/// <summary>
	/// An empty key gives an empty array. An empty list under the mode key falls back to the
	/// common-pass list. The stored string is split on '/' and turned into ints, matching what
	/// EnterToBattle writes.
	/// </summary>
	int[] GetHeroList()
	{
		string sdata = GetHeroListJsonId();
		
		int[] retValue = new int[0];
		
		string sHeroList = string.Empty;
		
		if(sdata != string.Empty)
		{
			sHeroList = PlayerPrefs.GetString(sdata + UnitySystemConf.SystemData.uID);
			
			if(string.IsNullOrEmpty(sHeroList))
			{
				sHeroList = PlayerPrefs.GetString(JsonHashIDs.commonPass + UnitySystemConf.SystemData.uID);
			}
		}
		
        if (!string.IsNullOrEmpty(sHeroList))
        {
            retValue = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sHeroList, '/'));
        }
		
		return retValue;
	}
	
	/// <summary>
	/// Selection used during setup. In Activity18 a hero is picked only while its hurt HP is below
	/// MaxHP. Indexing m_Total requires that the hero was spawned by InitTotalHero.
	/// </summary>
	void SelHero(int key, SelectionHero state)
	{	
		CData_Hero_Element ele = CData_Hero.GetInstance().GetValue_ByID(key);
		if(!ele.GetError())
		{
            if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18)
            {
                if (UnitySystemConf.SystemData.m_heroInfos[key].m_uiBossTowerHurtHP < Class_HeroProperty.MaxHP(key))
                {
                    int retValue = SetHeroIconAttr(m_Total[key].Object, state);
                    if (retValue > 0)
                    {
                        freshSourceHeroState(retValue);
                    }
                }
            }
            else
            {
				int retValue = SetHeroIconAttr(m_Total[key].Object, state);
                if(retValue > 0)
                {
                    freshSourceHeroState(retValue);
                }
            }
		}
	}
	
	/// <summary>
	/// Click handler for both grid icons and lineup heads. UnLock with IsBtn tweens the head and
	/// plays the hero's voice.
	/// </summary>
	void SelHero(GameObject go)
	{
		int retValue = SetHeroIconAttr(go, SelectionHero.UnLock, true);
		if(retValue > 0)
		{
			freshSourceHeroState(retValue);
		}
	}
	
	/// <summary>
	/// Counts only heroes in the Selected state, not Lock, whose m_Pose equals pos.
	/// </summary>
	int countSelectedHeroPos(int pos)
	{
		int counter = 0;

		foreach (var item in m_Total.Values)
		{
			if(item.m_state == HeroIconProp.HeroState.Selected)
			{
				if(item.Config.m_Pose == pos)
				{
					counter++;
				}
			}
		}

		return counter;
	}
	
	/// <summary>
	/// Once three heroes of pos are selected, the unselected heroes of that pos are greyed out.
	/// Below three, they turn white again and lose the selection marker. Power is then summed over
	/// m_DstDic, which also includes Lock entries.
	/// </summary>
	void freshSourceHeroState(int pos)
	{
		int heroCounter = countSelectedHeroPos(pos);
		
		foreach (var item in m_Total.Values)
		{
			if(item.m_state == HeroIconProp.HeroState.NoSelected && item.Config.m_Pose == pos)
			{
				// For the main hero HeroIconFrame is null, so both branches check for null.
				if(heroCounter >= 3 && item.HeroIconFrame != null)
					item.HeroIconFrame.m_Hero_HeadIcon.color = Color.grey;
				else if(item.HeroIconFrame != null)
				{
					item.HeroIconFrame.m_Hero_HeadIcon.color = Color.white;
					item.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);
				}
			}
		}
		
		int newAbility = 0;
		
		foreach (var item in m_DstDic)
		{
			newAbility += Data_HeroProperty.GetData().m_Data[item.Key].m_FinalAbility;
		}
		
		Script.m_Label_BattleValue.text = newAbility.ToString();
		m_curTotalAbility = newAbility;  
	}
	
	/// <summary>
	/// 设置英雄头像部分的显示效果。
	/// </summary>
	int SetHeroIconAttr(GameObject go, SelectionHero state, bool IsBtn=false)
	{
		HeroIconProp iconProp = null;
		
		foreach(HeroIconProp item in m_Total.Values)
		{
            if (item.Object == go || (item.HeroIconFrame != null && item.HeroIconFrame.m_Sprite_BG.gameObject == go))
			{
				iconProp = item;
				break;
			}
		}
		
		bool isStageUnlock = false;
		if(iconProp == null)
		{
			foreach (HeroIconProp item in m_DstDic.Values)
			{
				if (item.m_ClickObj == go)
				{
					iconProp = item;
					isStageUnlock = true;
					break;
				}
			}
		}

		if(iconProp == null)
		{
			return 0;
		}

		// In PVP, removing a hero by clicking its lineup head needs at least 3 wins. Otherwise a
		// message tip is shown and nothing changes.
		if(-1 != CPVPEnter.Instance().m_nPVPActTyp)
		{
			if(isStageUnlock && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum < 3)
			{
				MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14011, null);
				return 0;
			}
		}
		int returnValue = iconProp.Config.m_Pose;	
		int heroId = iconProp.Config.m_ID;	

		if(iconProp.m_state == HeroIconProp.HeroState.NoSelected)
		{
			if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18 && IsHeroDie(heroId) && heroId != Data_HeroProperty.MainHeroID)
            {
                return 0;
            }
 
			// Default cap, replaced by the second-team cap in PVP type 3.
			int maxHeroCount = m_SelHeroCount;
			if(CPVPEnter.Instance().m_nPVPActTyp == 3 && bFirstTeam == false)
			{
				maxHeroCount = nMaxMoreHero - m_SelHeroCount;
			}
			
			if(m_DstDic.Count < maxHeroCount)
			{
				int curheroCount = countSelectedHeroPos(iconProp.Config.m_Pose);

				// At most three Selected heroes per position class. A fourth shows the
				// SelHeroPosMax tip.
				if(curheroCount >= 3)
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.SelHeroPosMax,0);
					return 0;
				}
				
				if(state == SelectionHero.Lock)
				{
					iconProp.m_state = HeroIconProp.HeroState.Lock;
				}
				else
				{
					iconProp.m_state = HeroIconProp.HeroState.Selected;
					if(iconProp.HeroIconFrame != null)
                    {
                        iconProp.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(true);
                        
                        if(IsBtn)
                        {
                            // The previous voice is stopped first, so only the latest hero's voice
                            // plays.
                            if(musicObj) 
							{ 
								MusicPlayer.DestoryMusic(musicObj);
								musicObj = null; 
							}
                            if(null == musicObj)
                            {
                                //点击选择英雄时播放该英雄的UI声效
                                CData_Hero_Element heroEle = CData_Hero.GetInstance().GetValue_ByID(heroId);
                                if(!heroEle.GetError())
                                {
                                    musicObj = MusicPlayer.StartPlayMusic( StaticMethod.AdjustSoundResName(heroEle.m_HeroUISound), false, 1f, true  );
                                }
                            }
                        }
                    }
				}
				
                GameObject heroHead = null;
                // The main hero's head goes under a "MainHero" sibling of m_Parent. It is created
                // once, 4 × 140 = 560 units to the left of m_Parent, and reused afterwards.
                if(m_MustLeader && heroId == Data_HeroProperty.MainHeroID)
                {
                    string mainHeroName = "MainHero";

                    Transform tran = Script.m_SelectionHero.transform.FindChild(mainHeroName);

                    GameObject mainHeroParent = null;

                    if(!tran)
                    {
                        mainHeroParent = NGUITools.AddChild(Script.m_Parent);
                        mainHeroParent.SetActive(true);
                        mainHeroParent.transform.parent = Script.m_Parent.transform.parent;
                        mainHeroParent.name = mainHeroName;

                        Vector3 mainHeroPos = mainHeroParent.transform.localPosition;

                        mainHeroPos = new Vector3(mainHeroPos.x - m_GridSize * 4, mainHeroPos.y, mainHeroPos.z);

                        mainHeroParent.transform.localPosition = mainHeroPos;
                    }
                    else
                    {
                        mainHeroParent = tran.gameObject;
                    }

                    heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, mainHeroParent);
                }
                else
                {
                    heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, Script.m_Parent);
                
                    // Starting position for the new head, before the placement step below sets its
                    // final slot.
                    heroHead.transform.localPosition = iconProp.Object.transform.position;
                }
                
				iconProp.m_ClickObj = heroHead;
				iconProp.m_SelHeroHead = heroHead.AddComponent<UIherohead>();
				iconProp.m_SelHeroHead.SetHeroHead(heroId,0,true,false,true);
				
				if(state == SelectionHero.Lock)
				{
					iconProp.m_state = HeroIconProp.HeroState.Lock;
				}
				else
				{
					iconProp.m_state = HeroIconProp.HeroState.Selected;
				}
				
				UIEventListener.Get(iconProp.m_ClickObj).onClick = SelHero;
				
				// The row is ordered by m_Sort from x 0 leftward. Each head with a larger sort
				// moves one slot left, and index counts the heads with a smaller or equal sort.
				// For example, with sort 10 at x 0 and sort 30 at -140, adding sort 20 moves 30 to
				// -280 and puts the new head at -140.
				int index = 0;
				foreach (HeroIconProp item in m_DstDic.Values)
				{
                    if(m_MustLeader && item.Config.m_ID == Data_HeroProperty.MainHeroID)
                    {
                        //自动上英雄
                    }
                    else
                    {
                        if(iconProp.Config.m_Sort < item.Config.m_Sort)
    					{
    						if(state == SelectionHero.Lock || state == SelectionHero.General )
    						{
    							item.m_ClickObj.transform.localPosition = item.m_ClickObj.transform.localPosition - new Vector3(m_GridSize, 0, 0);
    						}
    						else
    						{
    							TweenPosition.Begin(item.m_ClickObj, 0.1f, item.m_ClickObj.transform.localPosition - new Vector3(m_GridSize, 0, 0));
    						}
    					}
    					else
    					{
    						index++;
    					}
                    }
				}
				
                if(m_MustLeader && heroId != Data_HeroProperty.MainHeroID)
                {
                    if(state == SelectionHero.Lock || state == SelectionHero.General )
                    {
                        iconProp.m_ClickObj.transform.localPosition = new Vector3(-index * m_GridSize, 0, 0);
                    }
                    else
                    {
                        TweenPosition.Begin(iconProp.m_ClickObj, 0.2f, new Vector3(-index * m_GridSize, 0, 0));
                    }
                }
				
				// Added only after the loop, so the new hero is not counted against itself.
				m_DstDic.Add(heroId, iconProp);
				
				if(iconProp.HeroIconFrame != null)
				{
					// A grid icon stays grey while its hero is in the lineup.
					iconProp.HeroIconFrame.m_Hero_HeadIcon.color = Color.grey;
				}
				
                // The lineup head gets the same 0–1000 hurt-HP bar, hidden at 1000 or more.
                if(Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18)
                {
                    UI_HeroHead2UI ui = heroHead.GetComponent<UI_HeroHead2UI>();
                    if(ui)
                    {
                        UISlider hpv = ui.m_HPv.GetComponent<UISlider>();
                        if(hpv)
                        {
                            float maxHP = Class_HeroProperty.MaxHP(iconProp.Config.m_ID);
                            int hpWaste = UnitySystemConf.SystemData.m_heroInfos[iconProp.Config.m_ID].m_uiBossTowerHurtHP;
                            if(0 != maxHP)
                            {
                                if(0 == hpWaste) { hpv.value = 1.0f; }
                                hpv.value = 1.0f - hpWaste / 1000.0f;
                            }
                            ui.m_HPv.gameObject.SetActive(1000 > hpWaste);
                        }
                    }
                }
                
			}
			else
			{
				return 0;
			}
		}
		else if(iconProp.m_state == HeroIconProp.HeroState.Selected)
		{
			if(m_MustLeader && heroId == Data_HeroProperty.MainHeroID)
            {
				return 0;
            }
			
			if(heroId == Mgr.Prop.WorldMap.MustSelHeroID)
			{
				return 0;
			}
			
			iconProp.m_state = HeroIconProp.HeroState.NoSelected;
			iconProp.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);

			HeroIconProp tmpDstHero = m_DstDic[heroId];
			// Returns the grid icon to m_HeroGroup.
			tmpDstHero.Object.transform.parent = Script.m_HeroGroup.transform;

			m_DstDic.Remove(heroId);
			// Heads with a larger sort slide one slot right to close the gap.
			foreach (HeroIconProp item in m_DstDic.Values)
			{
                if(m_MustLeader && item.Config.m_ID == Data_HeroProperty.MainHeroID)
                {
                    //自动上英雄
                }
                else
                {
                    if(item.Config.m_Sort > tmpDstHero.Config.m_Sort)
    					TweenPosition.Begin(item.m_ClickObj, 0.1f, item.m_ClickObj.transform.localPosition + new Vector3(m_GridSize, 0, 0));
                }
			}

            // The removed head tweens to its current position and is destroyed after 0.1 s, and
            // its grid icon turns white again.
            if(m_MustLeader && heroId != Data_HeroProperty.MainHeroID)
            {
                TweenPosition.Begin(tmpDstHero.m_ClickObj, 0.2f, iconProp.m_ClickObj.transform.localPosition);
                Destroy(tmpDstHero.m_ClickObj,0.1f);

                iconProp.HeroIconFrame.m_Hero_HeadIcon.color = Color.white;
            }
		}
		
		return returnValue;
	}
	
	/// <summary>
	/// 选择出来英雄去除
	/// </summary>
	/// <param name='go'>
	/// Go.
	/// </param>
	void SelDstHero(GameObject go)
	{
		foreach(HeroIconProp item in m_DstDic.Values)
		{
			if(item.Object != go)
				continue;
			
			m_Total[item.Config.m_ID].m_state = HeroIconProp.HeroState.NoSelected;
			m_Total[item.Config.m_ID].HeroIconFrame.m_Hero_HeadIcon.color = Color.white;
			
			item.Object.transform.parent = Script.m_HeroGroup.transform;
			
			if(item.m_state == HeroIconProp.HeroState.Selected)
			{			
				m_DstDic.Remove(item.Config.m_ID);
				foreach (HeroIconProp dstIcon in m_DstDic.Values)
				{
					if(dstIcon.Config.m_Sort > item.Config.m_Sort)
						TweenPosition.Begin(dstIcon.Object, 0.1f, dstIcon.Object.transform.localPosition + new Vector3(m_GridSize, 0, 0));
				}
				
				TweenPosition.Begin(item.Object, 0.2f, item.Object.transform.localPosition);
				Destroy(item.Object,0.1f);
			}
		}
	}
	
	/// <summary>
	/// 清除缓存数据。
	/// </summary>
	private void ClearData()
	{
		foreach (var item in m_Total.Values)
		{
			Destroy(item.Object);
			Destroy(item.m_ClickObj);
		}
		
		m_Total.Clear();

		foreach (var item in m_DstDic.Values)
		{
			Destroy(item.Object);
			Destroy(item.m_ClickObj);
		}

		m_DstDic.Clear();
		
		if(null == Script) return;
		
		bool bOpen = false;
		bool bCanUnlock = CPVPEnter.Instance().m_nPVPActTyp == -1;
		CData_BusActWell_Element ele = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
		if(!ele.GetError())
		{
			bOpen = ele.m_WellID == (int)BUSACTWELLENUM.BUSACT_UnlockHero;
		}
		
		if(null != Script.m_GameObject_HeroPosLockGroup)
		{
			 Script.m_GameObject_HeroPosLockGroup.SetActive(UnitySystemConf.SystemData.m_heroInfos.Count <= 4);
		}
		if(null != Script.m_Sprite_AddPic)
		{
			Script.m_Sprite_AddPic.gameObject.SetActive(bCanUnlock && bOpen && UnitySystemConf.SystemData.m_heroInfos.Count == 4);
		}
	}

	/// <summary>
	/// 选择完英雄人物，准备进入副本
	/// </summary>
	public void OnBattleBegin(bool _bGoOn=true)
	{
		EctypeCondition.EnterBattle(Mgr.Prop.WorldMap.Config.m_Condition);
		
		//关闭副本窗口
		EctypePassFrame pass = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
		if(pass.Actived)
		{
			pass.DeActive();
		}
		
		SelHeroFrame selhero = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
		if(selhero.Actived)
		{
			selhero.DeActive();
		}
		
		string sceneName = string.Empty;
		sceneName = Mgr.Prop.WorldMap.GetSceneName(Mgr.Prop.WorldMap.GetSceneID());
		if(string.IsNullOrEmpty(sceneName))
		{
			ILog.WarnFormat("scene miss,id={0}" , Mgr.Prop.WorldMap.PassID);
            return;
		}
		
		UILinkMgr.Instance.Clear();
		UISceneLoading.Instance.StartLoadScene(sceneName, _bGoOn, null, null);
		
		CData_EctypeCfg_Element ele = Mgr.Prop.WorldMap.Config;
		PassTypeEnmu passtype = Mgr.Prop.WorldMap.PassType;
		// Reports a progress event on map 1 only when the saved progress index equals m_index - 1.
		// For example, normal stage index 3 with progress 2 sends the third token. Elite stages
		// use the second table, indices 1 to 9.
		if(UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && passtype == PassTypeEnmu.General && ele.m_index>=1 && ele.m_index<=25
			&& UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == ele.m_index-1 )
		{
			string[] arrAdjustEventCode = new string[25]
            { 
				SdkConector.adjustToken201,SdkConector.adjustToken202,SdkConector.adjustToken203,SdkConector.adjustToken204,SdkConector.adjustToken205,
                SdkConector.adjustToken206,SdkConector.adjustToken207,SdkConector.adjustToken208,SdkConector.adjustToken209,SdkConector.adjustToken210,
                SdkConector.adjustToken211,SdkConector.adjustToken212,SdkConector.adjustToken213,SdkConector.adjustToken214,SdkConector.adjustToken215,
                SdkConector.adjustToken216,SdkConector.adjustToken217,SdkConector.adjustToken218,SdkConector.adjustToken219,SdkConector.adjustToken220,
                SdkConector.adjustToken221,SdkConector.adjustToken222,SdkConector.adjustToken223,SdkConector.adjustToken224,SdkConector.adjustToken225,
            };		
			SdkConector.SdkAdjustKeyEvent(arrAdjustEventCode[ele.m_index - 1]);
		}
		else if(UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && passtype == PassTypeEnmu.Elite && ele.m_index>=1 && ele.m_index<=9
			&& UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex == ele.m_index-1 )
		{
			string[] arrAdjustEventCode = new string[9]
            { 
                SdkConector.adjustToken301,SdkConector.adjustToken302,SdkConector.adjustToken303,SdkConector.adjustToken304,SdkConector.adjustToken305,
                SdkConector.adjustToken306,SdkConector.adjustToken307,SdkConector.adjustToken308,SdkConector.adjustToken309
            };	
			SdkConector.SdkAdjustKeyEvent(arrAdjustEventCode[ele.m_index - 1]);
		}
		
		// A PVP battle reports token 108, or token 109 for the multi-PVP subtype.
		if(SystemGlobal.s_BattleType == BattleType.BaType_PVP)
		{
			if(SystemGlobal.s_IsMorePvp)
			{
				if(SystemGlobal.s_morePvpBattleType == subMorePvpBattleType.BaType_MOREPVP)
				{
					SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken109);
				}
			}
			else
			{
				SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken108);
			}
			
		}
	}
	
	/// <summary>
	/// 按排序整理当前英雄列表
	/// </summary>
	void SetHeroSkill()
	{			
		List<int> tmpBattleHero = new List<int>();

		Dictionary<int, HeroIconProp> iconsBySort = new Dictionary<int, HeroIconProp>();
		
		List<int> heroSortList = new List<int>();
		
        foreach (int item in m_DstDic.Keys)
        {
            int sort = m_DstDic[item].Config.m_Sort;
            
            heroSortList.Add(sort);
            iconsBySort.Add( sort , m_DstDic[item] );
        }
		
		heroSortList.Sort();
		
		for (int i = 0; i < heroSortList.Count; i++)
		{
			
			int heroId = iconsBySort[heroSortList[i]].Config.m_ID;
			tmpBattleHero.Add(heroId);
		}
	}
	
	/// <summary>
	/// 配置英雄技能
	/// </summary>
	void OnSetHeroSkill()
	{
		//全局英雄列表
		SystemGlobal.GetInstance().m_BattleHero.Clear();
		
		Dictionary<int, HeroIconProp> iconsBySort = new Dictionary<int, HeroIconProp>();
		
		List<int> heroSortList = new List<int>();
		
        foreach (int item in m_DstDic.Keys)
        {
            int sort = m_DstDic[item].Config.m_Sort;
            
            heroSortList.Add(sort);
            iconsBySort.Add( sort , m_DstDic[item] );
        }
		
		heroSortList.Sort();
		
		for (int i = 0; i < heroSortList.Count; i++)
		{
			
			int heroId = iconsBySort[heroSortList[i]].Config.m_ID;
			SystemGlobal.stBattleHero tmpHero;
			tmpHero.nHeroId = heroId;
			tmpHero.listSkil = new List<SystemGlobal.stHeroSkillInfo>();
			SystemGlobal.GetInstance().m_BattleHero.Add(tmpHero);
		}
		
		int nSize = SystemGlobal.s_PvpBenchHeros.Count;
		for(int i=0;i <nSize;i++)
		{
			SystemGlobal.stBattleHero tmpHero;
			tmpHero.nHeroId = SystemGlobal.s_PvpBenchHeros[i];
			tmpHero.listSkil = new List<SystemGlobal.stHeroSkillInfo>();
			SystemGlobal.GetInstance().m_BattleHero.Add(tmpHero);
		}
		
		OnInitHeroSkillInfo();
	}
	
	/// <summary>
	/// Replaces the lineup with config-only entries that have no UI objects, then rebuilds the
	/// battle list. Each id must appear once, or Add throws.
	/// </summary>
	public void directSetSelHeros(byte[] heroids)
	{
		m_DstDic.Clear();
		for(byte i=0; i<heroids.Length; i++)
		{
			HeroIconProp hero = new HeroIconProp();
			hero.Config = CData_Hero.GetInstance().GetValue_ByID(heroids[i]);
			m_DstDic.Add((int)heroids[i], hero);
		}
		
		OnSetHeroSkill();
	}
	
	/// <summary>
	/// Clears the bench. A null or empty array returns without rebuilding the battle list.
	/// </summary>
	public void directSetBenchHero(byte[] heroids)
	{
		SystemGlobal.s_PvpBenchHeros.Clear();
		
		if(heroids == null || heroids.Length < 1)
			return;
		
		for(int i=0; i<heroids.Length; i++)
		{
			SystemGlobal.s_PvpBenchHeros.Add( (int)heroids[i] );
		}	
		OnSetHeroSkill();
	}
	
	/// <summary>
	/// Fills one skill per m_BornSkill entry for each battle hero. Slot 0 and normal skills get
	/// level 1. Any other slot idx takes m_heroSkills[idx-1], or 0 when missing or when the hero is
	/// not owned. For example, born {100,200,300}, no normal skills and levels [4,2] give levels 1,
	/// 4 and 2.
	/// </summary>
	private void OnInitHeroSkillInfo()
	{
		List<SystemGlobal.stBattleHero> vecHeroInfo = SystemGlobal.GetInstance().m_BattleHero;
		
		for(int i = 0;i < vecHeroInfo.Count; i++)
		{
			int nHeroID = vecHeroInfo[i].nHeroId;
			CData_Hero_Element heroConfig = CData_Hero.GetInstance().GetValue_ByID(nHeroID);
			UnitySystemConf.SystemData.HeroKeyInfo keyInheroInfo = null;
			if(UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nHeroID))
			{
				keyInheroInfo = UnitySystemConf.SystemData.m_heroInfos[nHeroID];
			}
			{
				for(int idx=0; idx<heroConfig.m_BornSkill.Length; idx++)
				{
					SystemGlobal.stHeroSkillInfo skillInfo;
					if(idx > heroConfig.m_BornSkill.Length)
					{
						int curPetID = StaticMethod.GetCurPetID();
						int curPetLv = LeadSummon.Instance().GetSummonLv(curPetID);
						CData_Pet_Element ele = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(curPetID, curPetLv);
						
						skillInfo.nSkillId = ele.m_AddHeroSkill;
					}
					else
					{
						skillInfo.nSkillId = heroConfig.m_BornSkill[idx];
						//已学习了职业技能
						if(idx == 1 && keyInheroInfo != null && keyInheroInfo.m_heroID != 1 && 
							keyInheroInfo.m_heroID != 2 && keyInheroInfo.m_heroQuality >= 40)
						{
							skillInfo.nSkillId = heroConfig.m_UseSkill + 40;
						}
					}
					
					bool isNormalSkill = false;
					for(int idx1= 0; idx1 < heroConfig.m_NormalSkill.Length; idx1++)
					{
						// The normal-skill test compares the configured born skill, not the
						// replaced slot-1 id.
						if(heroConfig.m_BornSkill[idx] == heroConfig.m_NormalSkill[idx1])
						{
							isNormalSkill = true;
							break;
						}
					}
					
					if(idx == 0 || isNormalSkill)
					{
						skillInfo.nSkillLevel = 1;
					}
					else
					{
						int heroSkillLev = 0;
						if(keyInheroInfo != null && idx - 1 < keyInheroInfo.m_heroSkills.Count)
							heroSkillLev = keyInheroInfo.m_heroSkills[idx-1];
						skillInfo.nSkillLevel = heroSkillLev;
					}
					
					// The struct is copied out of the list, but listSkil is a shared reference, so
					// Add still reaches the stored entry.
					vecHeroInfo[i].listSkil.Add(skillInfo);
				}
			}
		}
	}
	
	/// <summary>
	/// 排序兵种列表
	/// </summary>
	private void SortHero()
	{
        int nCount = 0;
        int nStar = 0;
		foreach (int heroId in Data_HeroProperty.GetData().m_HeroListSort)
		{
			if(m_Total.ContainsKey(heroId))
			{
				GameObject go = m_Total[heroId].Object;
				
				if(!Condition(heroId))
				{
					go.SetActive(false);
					continue;
				}
				
                if(m_MustLeader && heroId == Data_HeroProperty.MainHeroID)
                {
                    //自动上英雄
                }
                else
                {
                    if(nCount >= m_Row)
                    {
                        nCount = 0;
                        nStar++;
                    }
					
                    go.transform.localPosition = new Vector3(nCount++ * m_Offset.x, -nStar * m_Offset.y);
					go.SetActive(true);
                }
			}
		}
	}
	
	/// <summary>
	/// 显示选中的按钮
	/// </summary>
	/// <param name='heroPosType'>
	/// Hero position type.
	/// </param>
	private void ShowButtonEnable(HeroPosType heroPosType)
	{
		GameObject[] tmpArr = new GameObject[]{Script.m_Button_all, Script.m_Button_near, Script.m_Button_Middle, Script.m_Button_far};
		
		tmpArr[(int)m_heroPosType].GetComponent<UIButton>().isEnabled = true;
		
		m_heroPosType = heroPosType;
		
		tmpArr[(int)m_heroPosType].GetComponent<UIButton>().isEnabled = false;
	}

	/// <summary>
	/// Clicking the filter that is already active does nothing.
	/// </summary>
	void SelectAllHero(GameObject go)
	{
		if(m_heroPosType == HeroPosType.all)
			return;
		
		ShowButtonEnable(HeroPosType.all);
		
		SortHero();		
	}
	
	void SelectNearHero(GameObject go)
	{
		if(m_heroPosType == HeroPosType.near)
			return;
		
		ShowButtonEnable(HeroPosType.near);
		
		SortHero();
	}
	
	void SelectMiddleHero(GameObject go)
	{
		if(m_heroPosType == HeroPosType.middle)
			return;
		
		ShowButtonEnable(HeroPosType.middle);
		
		SortHero();
	}
	
	void SelectFarHero(GameObject go)
	{
		if(m_heroPosType == HeroPosType.far)
			return;
		
		ShowButtonEnable(HeroPosType.far);
		
		SortHero();
	}
	
	/// <summary>
	/// Saves the lineup as byte ids through StaticMethod.SaveHeroList. The sound plays before the
	/// empty check, and an empty lineup returns without closing or resetting the mode. An active
	/// ladder match panel receives the list and redraws.
	/// </summary>
	void PVPDefenceConfirm(GameObject go)
	{
		string heroListStr = string.Empty;
		
		List<byte> tmpBattleHero = new List<byte>();
		
        foreach (int key in m_DstDic.Keys)
        {
			tmpBattleHero.Add((byte)key);
        }

		MusicPlayer.StartPlayMusic("enterbattle", false, 1f, true);
		
		if(m_DstDic.Count == 0)  
            return;
		// tmpBattleHero was built before this call, so it survives ClearData emptying m_DstDic.
		DeActive();
			
		StaticMethod.SaveHeroList(PassID, PVPActType.Unkonwn, tmpBattleHero); 
		
		UI_PVPLaddingMatch_Dlg matchPanel = Mgr.UI.GetPanel<UI_PVPLaddingMatch_Dlg>(FrameID.UI_PVPLaddingMatch);
				
		if(matchPanel != null && matchPanel.actived)
		{
			matchPanel.m_battleHero = tmpBattleHero;
			matchPanel.RefreshBattleHero();
			DeActive();
			Mgr.UI.ShowLastLinkAndClosePanel(this.frameID, "");
		}	
		
		CPVPEnter.Instance().m_nPVPActTyp = -1;
	}
	
	/// <summary>
	/// True while the lineup is below the cap.
	/// </summary>
	public bool CanGuideHero()
	{
		return m_DstDic.Count < m_SelHeroCount;
	}

	/// <summary>
	/// In rank attack, sends the challenge. It then hides the power tip, closes the panel, and
	/// returns the mode to PVE.
	/// </summary>
	void OnBtnConfirmVt(GameObject go)
	{
		switch(CPVPEnter.Instance().m_nPVPActTyp)
		{
		case (int)PVPActType.PVPRankAtt:
		{
			CPVPRankAct.Instance().SendChallengeMsg();
		}
			break;
		default:
			break;
		}
		Script.m_GameObject_BattleValueTip.SetActive(false);
		DeActive();
		
		CPVPEnter.Instance().m_nPVPActTyp = -1;
	}
	
	/// <summary>
	/// Opens the confirm dialog for unlocking a hero slot.
	/// </summary>
	void OnClickSprite_AddPic(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.SelHero_TipUnlockHero, true, eUIPrioType.Prio_Default);
	}
	
	void OnBtnCanelVt(GameObject go)
	{
		Script.m_GameObject_BattleValueTip.SetActive(false);
	}
	
	/// <summary>
	/// Stops when the stage config for PassID errors. It then builds the slot array, checks the
	/// enter condition, may show the under-filled talk once, saves the lineup, fills the battle
	/// list, and sends the start or PVP message.
	/// </summary>
	public void EnterToBattle(GameObject go)
	{//战斗入口点
		CData_EctypeCfg_Element ele = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
		if(ele.GetError())
		{
			return;
		}
		
		// On map 1, the first three stages each report one event, the first time the player
		// reaches them. The flag is checked as "0" and then set to "1".
		if(SdkConector.g_useAndroidAndIos && UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1)
       	{
        	if(ele.m_index==1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == ele.m_index-1)
        	{
			    if(SdkConector.GetAdustState(2).Equals("0"))
			    {
				   SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken2);
				   SdkConector.SetAdustState(2, "1");
			    }
        	}
			else if(ele.m_index==2 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == ele.m_index-1)
        	{
			    if(SdkConector.GetAdustState(4).Equals("0"))
			    {
				   SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken4);
				   SdkConector.SetAdustState(4, "1");
			    }
        	}
			else if(ele.m_index==3 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == ele.m_index-1)
        	{
			    if(SdkConector.GetAdustState(6).Equals("0"))
			    {
				   SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken6);
				   SdkConector.SetAdustState(6, "1");
			    }
        	}
		}
		
		{
			SystemGlobal.s_PvpBenchHeros.Clear();
			
			string heroListStr = string.Empty;
			
			// Fixed-size slot array with 0 as an empty slot. Lineup ids fill it from the front,
			// and helper heroes fill the remaining slots.
			byte[] selHeroList = new byte[m_SelHeroCount];
			for(byte i=0; i<m_SelHeroCount; i++)
			{
				selHeroList[i] = 0;
			}
			int index = 0;
			foreach(int key in m_DstDic.Keys)
			{
				selHeroList[index++] = (byte)key;
				heroListStr += key.ToString() + "/";
			}

			// The list copies the array now, so it holds lineup ids and zero padding but none of
			// the helpers added below.
			List<byte> heroList = new List<byte>(selHeroList);

			SystemGlobal.GetInstance().m_comBattleHero = new List<int>();
			if(ele.m_ComHeroID!=0)
			{
				CData_EctypeComHero_Element comHeroEle = CData_EctypeComHero.GetInstance().GetValue_ByComHeroID(ele.m_ComHeroID);
				for(int i=0;i<comHeroEle.m_HeroID.Length;i++)
				{
					if(index>=selHeroList.Length)
					{
						break;
					}
					int heroId = comHeroEle.m_HeroID[i];
					// A helper is added only if it is not already chosen and fewer than 3 chosen
					// heroes share its pose. The count looks only at m_DstDic, so helpers added
					// earlier in this loop are not counted.
					if(heroId!=0 && !m_DstDic.ContainsKey(heroId))
					{
						CData_Hero_Element heroConf = CData_Hero.GetInstance().GetValue_ByID(heroId);
						int count = 0;
						foreach(var item in m_DstDic)
						{
							CData_Hero_Element ele1 = CData_Hero.GetInstance().GetValue_ByID(item.Key);
							if(ele1.m_Pose == heroConf.m_Pose)
							{
								count++;
							}
						}
						
						if(count < 3)
						{
							selHeroList[index++] = (byte)heroId;
							SystemGlobal.GetInstance().m_comBattleHero.Add(heroId);
						}
					}
				}
			}
		
			
			
			// On failure, the error tip shows only when s_ErrMsg is non-empty. The method always
			// stops.
			EctypeCondCheckRes res = EctypeCondition.checkCon_Enter(ele.m_Condition, selHeroList, true);
			if(res != EctypeCondCheckRes.ECChkOk)
			{
				//限制出战英雄：上阵该英雄后，不满足副本条件
				if(!string.IsNullOrEmpty(EctypeCondition.s_ErrMsg))
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.EctypeEnterCondErr,0);
				}
				return;
			}
			
			// On the first press in a General or Elite stage, a lineup below both the owned count
			// and the cap shows talk 1000008 and stops. Stages with difficulty 18 skip it.
			// isShowTip stays set, so the next press continues.
			if(!isShowTip)
			{
				if(Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General || Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
				{
					isShowTip = true;
				
					if(m_DstDic.Count < m_Total.Count && m_DstDic.Count < m_SelHeroCount)
					{
						CData_EctypeCfg_Element ele1 = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
						if(!ele1.GetError())
						{
							if(ele1.m_EctypeDifficulty != 18)
							{
								ShowTalk.Instance.Start(1000008, OnTalkFinish);
								return;
							}
						}											
					}
				}	
			}
			
			MusicPlayer.StartPlayMusic("enterbattle", false, 1f, true);
			
			// An empty lineup stops after the sound, with nothing saved.
			if(m_DstDic.Count == 0)  
		        return;
				
			// The saved string holds only the player's picks, never helpers.
			SaveHeroList(heroListStr); 

			// Without helpers the battle list comes from m_DstDic. With helpers it is built from
			// the slot array, skipping zeros, in ascending m_Sort. A repeated sort value makes Add
			// throw.
			if(ele.m_ComHeroID == 0)
			{
				OnSetHeroSkill();
			}
			else
			{
				CData_EctypeComHero_Element comHeroCfg = CData_EctypeComHero.GetInstance().GetValue_ByComHeroID(ele.m_ComHeroID);
				if(comHeroCfg.GetError())
				{
					return;
				}
				
				List<SystemGlobal.stBattleHero> battleHeroList = SystemGlobal.GetInstance().m_BattleHero;
				battleHeroList.Clear();
				
				Dictionary<int, int> sortToHero = new Dictionary<int, int>();
				List<int> sortList = new List<int>();
				
				foreach(byte selHeroId in selHeroList)
				{
					if(selHeroId == 0)
						continue;
					
					CData_Hero_Element selHeroCfg = CData_Hero.GetInstance().GetValue_ByID(selHeroId);
					if(selHeroCfg.GetError())
					{
						return;
					}
					sortList.Add(selHeroCfg.m_Sort);
					sortToHero.Add(selHeroCfg.m_Sort, (int)selHeroId);
				}
				
				sortList.Sort();
				
				for(int i = 0; i < sortList.Count; i++)
				{
					SystemGlobal.stBattleHero battleHero = new SystemGlobal.stBattleHero();
					battleHero.nHeroId = sortToHero[sortList[i]];
					battleHero.listSkil = new List<SystemGlobal.stHeroSkillInfo>();
					battleHeroList.Add(battleHero);
				}
				
				// Owned heroes get their only set here; helper entries are refilled below.
				OnInitHeroSkillInfo();
				
				//助战英雄没有玩家数据，按配置生成技能
				for(int i = 0; i < battleHeroList.Count; i++)
				{
					int nHeroID = battleHeroList[i].nHeroId;
					CData_Hero_Element heroConfig = CData_Hero.GetInstance().GetValue_ByID(nHeroID);
					UnitySystemConf.SystemData.HeroKeyInfo keyInheroInfo = null;
					if(UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nHeroID))
					{
						keyInheroInfo = UnitySystemConf.SystemData.m_heroInfos[nHeroID];
					}
					
					// Heroes the player owns are skipped here and get their skills from
					// OnInitHeroSkillInfo above. This loop fills skills only for helpers, from the
					// stage's helper config.
					if(keyInheroInfo != null)
						continue;
					
					// Position of the helper in the helper config. It stays 0 when the id is not
					// found.
					int cfgIndex = 0;
					for(int idx = 0; idx < comHeroCfg.m_HeroID.Length; idx++)
					{
						if(comHeroCfg.m_HeroID[idx] == nHeroID)
						{
							cfgIndex = idx;
							break;
						}
					}
					
					List<int> gridLevels = new List<int>();
					foreach(int level in comHeroCfg.m_GridLevel)
					{
						gridLevels.Add(level);
					}
					
					List<int> skillLevels = new List<int>();
					foreach(int level in comHeroCfg.m_HeroLevel)
					{
						skillLevels.Add(level);
					}
					
					byte[] relations = new byte[comHeroCfg.m_Relation.Length];
					for(int idx = 0; idx < comHeroCfg.m_Relation.Length; idx++)
					{
						relations[idx] = (byte)comHeroCfg.m_Relation[idx];
					}
					
					// Key info for the helper, taken from the helper config at cfgIndex. Only
					// m_uiSkillID and m_heroSkills feed the skills below. Skill levels come from
					// m_HeroLevel, so slot idx uses m_HeroLevel[idx-1].
					keyInheroInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
					keyInheroInfo.m_heroID = nHeroID;
					keyInheroInfo.m_heroLevel = comHeroCfg.m_HeroLevel[cfgIndex];
					keyInheroInfo.m_heroQuality = comHeroCfg.m_HeroQuality[cfgIndex];
					keyInheroInfo.m_heroStage = comHeroCfg.m_HeroState[cfgIndex];
					keyInheroInfo.m_heroEquips = comHeroCfg.m_Equip[cfgIndex];
					keyInheroInfo.m_heroEquipIntensify = gridLevels;
					keyInheroInfo.m_heroSkills = skillLevels;
					keyInheroInfo.m_ucRelationLevel = relations;
					keyInheroInfo.m_uiSkillID = (uint)heroConfig.m_UseSkill;
					battleHeroList[i].listSkil.Clear();
					
					for(int idx = 0; idx < heroConfig.m_BornSkill.Length; idx++)
					{
						SystemGlobal.stHeroSkillInfo skillInfo;
						if(idx == 1)
						{
							skillInfo.nSkillId = (int)keyInheroInfo.m_uiSkillID;
						}
						else
						{
							skillInfo.nSkillId = heroConfig.m_BornSkill[idx];
						}
						
						bool isNormalSkill = false;
						for(int idx1 = 0; idx1 < heroConfig.m_NormalSkill.Length; idx1++)
						{
							if(heroConfig.m_BornSkill[idx] == heroConfig.m_NormalSkill[idx1])
							{
								isNormalSkill = true;
								break;
							}
						}
						
						if(idx == 0 || isNormalSkill)
						{
							skillInfo.nSkillLevel = 1;
						}
						else
						{
							int heroSkillLev = 0;
							if(idx - 1 < keyInheroInfo.m_heroSkills.Count)
								heroSkillLev = keyInheroInfo.m_heroSkills[idx - 1];
							skillInfo.nSkillLevel = heroSkillLev;
						}
						
						battleHeroList[i].listSkil.Add(skillInfo);
					}
				}
				
			}
				
			// In PVE, a talk shown before the start closes the panel and skips sending. Otherwise
			// battleBegin gets the lineup with zero padding and no helpers, along with the pass,
			// chosen hero and achievement ids.
			if(-1 == CPVPEnter.Instance().m_nPVPActTyp)
			{
				if(HeroTalk(PassID, TalkTriggerPoint.BeforeGo,GetHeroList(), heroList.ToArray()))
				{
					
					DeActive();
					return;
				}
				//所有剧情和引导完成后发送战斗消息
				Mgr.RPC.Remote.battleBegin(heroList.ToArray(),0,PassID,(byte)Mgr.Prop.WorldMap.SelHeroID,(byte)Mgr.Prop.WorldMap.Achieve);
				// If the first monster wave has a nonzero script delay, its Lua function runs with
				// the main hero id. m_MonsterCfg must hold at least one entry.
				CData_EctypeMonster_Element mon = CData_EctypeMonster.GetInstance().GetValue_ByIndex(ele.m_MonsterCfg[0]);
				if(!mon.GetError() && mon.m_ScriptDelay != 0)
				{
					//第一波怪触发
					LuaGameMain script = GameAllEx.getLuaGameMain();
					if(script)
					{
						script.ExcuGlobalLuaFunc(mon.m_ScriptPath, Data_HeroProperty.m_MainHeroID);
					}
				}
				// GetHeroList reads the prefs that SaveHeroList just wrote.
				AchievementFrame.SaveAttackHeroAbilityMaxValue(GetHeroList());
			}
			else
			{
				// In PVP, rank attack sends the challenge, and every PVP type closes the panel.
				switch(CPVPEnter.Instance().m_nPVPActTyp)
				{
				case (int)PVPActType.PVPRankAtt:
				{
					CPVPRankAct.Instance().SendChallengeMsg();
				}
					break;
				case (int)PVPActType.PVPRankDef:
				{
				}
					break;
				default:
					break;
				}
				
				DeActive();
			}
			
			// Reached only on the paths that did not return early, and returns the next open to
			// PVE.
			CPVPEnter.Instance().m_nPVPActTyp = -1;
		}
	}
}
