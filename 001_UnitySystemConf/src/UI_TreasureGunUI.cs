/*
 * Holds references to the widgets of the treasure gun panel so other code can reach them through
 * one component. It has no methods or state of its own. Unity serializes its public fields, so
 * each one is set in the Inspector or by other code before use. The fields fall into groups: the
 * panel frame, the gun level, four gun slots, the gun name area with its evolve and original
 * buttons, and the skill previews.
 */
using UnityEngine;

public class UI_TreasureGunUI : MonoBehaviour {
	
	public GameObject		m_UI_TreasureGun;
	public GameObject		m_uipos;
	public GameObject		m_Top;
	public GameObject		m_Close_Gun;
	public UISprite			m_Background_Gun;
	public UILabel			m_Label_Gun;
	public UILabel			m_Label_Title;
	public UISprite			m_Sprite_TopBG;
	public GameObject		m_BGPos;
	public UISprite			m_Sprite_bgblack;
	public UISprite			m_Sprite_bg1;


	public GameObject		m_GunLvl;
	public UISprite			m_Sprite_GunLvlRight;
	public UISprite			m_Sprite_GunLvlLeft;
	public UILabel			m_Label_GunLvlTitle;
	public UILabel			m_Label_GunLvlNum;
	public GameObject		m_SelGun;
	public UISprite			m_Sprite_SelGunBG;
	public UISprite			m_Sprite_SelGunLine;

	/// <summary>
	/// Each of the four gun slots repeats the same seven references: a button object, its
	/// background and label, a selection sprite, two backing sprites and the gun sprite. The
	/// Inspector matches serialized fields by name, so their order within a slot does not matter.
	/// </summary>
	public GameObject		m_Button_Gun1;
	public UISprite			m_Background_Gun1;
	public UILabel			m_Label_Gun1;
	public UISprite			m_Sprite_SelGun1;
	public UISprite			m_Sprite_GunFBG1;
	public UISprite			m_Sprite_GunSBG1;
	public UISprite			m_Sprite_Gun1;
	public GameObject		m_Button_Gun2;
	public UISprite			m_Background_Gun2;
	public UILabel			m_Label_Gun2;
	public UISprite			m_Sprite_SelGun2;
	public UISprite			m_Sprite_GunFBG2;
	public UISprite			m_Sprite_GunSBG2;
	public UISprite			m_Sprite_Gun2;
	public GameObject		m_Button_Gun3;
	public UISprite			m_Background_Gun3;
	public UILabel			m_Label_Gun3;
	public UISprite			m_Sprite_SelGun3;
	public UISprite			m_Sprite_GunSBG3;
	public UISprite			m_Sprite_GunFBG3;
	public UISprite			m_Sprite_Gun3;
	public GameObject		m_Button_Gun4;
	public UISprite			m_Background_Gun4;
	public UILabel			m_Label_Gun4;
	public UISprite			m_Sprite_SelGun4;
	public UISprite			m_Sprite_Gun4;
	public UISprite			m_Sprite_GunFBG4;
	public UISprite			m_Sprite_GunSBG4;

	
	/// <summary>
	/// In the name area, the evolve and original buttons each keep their GameObject, background
	/// sprite and label as separate fields.
	/// </summary>
	public GameObject		m_GunName;
	public UILabel			m_Label_GunName;
	public UILabel			m_Label_UnEvo;
	public UILabel			m_Label_Desc;
	public GameObject		m_Button_Evo;
	public UISprite			m_Background_Evo;
	public UILabel			m_Label_Evo;
	public GameObject		m_Button_Ori;
	public UISprite			m_Background_Ori;
	public UILabel			m_Label_Ori;
	public UISprite			m_Sprite_Oribg;
	public UISprite			m_Sprite_NameLine;
	public UISprite			m_Sprite_NameLine1;
	public UISprite			m_Sprite_Tiltlebg;
	public UISprite			m_Sprite_huanwen;
	public UISprite			m_Sprite_huawen1;
	public UISprite			m_Sprite_huawen2;

	
	/// <summary>
	/// The current and next skill blocks use matching sets of references, and m_Sprite_Arrow is
	/// declared between them.
	/// </summary>
	public GameObject		m_TruthSkill;
	public GameObject		m_CurSkill;
	public UISprite			m_Sprite_CurSkillBG;
	public UISprite			m_Sprite_CurSkillQuality;
	public UISprite			m_Sprite_CurSkillIcon;
	public UISprite			m_Sprite_CurSkillNameBG;
	public UILabel			m_Label_CurSkillName;
	public UILabel			m_Label_CurSkillLvl;
	public UILabel			m_Label_CurSkillDesc;
	public UISprite			m_Sprite_CurSkillBg2;
	public UISprite			m_Sprite_CurSkillHuawen;

	public GameObject		m_NextSkill;
	public UISprite			m_Sprite_NextSkillBG;
	public UISprite			m_Sprite_NextSkillQuality;
	public UISprite			m_Sprite_NextSkillIcon;
	public UISprite			m_Sprite_NextSkillNameBG;
	public UILabel			m_Label_NextSkillName;
	public UILabel			m_Label_NextSkillLvl;
	public UILabel			m_Label_NextSkillDesc;
	public UISprite			m_Sprite_NextSkillBg3;
	public UISprite			m_Sprite_NextSkillHuawen;

	public UISprite			m_Sprite_Arrow;

	/// <summary>
	/// Unlike the current and next blocks, the evolved skill block has no level label and adds
	/// m_Label_EvoTip.
	/// </summary>
	public GameObject		m_EvoSkill;
	public UISprite			m_Sprite_EvoSkillHuawen;
	public UISprite			m_Sprite_EvoSkillQuality;
	public UISprite			m_Sprite_EvoSkillIcon;
	public UISprite			m_Sprite_EvoSkillNameBG;
	public UILabel			m_Label_EvoSkillName;
	public UILabel			m_Label_EvoSkillDesc;
	public UILabel			m_Label_EvoTip;

	public UISprite			m_Sprite_EvoBg;
	public UISprite			m_Sprite_EvoSkillbg;
	public UISprite			m_Sprite_Evobg2;
	public UISprite			m_Sprite_Evobg3;
}
