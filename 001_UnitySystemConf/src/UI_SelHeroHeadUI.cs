/*
 * Binds a hero head widget: the root's own UISprite, a head area with icon, quality, level, star
 * and selection sprites, and a name label. It also binds two HP sliders, a power display, a dead
 * marker and three team sprites. InitView reads each one from a fixed path below the root and
 * stores the component named by the field's type. Most paths pass through m_uipos, and several
 * also pass through the unstored HeadPos and NamePos nodes.
 */
using System.Xml.Serialization;
using UnityEngine;
using LuaInterface;

public class UI_SelHeroHeadUI : UIScriptInfo
{
	public UISprite m_UI_SelHeroHead;
	public GameObject m_uipos;
	public UISprite m_Sprite_BG;
	public UISprite m_Hero_HeadIcon;
	public UISprite m_heroskilltype;
	public UILabel m_Label_PowerSkillInfoText;
	public UISprite m_Sprite_quality;
	public UISprite m_Sprite_lvbg;
	public UILabel m_Label_lv;
	public UISprite m_Sprite_HeroSing;
	public UISprite m_Sprite_StarLv;
	public UISprite m_Sprite_LvS;
	public UISprite m_Sprite_LvMain;
	public UISprite m_Sprite_BeSel;
	public UILabel m_Label_HeroName;
	public UISlider m_HP;
	public UISprite m_Foreground;
	public GameObject m_GameObject_HeroPower;
	public UISprite m_Sprite_bg2;
	public UILabel m_Label_HeroPower;
	public GameObject m_HeroDead;
	public UISlider m_HPv;
	public UISprite m_Sprite_Team1;
	public UISprite m_Sprite_Team2;
	public UISprite m_Sprite_Team3;

	public override void InitView()
	{
	// Unity's == treats a destroyed root as null as well, so the fields keep their previous
	// values.
	if(base.gameObject == null)
	{
		return;
	}
		// Unlike every other field, this one comes from the root object itself through
		// GetComponent, so it ends up null, without an exception, when the root has no UISprite.
		m_UI_SelHeroHead = base.gameObject.GetComponent<UISprite>();
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_BG = base.gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
		m_Hero_HeadIcon = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_Hero_HeadIcon").GetComponent<UISprite>();
		m_heroskilltype = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_heroskilltype").GetComponent<UISprite>();
		// The label is a child of the skill-type sprite's object, so deactivating
		// m_heroskilltype's GameObject also deactivates this text.
		m_Label_PowerSkillInfoText = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_heroskilltype/m_Label_PowerSkillInfoText").GetComponent<UILabel>();
		m_Sprite_quality = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_quality").GetComponent<UISprite>();
		m_Sprite_lvbg = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_lvbg").GetComponent<UISprite>();
		m_Label_lv = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_lvbg/m_Label_lv").GetComponent<UILabel>();
		m_Sprite_HeroSing = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_HeroSing").GetComponent<UISprite>();
		m_Sprite_StarLv = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_StarLv").GetComponent<UISprite>();
		m_Sprite_LvS = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_LvS").GetComponent<UISprite>();
		m_Sprite_LvMain = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_LvMain").GetComponent<UISprite>();
		m_Sprite_BeSel = base.gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_BeSel").GetComponent<UISprite>();
		m_Label_HeroName = base.gameObject.transform.FindChild("m_uipos/NamePos/m_Label_HeroName").GetComponent<UILabel>();
		// m_HP is the UISlider on this child, and m_Foreground is a sprite inside it. m_HPv is a
		// separate slider found at m_uipos/m_HPv.
		m_HP = base.gameObject.transform.FindChild("m_uipos/m_HP").GetComponent<UISlider>();
		m_Foreground = base.gameObject.transform.FindChild("m_uipos/m_HP/m_Foreground").GetComponent<UISprite>();
		m_GameObject_HeroPower = base.gameObject.transform.FindChild("m_uipos/m_GameObject_HeroPower").gameObject;
		m_Sprite_bg2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_HeroPower/m_Sprite_bg2").GetComponent<UISprite>();
		m_Label_HeroPower = base.gameObject.transform.FindChild("m_uipos/m_GameObject_HeroPower/m_Label_HeroPower").GetComponent<UILabel>();
		m_HeroDead = base.gameObject.transform.FindChild("m_uipos/m_HeroDead").gameObject;
		m_HPv = base.gameObject.transform.FindChild("m_uipos/m_HPv").GetComponent<UISlider>();
		// The three team sprites are direct children of the root, not of m_uipos, so each path is
		// a single segment and none of them moves with m_uipos.
		m_Sprite_Team1 = base.gameObject.transform.FindChild("m_Sprite_Team1").GetComponent<UISprite>();
		m_Sprite_Team2 = base.gameObject.transform.FindChild("m_Sprite_Team2").GetComponent<UISprite>();
		m_Sprite_Team3 = base.gameObject.transform.FindChild("m_Sprite_Team3").GetComponent<UISprite>();
	}
}
