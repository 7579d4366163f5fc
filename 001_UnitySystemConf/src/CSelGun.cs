/*
 * Shows a panel of four gun buttons for gun IDs 1 to 4 and saves the chosen ID into a per-mode
 * field of UnitySystemConf.SystemData. ActiveComplete calls ShowUI, which first loads the saved ID
 * for the current PVP mode (or for the vortex dungeon when no PVP mode is set) so that AddGunBtn
 * can mark it, then creates the buttons. Clicking an owned gun runs OnConfirm, which writes the ID
 * back to the same mode field and closes the panel. It then tells any active team-editing panel to
 * refresh its gun display.
 */
using UnityEngine;
using System.Collections.Generic;

class CSelGun : UIBasePanel
{
	public GameObject m_UIView;
	
	/// <summary>
	/// Static, so it is shared by every instance; InitView sets it and AddGunBtn reads its template
	/// button and list panel.
	/// </summary>
	public static UI_SelGunUI m_UIinfo;
	
	// save gun btn info
	public Dictionary<GameObject, int> m_GetGunBtnInfos = new Dictionary<GameObject, int>();
	/// <summary>
	/// Counts the buttons created since the last close; it sets each button's slot position and the
	/// ID stored for it, and OnClose resets it to 0.
	/// </summary>
	private int m_nGunInfoNum = 0;
	
	//pvp GunID
	private int m_nCurGunID;	
	
	public CSelGun(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
		this.bFullScreenUI = true;
	}
	
	public override void Active(object arg)
	{
		base.Active(arg);
	}
	
	protected override void InitView()
	{
		m_UIView = this.FrameObj;
		m_UIinfo = m_UIView.GetComponent<UI_SelGunUI>();	
				
		// The template button stays hidden; AddGunBtn clones it and activates only the clones.
		m_UIinfo.m_Button_Gun.SetActive(false);
		UIEventListener.Get(m_UIinfo.m_Button_Close).onClick = this.OnClose;		
		UIEventListener.Get(m_UIinfo.m_Button_confirm).onClick = this.OnConfirm;
	}
	
	public void OnClose(GameObject go)
	{
		DeActive();
		
		// Every clone is destroyed and the counter reset, so the next ShowUI starts again at slot
		// 0 with stored IDs from 1; without this, reopening would place buttons further right and
		// store IDs above 4.
		foreach (GameObject obj in m_GetGunBtnInfos.Keys)
		{
			GameObject.Destroy(obj);
		}
		m_nGunInfoNum = 0;
		m_GetGunBtnInfos.Clear();
	}
	
	public void OnConfirm(GameObject go)
	{
        // ShowUI uses the literal 26 for the same check, so change both together.
        const int VortexDiffNum = 26;
		// A value of -1 means no PVP mode; the gun is then saved only when the dungeon difficulty
		// equals VortexDiffNum, otherwise nothing is saved but the panel still closes.
		if (CPVPEnter.Instance().m_nPVPActTyp == -1)
		{
			if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == VortexDiffNum)	//旋涡之心副本
				UnitySystemConf.SystemData.m_CurVortexGunID = m_nCurGunID;
		}
		else
		{
			// Each case writes the same field that ShowUI reads for that mode, so reopening the
			// panel marks the confirmed gun.
			switch((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
			{
			case PVPActType.PVPRankAtt:
				UnitySystemConf.SystemData.m_GurPVPDefGunID = m_nCurGunID;
				break;
			case PVPActType.PVPRankDef:
				UnitySystemConf.SystemData.m_GurPVPSelGun = m_nCurGunID;
				break;
			case PVPActType.PVPMoreHero:
				UnitySystemConf.SystemData.m_PVPMoreHeroGunID = m_nCurGunID;
				break;
			case PVPActType.UnionPVPDef:
				// The byte cast keeps only the low 8 bits; IDs 1 to 4 fit.
				UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID = (byte)m_nCurGunID;
				break;
			case PVPActType.UnionPVPAtt:
				UnitySystemConf.SystemData.m_CurUnionPVPAttGunID = m_nCurGunID;
				break;
			case PVPActType.UnionPvpFinalAtt:
				UnitySystemConf.SystemData.m_CurFinalAttGunID = m_nCurGunID;
				break;
			default:
				break;
			}
		}
		// The panel closes only after saving, and closing destroys all gun buttons.
		OnClose(null);
	}
	
	protected override void ActiveComplete()
	{		
		base.ActiveComplete();

		// Buttons are built on every activation and destroyed by OnClose, so each open must be
		// paired with a close.
		ShowUI();
	}
	
	// show UI
	public void ShowUI()
	{
		// Each mode preloads its saved gun, so the current one shows a selection marker when the
		// panel opens.
		switch((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
		{
		case PVPActType.PVPRankAtt:
			m_nCurGunID = UnitySystemConf.SystemData.m_GurPVPDefGunID;
			break;
		case PVPActType.PVPRankDef:
			m_nCurGunID = UnitySystemConf.SystemData.m_GurPVPSelGun;
			break;
		case PVPActType.PVPMoreHero:
			m_nCurGunID = UnitySystemConf.SystemData.m_PVPMoreHeroGunID;
			break;
		case PVPActType.UnionPVPDef:
			m_nCurGunID = UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID;
			break;
		case PVPActType.UnionPVPAtt:
			m_nCurGunID = UnitySystemConf.SystemData.m_CurUnionPVPAttGunID;
			break;
		case PVPActType.UnionPvpFinalAtt:
			m_nCurGunID = UnitySystemConf.SystemData.m_CurFinalAttGunID;
			break;
		default:
			// 26 is the vortex dungeon difficulty, as in OnConfirm.
			if (CPVPEnter.Instance().m_nPVPActTyp == -1 && Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 26)
				m_nCurGunID = UnitySystemConf.SystemData.m_CurVortexGunID;
			else
				m_nCurGunID = 0;
			break;
		}
		
		// Gun IDs are fixed at 1 to 4; loop order sets left-to-right slot order.
		for (int i = 0; i < 4; ++i)
		{
			int nGunID = i + 1;
			AddGunBtn(nGunID);
		}
	}
	
	private void AddGunBtn(int nGunID)
	{
		GameObject go = (GameObject)GameObject.Instantiate(m_UIinfo.m_Button_Gun);
		go.transform.parent = m_UIinfo.m_GameObject_GunListPanel.transform;
		go.transform.localScale = Vector3.one;
		// Slots are 280 apart starting at -420: counts 0, 1, 2, 3 give x = -420, -140, 140, 420.
		go.transform.localPosition = new Vector3(-420.0f + m_nGunInfoNum * 280.0f, 0.0f, 0.0f);
		go.SetActive(true);
		// The counter is incremented before the Add at the end, so the stored value is the new
		// count: the first button stores 1, matching gun ID 1 when the count started at 0.
		++m_nGunInfoNum;
		
		// gun pic
		string strPic = string.Empty;
		CData_Gunskill_Element gun_ele = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunID);
		// If the gun lookup fails, strPic stays empty and the sprite gets an empty name.
		if (!gun_ele.GetError())
		{
			strPic = gun_ele.m_GunPic;
		}
		UISprite spritePic = go.transform.FindChild("m_Sprite_Gun").GetComponent<UISprite>();
		if (null != spritePic)
		{
			spritePic.spriteName = strPic;
		}
		//没有枪的蒙盖
		UISprite spriteNoGun = go.transform.FindChild("Sprite_NoGun").GetComponent<UISprite>();
		if (null != spriteNoGun)
		{
			// The mask is shown when the gun's level is 0 or less, which is treated as not owned.
			spriteNoGun.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) <= 0);
		}
		
		// gun name
		UILabel labelName = go.transform.FindChild("Label_Gun").GetComponent<UILabel>();
		if (null != labelName)
		{
			labelName.text = GunSkillData.GetInstance().GetGunNameByID(nGunID);
		}
		
		// gun level		
		UILabel labelLevel = go.transform.FindChild("m_Label_GunLevel").GetComponent<UILabel>();
		if (null != labelLevel)
		{
			labelLevel.text = GunSkillData.GetInstance().GetGunLvByID(nGunID).ToString();
		}
		
		// gun describe		
		UILabel labelDesc = go.transform.FindChild("Label_GunDec").GetComponent<UILabel>();
		// The description is set only if the label exists and the skill lookup succeeds.
		CData_Skill_Element skill_ele = CData_Skill.GetInstance().GetValue_BySkillID(gun_ele.m_GunskillID);
		if (null != labelDesc && !skill_ele.GetError())
		{			
            string strSkillTyptText = string.Empty;
            // Literal "/n" sequences in the tip text become real line breaks.
            strSkillTyptText = skill_ele.m_SkillTipText.Replace("/n", "\n");
			int iGunLv = GunSkillData.GetInstance().GetGunLvByID(nGunID);
			if (iGunLv > 0)
			{
                // NGUI colour markup tints the damage text; it is added only for owned guns.
                strSkillTyptText += "\n" + "[ffb93c]" + GunSkillData.GetInstance().GetGunHurtDespByIDAndGunLv(nGunID, iGunLv) + "[-]";
			}
			labelDesc.text = strSkillTyptText;
		}

		// 等级数字			
		UILabel lableLV = go.transform.FindChild("m_Label_GunLevel").GetComponent<UILabel>();
		if (null != lableLV)
		{			
			// The level number and its caption are hidden for guns of level 0 or less.
			lableLV.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) > 0);
		}
		
		// 等级文字
		UILabel lableLVText = go.transform.FindChild("Label_GunLevelN").GetComponent<UILabel>();
		if (null != lableLVText)
		{			
			lableLVText.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) > 0);
		}

		// evolution sprite
		UISprite spriteEvolution = go.transform.FindChild("m_Sprite_GunEvoLogo").GetComponent<UISprite>();
		CData_Gunskill_Element gun_ele2 = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunID);		
		if (null != spriteEvolution && !gun_ele2.GetError())
		{
			// The evolution logo appears once the gun's level reaches the table's m_EvolutionLv.
			spriteEvolution.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) >= gun_ele2.m_EvolutionLv);
		}
		
		// isOn sprite
		UISprite spriteSelGun = go.transform.FindChild("Sprite_SelGunOn").GetComponent<UISprite>();
		if (null != spriteSelGun)
		{
			// The marker goes on the button whose ID equals the ID loaded in ShowUI; an ID of 0
			// matches no button.
			spriteSelGun.gameObject.SetActive(m_nCurGunID == nGunID);
		}
		
		UIEventListener.Get(go).onClick = this.OnSelGun;
		
		// OnSelGun reads this stored value back as the gun ID.
		m_GetGunBtnInfos.Add(go, m_nGunInfoNum);
	}
	
	private void OnSelGun(GameObject go)
	{
		int nGunID = m_GetGunBtnInfos[go];
		// Clicks on unowned guns are ignored: no marker change and nothing saved.
		if (GunSkillData.GetInstance().GetGunLvByID(nGunID) <= 0)
			return;
		
		UISprite spriteIsUsing;
		foreach (GameObject obj in m_GetGunBtnInfos.Keys)
		{
			spriteIsUsing = obj.transform.FindChild("Sprite_SelGunOn").GetComponent<UISprite>();
			if (null != spriteIsUsing)
			{
				// Only the clicked button keeps its marker.
				spriteIsUsing.gameObject.SetActive(obj == go);
			}
		}
		
		m_nCurGunID = nGunID;
		// OnConfirm saves the ID and then calls OnClose, which destroys every button, including
		// go; after this only nGunID is used.
		OnConfirm(null);

		//boss挑战
		{
			// Any of these panels that is currently active is told to update its gun.
			SelHeroFrame selBossHeroFrame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
			if (null != selBossHeroFrame && selBossHeroFrame.actived)
				selBossHeroFrame.SetGun(true);
		}
		
		//PVP-More hero
		{
			CSelHeroMorePvP SelHeroMorePvP = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
			if (null != SelHeroMorePvP && SelHeroMorePvP.actived)
				SelHeroMorePvP.SetGun(true);			
		}
		
		//union pvp final team seted
		{
			CUnionPvpFinalEditTeam unEditeam = Mgr.UI.GetPanel<CUnionPvpFinalEditTeam>(FrameID.FRAME_UNIONPVPFINALEDITTEAM);
			if (null != unEditeam && unEditeam.Actived)
				unEditeam.SetGun(nGunID);
		}
	}
}
