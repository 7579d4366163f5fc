/// <summary>
/// Holds public references to the NGUI sprites, labels and container objects of one screen, grouped
/// into a header, a level readout, four parallel gun buttons, a name and description area with two
/// buttons, and current, next and evolved skill panels. It has no methods, so every field is set
/// from outside the class, typically through Unity's serialization of public MonoBehaviour fields.
/// Each of the four gun groups has the same six members. Their declaration order differs between
/// groups, which does not matter because each field is reached by name.
/// </summary>
public class UI_TreasureGunUI : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject m_UI_TreasureGun;

	public UnityEngine.GameObject m_uipos;

	public UnityEngine.GameObject m_Top;

	public UnityEngine.GameObject m_Close_Gun;

	public UISprite m_Background_Gun;

	public UILabel m_Label_Gun;

	public UILabel m_Label_Title;

	public UISprite m_Sprite_TopBG;

	public UnityEngine.GameObject m_BGPos;

	public UISprite m_Sprite_bgblack;

	public UISprite m_Sprite_bg1;

	public UnityEngine.GameObject m_GunLvl;

	public UISprite m_Sprite_GunLvlRight;

	public UISprite m_Sprite_GunLvlLeft;

	public UILabel m_Label_GunLvlTitle;

	public UILabel m_Label_GunLvlNum;

	public UnityEngine.GameObject m_SelGun;

	public UISprite m_Sprite_SelGunBG;

	public UISprite m_Sprite_SelGunLine;

	public UnityEngine.GameObject m_Button_Gun1;

	public UISprite m_Background_Gun1;

	public UILabel m_Label_Gun1;

	public UISprite m_Sprite_SelGun1;

	public UISprite m_Sprite_GunFBG1;

	public UISprite m_Sprite_GunSBG1;

	public UISprite m_Sprite_Gun1;

	public UnityEngine.GameObject m_Button_Gun2;

	public UISprite m_Background_Gun2;

	public UILabel m_Label_Gun2;

	public UISprite m_Sprite_SelGun2;

	public UISprite m_Sprite_GunFBG2;

	public UISprite m_Sprite_GunSBG2;

	public UISprite m_Sprite_Gun2;

	public UnityEngine.GameObject m_Button_Gun3;

	public UISprite m_Background_Gun3;

	public UILabel m_Label_Gun3;

	public UISprite m_Sprite_SelGun3;

	public UISprite m_Sprite_GunSBG3;

	public UISprite m_Sprite_GunFBG3;

	public UISprite m_Sprite_Gun3;

	public UnityEngine.GameObject m_Button_Gun4;

	public UISprite m_Background_Gun4;

	public UILabel m_Label_Gun4;

	public UISprite m_Sprite_SelGun4;

	public UISprite m_Sprite_Gun4;

	public UISprite m_Sprite_GunFBG4;

	public UISprite m_Sprite_GunSBG4;

	public UnityEngine.GameObject m_GunName;

	public UILabel m_Label_GunName;

	public UILabel m_Label_UnEvo;

	public UILabel m_Label_Desc;

	public UnityEngine.GameObject m_Button_Evo;

	public UISprite m_Background_Evo;

	public UILabel m_Label_Evo;

	public UnityEngine.GameObject m_Button_Ori;

	public UISprite m_Background_Ori;

	public UILabel m_Label_Ori;

	public UISprite m_Sprite_Oribg;

	public UISprite m_Sprite_NameLine;

	public UISprite m_Sprite_NameLine1;

	public UISprite m_Sprite_Tiltlebg;

	public UISprite m_Sprite_huanwen;

	public UISprite m_Sprite_huawen1;

	public UISprite m_Sprite_huawen2;

	public UnityEngine.GameObject m_TruthSkill;

	public UnityEngine.GameObject m_CurSkill;

	public UISprite m_Sprite_CurSkillBG;

	public UISprite m_Sprite_CurSkillQuality;

	public UISprite m_Sprite_CurSkillIcon;

	public UISprite m_Sprite_CurSkillNameBG;

	public UILabel m_Label_CurSkillName;

	public UILabel m_Label_CurSkillLvl;

	public UILabel m_Label_CurSkillDesc;

	public UISprite m_Sprite_CurSkillBg2;

	public UISprite m_Sprite_CurSkillHuawen;

	public UnityEngine.GameObject m_NextSkill;

	public UISprite m_Sprite_NextSkillBG;

	public UISprite m_Sprite_NextSkillQuality;

	public UISprite m_Sprite_NextSkillIcon;

	public UISprite m_Sprite_NextSkillNameBG;

	public UILabel m_Label_NextSkillName;

	public UILabel m_Label_NextSkillLvl;

	public UILabel m_Label_NextSkillDesc;

	public UISprite m_Sprite_NextSkillBg3;

	public UISprite m_Sprite_NextSkillHuawen;

	public UISprite m_Sprite_Arrow;

	public UnityEngine.GameObject m_EvoSkill;

	public UISprite m_Sprite_EvoSkillHuawen;

	public UISprite m_Sprite_EvoSkillQuality;

	public UISprite m_Sprite_EvoSkillIcon;

	public UISprite m_Sprite_EvoSkillNameBG;

	public UILabel m_Label_EvoSkillName;

	public UILabel m_Label_EvoSkillDesc;

	public UILabel m_Label_EvoTip;

	public UISprite m_Sprite_EvoBg;

	public UISprite m_Sprite_EvoSkillbg;

	public UISprite m_Sprite_Evobg2;

	public UISprite m_Sprite_Evobg3;
}
