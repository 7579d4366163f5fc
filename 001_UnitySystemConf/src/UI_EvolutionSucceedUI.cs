/*
 * Binds a UI panel's scene objects to typed fields. InitView walks this object's transform by
 * slash-separated child paths and stores either the found GameObject or its UISprite or UILabel
 * component in a public field. Every path starts at m_UI_pos, and several fields point at children
 * of other fields' objects, so the scene hierarchy must match these strings exactly. The class
 * holds no other logic, and InitView is the only code here that fills the fields.
 */
using UnityEngine;

/// <summary>
/// Derives from UIScriptInfo and overrides its InitView; the gameObject it reads is reached through
/// that base type.
/// </summary>
public class UI_EvolutionSucceedUI : UIScriptInfo
{
	/// <summary>
	/// Root container: every path in InitView begins with this name, so renaming it in the scene
	/// breaks all the lookups.
	/// </summary>
	public GameObject m_UI_pos ;
	public UISprite m_effectpos1 ;
	public UISprite m_effectpos2 ;
	public GameObject m_Button_closed ;
	public UILabel m_Label ;
	/// <summary>
	/// The eight add labels, numbered 0 to 7, all sit under Group_add, which has no field of its
	/// own and appears only inside the paths.
	/// </summary>
	public UILabel m_Label_add0 ;
	public UILabel m_Label_add1 ;
	public UILabel m_Label_add2 ;
	public UILabel m_Label_add3 ;
	public UILabel m_Label_add4 ;
	public UILabel m_Label_add5 ;
	public UILabel m_Label_add6 ;
	public UILabel m_Label_add7 ;
	public UISprite m_Sprite_RoleTitle ;
	public UILabel m_Label_QualityLVText ;
	public UILabel m_Label_MaxLvUnlock ;
	public UILabel m_Label_Title ;
	public UISprite m_Sprite_bg ;
	public GameObject m_HeroPos ;
	public UILabel m_Label_RotateModel ;
	public GameObject m_HeroAddPos ;
	public UISprite m_Sprite_TitleText ;
	public GameObject m_Title ;
	public UILabel m_Label_Title1 ;
	public UILabel m_Label_Title2 ;
	public UILabel m_Label_Evolution1 ;
	public UILabel m_Label_Evolution2 ;
	public UISprite m_Sprite_light1 ;
	public UISprite m_Sprite_light2 ;
	public UISprite m_Sprite_light3 ;
	public UISprite m_Sprite_lightBG ;
	public GameObject m_GameObject_Bg ;
	public UISprite m_Sprite_Line1 ;
	public UISprite m_Sprite_Line2 ;
	public UISprite m_Sprite_Line3 ;
	public UISprite m_Sprite_Line4 ;
	public UISprite m_Sprite_Line5 ;
	public UISprite m_Sprite_Line6 ;
	public UISprite m_Sprite_Line7 ;
	public GameObject m_GameObject_RelShipPos ;
	public GameObject m_GameObject_RelShip ;
	public GameObject m_GameObject_SkillPos ;
	public GameObject m_GameObject_NewSkill ;
	public UISprite m_Sprite_SkillIcon ;
	public UILabel m_Label_SkillName1 ;
	public UILabel m_Label_SkillName2 ;
	public UILabel m_Label_DecS ;
	public GameObject m_Button_Share ;
	/// <summary>
	/// Each lookup is independent and relative to this object's transform, so their order has no
	/// effect on the result. FindChild returns null for a path that does not exist, and the chained
	/// .gameObject or GetComponent then throws, which leaves every later field unassigned. A child
	/// that exists but lacks the requested component gives null from GetComponent instead.
	/// </summary>
	public override void InitView()
	{
		// If gameObject is null, the method returns at once and every field keeps its previous
		// value.
		if(gameObject == null){
			return;
		}
		// Fields typed GameObject keep the object itself; the others fetch a component from the
		// found child with GetComponent.
		m_UI_pos = gameObject.transform.FindChild("m_UI_pos").gameObject; ;
		m_effectpos1 = gameObject.transform.FindChild("m_UI_pos/m_effectpos1").GetComponent<UISprite>() ;
		m_effectpos2 = gameObject.transform.FindChild("m_UI_pos/m_effectpos2").GetComponent<UISprite>() ;
		m_Button_closed = gameObject.transform.FindChild("m_UI_pos/m_Button_closed").gameObject; ;
		// This label is a child of the close button's object, so moving it elsewhere in the scene
		// means changing this path.
		m_Label = gameObject.transform.FindChild("m_UI_pos/m_Button_closed/m_Label").GetComponent<UILabel>() ;
		m_Label_add0 = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add0").GetComponent<UILabel>() ;
		m_Label_add1 = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add1").GetComponent<UILabel>() ;
		m_Label_add2 = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add2").GetComponent<UILabel>() ;
		m_Label_add3 = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add3").GetComponent<UILabel>() ;
		m_Label_add4 = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add4").GetComponent<UILabel>() ;
		m_Label_add5 = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add5").GetComponent<UILabel>() ;
		m_Label_add6 = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add6").GetComponent<UILabel>() ;
		m_Label_add7 = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add7").GetComponent<UILabel>() ;
		m_Sprite_RoleTitle = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Sprite_RoleTitle").GetComponent<UISprite>() ;
		// Nested under m_Sprite_RoleTitle's object, so deactivating or moving that object also
		// affects this label.
		m_Label_QualityLVText = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Sprite_RoleTitle/m_Label_QualityLVText").GetComponent<UILabel>() ;
		m_Label_MaxLvUnlock = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_MaxLvUnlock").GetComponent<UILabel>() ;
		// Banner is another intermediate node with no field, just like Group_add.
		m_Label_Title = gameObject.transform.FindChild("m_UI_pos/Group_add/Banner/m_Label_Title").GetComponent<UILabel>() ;
		m_Sprite_bg = gameObject.transform.FindChild("m_UI_pos/m_Sprite_bg").GetComponent<UISprite>() ;
		m_HeroPos = gameObject.transform.FindChild("m_UI_pos/m_HeroPos").gameObject; ;
		// m_Label_RotateModel and m_HeroAddPos are children of m_HeroPos, so changes to
		// m_HeroPos's transform or active state carry over to them.
		m_Label_RotateModel = gameObject.transform.FindChild("m_UI_pos/m_HeroPos/m_Label_RotateModel").GetComponent<UILabel>() ;
		m_HeroAddPos = gameObject.transform.FindChild("m_UI_pos/m_HeroPos/m_HeroAddPos").gameObject; ;
		m_Sprite_TitleText = gameObject.transform.FindChild("m_UI_pos/m_Sprite_TitleText").GetComponent<UISprite>() ;
		m_Title = gameObject.transform.FindChild("m_UI_pos/m_Title").gameObject; ;
		m_Label_Title1 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Label_Title1").GetComponent<UILabel>() ;
		m_Label_Title2 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Label_Title2").GetComponent<UILabel>() ;
		m_Label_Evolution1 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Label_Evolution1").GetComponent<UILabel>() ;
		m_Label_Evolution2 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Label_Evolution2").GetComponent<UILabel>() ;
		m_Sprite_light1 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_light1").GetComponent<UISprite>() ;
		m_Sprite_light2 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_light2").GetComponent<UISprite>() ;
		m_Sprite_light3 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_light3").GetComponent<UISprite>() ;
		m_Sprite_lightBG = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_lightBG").GetComponent<UISprite>() ;
		m_GameObject_Bg = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg").gameObject; ;
		// The seven line sprites all live under m_GameObject_Bg, which is itself stored as a
		// GameObject above.
		m_Sprite_Line1 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line1").GetComponent<UISprite>() ;
		m_Sprite_Line2 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line2").GetComponent<UISprite>() ;
		m_Sprite_Line3 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line3").GetComponent<UISprite>() ;
		m_Sprite_Line4 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line4").GetComponent<UISprite>() ;
		m_Sprite_Line5 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line5").GetComponent<UISprite>() ;
		m_Sprite_Line6 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line6").GetComponent<UISprite>() ;
		m_Sprite_Line7 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line7").GetComponent<UISprite>() ;
		m_GameObject_RelShipPos = gameObject.transform.FindChild("m_UI_pos/m_GameObject_RelShipPos").gameObject; ;
		m_GameObject_RelShip = gameObject.transform.FindChild("m_UI_pos/m_GameObject_RelShipPos/m_GameObject_RelShip").gameObject; ;
		m_GameObject_SkillPos = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos").gameObject; ;
		m_GameObject_NewSkill = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos/m_GameObject_NewSkill").gameObject; ;
		// Three levels below m_UI_pos: the icon and both skill name labels are children of
		// m_GameObject_NewSkill, while m_Label_DecS sits one level higher under
		// m_GameObject_SkillPos.
		m_Sprite_SkillIcon = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos/m_GameObject_NewSkill/m_Sprite_SkillIcon").GetComponent<UISprite>() ;
		m_Label_SkillName1 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos/m_GameObject_NewSkill/m_Label_SkillName1").GetComponent<UILabel>() ;
		m_Label_SkillName2 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos/m_GameObject_NewSkill/m_Label_SkillName2").GetComponent<UILabel>() ;
		m_Label_DecS = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos/m_Label_DecS").GetComponent<UILabel>() ;
		// Last lookup; if any earlier path throws, this field is never reached and stays
		// unassigned.
		m_Button_Share = gameObject.transform.FindChild("m_UI_pos/m_Button_Share").gameObject; ;
	}
}
