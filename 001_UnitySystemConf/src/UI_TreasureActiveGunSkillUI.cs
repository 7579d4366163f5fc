/*
 * Holds references for a gun-skill popup as public fields on a MonoBehaviour. This class has no
 * InitView and no lookup code of its own. Since Unity serializes public fields of a MonoBehaviour,
 * the fields get their values only through the Inspector or other code.
 */
using UnityEngine;

/// <summary>
/// Unlike the other panels, this class derives from MonoBehaviour directly, not from UIScriptInfo.
/// </summary>
public class UI_TreasureActiveGunSkillUI : MonoBehaviour {

	public GameObject m_UI_TreasureActiveGunSkill;
	/// <summary>
	/// Here m_uipos is typed as UISprite, where the other panels store it as a GameObject.
	/// </summary>
	public UISprite m_uipos;
	public GameObject m_Button_GunSkillConfirm;
	public UISprite m_Background_GunSkillConfirm;
	public UILabel m_Label_GunSkillConfirm;
	public GameObject m_GunSkilluipos;
	public UILabel m_Label_GunSkillTitle1;
	public UILabel m_Label_GunSkillTitle2;
	public UILabel m_Label_GunSkillbg2;
	public GameObject m_GunSkill_Attlistonld;
	/// <summary>
	/// Four attribute rows follow, numbered 0 to 3, and each has a row object, a text label and a
	/// next-value label.
	/// </summary>
	public GameObject m_Attlist_0;
	public UILabel m_Label_AttText0;
	public UILabel m_Label_NextValue0;
	public GameObject m_Attlist_1;
	public UILabel m_Label_AttText1;
	public UILabel m_Label_NextValue1;
	public GameObject m_Attlist_2;
	public UILabel m_Label_AttText2;
	public UILabel m_Label_NextValue2;
	public GameObject m_Attlist_3;
	public UILabel m_Label_AttText3;
	public UILabel m_Label_NextValue3;
	public GameObject m_GunSkillInfo;
	public UILabel m_Label_GunSkillName;
	public UISprite m_Sprite_GunSkillNameBGLeft;
	public UISprite m_Sprite_GunSkillNameBGRight;
	public UILabel m_Label_GunSkillDesc;
	public GameObject m_GunSkilluiposbg;
	public GameObject m_effectpos1;
	public GameObject m_effectpos2;
	public GameObject m_effectpostitle;
	public GameObject m_GameObject_titlepic;
	/// <summary>
	/// Four title background sprites. Nothing in this class sets them, so they stay null unless
	/// assigned from outside.
	/// </summary>
	public UISprite m_Sprite_Titlebg1;
	public UISprite m_Sprite_Titlebg2;
	public UISprite m_Sprite_Titlebg3;
	public UISprite m_Sprite_Titlebg4;
}
