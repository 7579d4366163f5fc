/*
 * Binds the widgets of a single-gun upgrade panel to public fields. These cover the gun display,
 * two material slots and a money cost, the level-up and activate buttons, skill and evolution
 * tips, effect anchors, and three background sprites. InitView resolves each field from
 * this.gameObject by a fixed slash-separated path. It fetches a UILabel or UISprite where the
 * field's type asks for one, and the GameObject otherwise. No text or state is set; each call only
 * refills the references.
 */
using UnityEngine;

public class UI_GunUpUI : UIScriptInfo 
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	/// <summary>
	/// Nested inside m_TopTitle, so moving or renaming the title node breaks this path too.
	/// </summary>
	public GameObject m_Close_GunUp;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bgblack;
	public GameObject m_Gun;
	public GameObject m_ModelPos;
	public GameObject m_GunName;
	public UILabel m_Label_GunName;
	public UILabel m_Label_GunLvlCurNum;
	public UILabel m_Label_GunLvlCurText;
	/// <summary>
	/// Material slot 2 is declared and bound before slot 1. The order has no effect, because every
	/// path starts from the root.
	/// </summary>
	public GameObject m_Met2;
	public GameObject m_IconPos2;
	public UILabel m_Label_MetNum2;
	public GameObject m_Met1;
	public GameObject m_IconPos1;
	public UILabel m_Label_MetNum1;
	/// <summary>
	/// The money node and both material slots share a GunConsume parent that has no field.
	/// </summary>
	public GameObject m_GameObject_NeedMoney;
	public UILabel m_Label_NeedMoney;
	public UILabel m_Label_RoleUpTip;
	public GameObject m_Button_LvlUp;
	public GameObject m_Button_GunActive;
	public GameObject m_GunSkill;
	public UILabel m_Label_GunSkillTip;
	public GameObject m_GameObject_GunSkillNextLv;
	public UILabel m_Label_NextGunSkillAttNum;
	public GameObject m_GunEvoTip;
	public UILabel m_Label_GunEvoName;
	public GameObject m_Button_GunEvoSkillView;
	/// <summary>
	/// A sibling of m_GunEvoTip under m_uipos, not its child, so its three children resolve
	/// independently of the tip.
	/// </summary>
	public GameObject m_GunEvoSkillInfo;
	public UISprite m_Sprite_EvoSkillInfoBlackBG;
	public UILabel m_Label_EvoSkillInfoName;
	public UILabel m_Label_EvoSkillInfoDesc;
	public UISprite m_Sprite_GunEvoLogo;
	public UILabel m_Label_NotHaveGunTip;
	public GameObject m_GameObject_GunSkillBgEffPos;
	public GameObject m_GameObject_GunSkillLvUpEffPos;
	public UILabel m_Label_LevelMax;
	/// <summary>
	/// The bgc sprites live under GameObject_bg at the root, outside m_uipos.
	/// </summary>
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public UISprite m_Sprite_bgc5;

		/// <summary>
		/// Returns before any lookup when this.gameObject compares equal to null.
		/// </summary>
		public override void InitView (){
		// bind every UNGUI
		if(this.gameObject == null) return;

						// A missing node makes FindChild return null, so .gameObject throws and
						// the rest of InitView is skipped. A missing component on an existing node
						// only leaves that one field null.
						m_uipos =  this.gameObject.transform.FindChild ("m_uipos").gameObject;
			m_TopTitle =  this.gameObject.transform.FindChild ("m_uipos/m_TopTitle").gameObject;
			m_Close_GunUp =  this.gameObject.transform.FindChild ("m_uipos/m_TopTitle/m_Close_GunUp").gameObject;
			m_Sprite_bg =  this.gameObject.transform.FindChild ("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
			m_Sprite_bgblack =  this.gameObject.transform.FindChild ("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
			m_Gun =  this.gameObject.transform.FindChild ("m_uipos/m_Gun").gameObject;
			m_ModelPos =  this.gameObject.transform.FindChild ("m_uipos/m_Gun/m_ModelPos").gameObject;
			m_GunName =  this.gameObject.transform.FindChild ("m_uipos/m_Gun/m_GunName").gameObject;
			m_Label_GunName =  this.gameObject.transform.FindChild ("m_uipos/m_Gun/m_GunName/m_Label_GunName").GetComponent<UILabel>();
			m_Label_GunLvlCurNum =  this.gameObject.transform.FindChild ("m_uipos/m_Gun/m_Label_GunLvlCurNum").GetComponent<UILabel>();
			m_Label_GunLvlCurText =  this.gameObject.transform.FindChild ("m_uipos/m_Gun/m_Label_GunLvlCurText").GetComponent<UILabel>();
			// GunConsume is only a path segment here.
			m_Met2 =  this.gameObject.transform.FindChild ("m_uipos/GunConsume/m_Met2").gameObject;
			m_IconPos2 =  this.gameObject.transform.FindChild ("m_uipos/GunConsume/m_Met2/m_IconPos2").gameObject;
			m_Label_MetNum2 =  this.gameObject.transform.FindChild ("m_uipos/GunConsume/m_Met2/m_Label_MetNum2").GetComponent<UILabel>();
			m_Met1 =  this.gameObject.transform.FindChild ("m_uipos/GunConsume/m_Met1").gameObject;
			m_IconPos1 =  this.gameObject.transform.FindChild ("m_uipos/GunConsume/m_Met1/m_IconPos1").gameObject;
			m_Label_MetNum1 =  this.gameObject.transform.FindChild ("m_uipos/GunConsume/m_Met1/m_Label_MetNum1").GetComponent<UILabel>();
			m_GameObject_NeedMoney =  this.gameObject.transform.FindChild ("m_uipos/GunConsume/m_GameObject_NeedMoney").gameObject;
			m_Label_NeedMoney =  this.gameObject.transform.FindChild ("m_uipos/GunConsume/m_GameObject_NeedMoney/m_Label_NeedMoney").GetComponent<UILabel>();
			m_Label_RoleUpTip =  this.gameObject.transform.FindChild ("m_uipos/m_Label_RoleUpTip").GetComponent<UILabel>();
			m_Button_LvlUp =  this.gameObject.transform.FindChild ("m_uipos/m_Button_LvlUp").gameObject;
			m_Button_GunActive =  this.gameObject.transform.FindChild ("m_uipos/m_Button_GunActive").gameObject;
			m_GunSkill =  this.gameObject.transform.FindChild ("m_uipos/m_GunSkill").gameObject;
			m_Label_GunSkillTip =  this.gameObject.transform.FindChild ("m_uipos/m_GunSkill/m_Label_GunSkillTip").GetComponent<UILabel>();
			// Both levels above the next-level number label are cached: m_GunSkill and this node.
			m_GameObject_GunSkillNextLv =  this.gameObject.transform.FindChild ("m_uipos/m_GunSkill/m_GameObject_GunSkillNextLv").gameObject;
			m_Label_NextGunSkillAttNum =  this.gameObject.transform.FindChild ("m_uipos/m_GunSkill/m_GameObject_GunSkillNextLv/m_Label_NextGunSkillAttNum").GetComponent<UILabel>();
			m_GunEvoTip =  this.gameObject.transform.FindChild ("m_uipos/m_GunEvoTip").gameObject;
			m_Label_GunEvoName =  this.gameObject.transform.FindChild ("m_uipos/m_GunEvoTip/m_Label_GunEvoName").GetComponent<UILabel>();
			m_Button_GunEvoSkillView =  this.gameObject.transform.FindChild ("m_uipos/m_GunEvoTip/m_Button_GunEvoSkillView").gameObject;
			m_GunEvoSkillInfo =  this.gameObject.transform.FindChild ("m_uipos/m_GunEvoSkillInfo").gameObject;
			m_Sprite_EvoSkillInfoBlackBG =  this.gameObject.transform.FindChild ("m_uipos/m_GunEvoSkillInfo/m_Sprite_EvoSkillInfoBlackBG").GetComponent<UISprite>();
			m_Label_EvoSkillInfoName =  this.gameObject.transform.FindChild ("m_uipos/m_GunEvoSkillInfo/m_Label_EvoSkillInfoName").GetComponent<UILabel>();
			m_Label_EvoSkillInfoDesc =  this.gameObject.transform.FindChild ("m_uipos/m_GunEvoSkillInfo/m_Label_EvoSkillInfoDesc").GetComponent<UILabel>();
			// The logo and the remaining anchors and labels sit directly under m_uipos.
			m_Sprite_GunEvoLogo =  this.gameObject.transform.FindChild ("m_uipos/m_Sprite_GunEvoLogo").GetComponent<UISprite>();
			m_Label_NotHaveGunTip =  this.gameObject.transform.FindChild ("m_uipos/m_Label_NotHaveGunTip").GetComponent<UILabel>();
			m_GameObject_GunSkillBgEffPos =  this.gameObject.transform.FindChild ("m_uipos/m_GameObject_GunSkillBgEffPos").gameObject;
			m_GameObject_GunSkillLvUpEffPos =  this.gameObject.transform.FindChild ("m_uipos/m_GameObject_GunSkillLvUpEffPos").gameObject;
			m_Label_LevelMax =  this.gameObject.transform.FindChild ("m_uipos/m_Label_LevelMax").GetComponent<UILabel>();
			// These paths omit m_uipos/ because GameObject_bg is a direct child of the root.
			m_Sprite_bgc1 =  this.gameObject.transform.FindChild ("GameObject_bg/m_Sprite_bgc1").GetComponent<UISprite>();
			m_Sprite_bgc2 =  this.gameObject.transform.FindChild ("GameObject_bg/m_Sprite_bgc2").GetComponent<UISprite>();
			m_Sprite_bgc5 =  this.gameObject.transform.FindChild ("GameObject_bg/m_Sprite_bgc5").GetComponent<UISprite>();
			}
	
}
