/*
 * Caches references to the widgets of a hero attribute panel by resolving fixed child paths under
 * the script's own game object. InitView is the only method. It must run once the panel hierarchy
 * exists and before other code reads these fields, which otherwise hold whatever was assigned
 * earlier. Each lookup starts again from the root transform, so the lookups do not depend on each
 * other and their order carries no meaning.
 */
using UnityEngine;
public class UI_HeroAttributeUI : UIScriptInfo 
{
	/// <summary>
	/// Root container of the panel. Every path string below begins with this name, so renaming it
	/// in the hierarchy means editing each of those strings.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_Button_DetailInfo;
	public GameObject m_Button_addexp;
	public GameObject m_Button_GoQuality;
	public UISlider m_ProgressBar_exp;
	public UILabel m_Label_HeroLv;
	public UILabel m_Label_LvMaxInfo;
	public UILabel m_Label_lvMax;
	public UILabel m_Label_NextlvMax;
	public UILabel m_Label_HeroExp;
	public UILabel m_Label_HeroNextExp;
	public UISprite m_Sprite_bg1;
	public UILabel m_Label_HeroInt;
	public UILabel m_Label_Title;
	public GameObject m_HeroHP;
	public UILabel m_Label_HP;
	public UILabel m_Label_AT;
	public UILabel m_Label_LightDefense;
	public UILabel m_Label_BlackDefense;
	public GameObject m_Panel;
	public GameObject m_GameObject_SecAtr;
	public GameObject m_GameObject_VipAdd;
	public UILabel m_Label_VIPLv;
	public UILabel m_Label_AtrAddNum;
	public UISprite m_Sprite_BannerMain;
	public UILabel m_Label_MainAtrNum;
	public UISlider m_Progress_KindBar0;
	public UILabel m_Label_KindNum0;
	public UISlider m_Progress_KindBar1;
	public UILabel m_Label_KindNum1;
	public UISlider m_Progress_KindBar2;
	public UILabel m_Label_KindNum2;
	public UISlider m_Progress_KindBar3;
	public UILabel m_Label_KindNum3;
	public override void InitView()
	{
		// Returns early when the script has no attached object, leaving every field at its
		// previous value instead of throwing.
		if (gameObject == null)
		{
			return;
		}
		// FindChild resolves a slash-separated path relative to this transform and returns null
		// when any segment is missing. The following .gameObject or GetComponent call then throws
		// NullReferenceException, so fields assigned before that line keep their new values and
		// later ones are not updated.
		m_uipos = gameObject.transform.FindChild( "m_uipos" ).gameObject;
		m_Button_DetailInfo = gameObject.transform.FindChild( "m_uipos/m_Button_DetailInfo" ).gameObject;
		m_Button_addexp = gameObject.transform.FindChild( "m_uipos/m_Button_addexp" ).gameObject;
		m_Button_GoQuality = gameObject.transform.FindChild( "m_uipos/m_Button_GoQuality" ).gameObject;
		// GetComponent<UISlider>() returns null rather than throwing when the child exists but has
		// no UISlider, so this field can end up null without any error here.
		m_ProgressBar_exp = gameObject.transform.FindChild( "m_uipos/m_ProgressBar_exp" ).GetComponent<UISlider>() as UISlider;
		m_Label_HeroLv = gameObject.transform.FindChild( "m_uipos/m_Label_HeroLv" ).GetComponent<UILabel>() as UILabel;
		m_Label_LvMaxInfo = gameObject.transform.FindChild( "m_uipos/m_Label_LvMaxInfo" ).GetComponent<UILabel>() as UILabel;
		m_Label_lvMax = gameObject.transform.FindChild( "m_uipos/m_Label_lvMax" ).GetComponent<UILabel>() as UILabel;
		m_Label_NextlvMax = gameObject.transform.FindChild( "m_uipos/m_Label_NextlvMax" ).GetComponent<UILabel>() as UILabel;
		// GameObject_Exp is only an intermediate node in the path; no field stores it.
		m_Label_HeroExp = gameObject.transform.FindChild( "m_uipos/GameObject_Exp/m_Label_HeroExp" ).GetComponent<UILabel>() as UILabel;
		m_Label_HeroNextExp = gameObject.transform.FindChild( "m_uipos/GameObject_Exp/m_Label_HeroNextExp" ).GetComponent<UILabel>() as UILabel;
		m_Sprite_bg1 = gameObject.transform.FindChild( "m_uipos/m_Sprite_bg1" ).GetComponent<UISprite>() as UISprite;
		m_Label_HeroInt = gameObject.transform.FindChild( "m_uipos/m_Label_HeroInt" ).GetComponent<UILabel>() as UILabel;
		m_Label_Title = gameObject.transform.FindChild( "m_uipos/m_Label_Title" ).GetComponent<UILabel>() as UILabel;
		// The container m_HeroHP is stored, and the next line reaches its label through the same
		// prefix. Moving the label out of m_HeroHP would break only the label lookup.
		m_HeroHP = gameObject.transform.FindChild( "m_uipos/GameObject_HeroAtt/m_HeroHP" ).gameObject;
		m_Label_HP = gameObject.transform.FindChild( "m_uipos/GameObject_HeroAtt/m_HeroHP/m_Label_HP" ).GetComponent<UILabel>() as UILabel;
		// The AT, light-defense and black-defense containers are not stored, only their labels,
		// and each label is reached through its own intermediate node name.
		m_Label_AT = gameObject.transform.FindChild( "m_uipos/GameObject_HeroAtt/HeroAT/m_Label_AT" ).GetComponent<UILabel>() as UILabel;
		m_Label_LightDefense = gameObject.transform.FindChild( "m_uipos/GameObject_HeroAtt/HeroLightDefense/m_Label_LightDefense" ).GetComponent<UILabel>() as UILabel;
		m_Label_BlackDefense = gameObject.transform.FindChild( "m_uipos/GameObject_HeroAtt/HeroBlackDefense/m_Label_BlackDefense" ).GetComponent<UILabel>() as UILabel;
		// DragBox/m_Panel holds the secondary-attribute group, and the lines below extend this
		// prefix one level at a time. For example, m_Label_VIPLv ends up five levels below
		// m_uipos.
		m_Panel = gameObject.transform.FindChild( "m_uipos/DragBox/m_Panel" ).gameObject;
		m_GameObject_SecAtr = gameObject.transform.FindChild( "m_uipos/DragBox/m_Panel/m_GameObject_SecAtr" ).gameObject;
		m_GameObject_VipAdd = gameObject.transform.FindChild( "m_uipos/DragBox/m_Panel/m_GameObject_SecAtr/m_GameObject_VipAdd" ).gameObject;
		m_Label_VIPLv = gameObject.transform.FindChild( "m_uipos/DragBox/m_Panel/m_GameObject_SecAtr/m_GameObject_VipAdd/m_Label_VIPLv" ).GetComponent<UILabel>() as UILabel;
		m_Label_AtrAddNum = gameObject.transform.FindChild( "m_uipos/DragBox/m_Panel/m_GameObject_SecAtr/m_GameObject_VipAdd/m_Label_AtrAddNum" ).GetComponent<UILabel>() as UILabel;
		m_Sprite_BannerMain = gameObject.transform.FindChild( "m_uipos/DragBox/m_Panel/m_GameObject_SecAtr/m_Sprite_BannerMain" ).GetComponent<UISprite>() as UISprite;
		m_Label_MainAtrNum = gameObject.transform.FindChild( "m_uipos/DragBox/m_Panel/m_GameObject_SecAtr/m_Label_MainAtrNum" ).GetComponent<UILabel>() as UILabel;
		// The four Kind groups share one pattern: KindN holds m_Progress_KindBarN and
		// m_Label_KindNumN, for N from 0 to 3. Adding a fifth group needs two new fields and two
		// new lookups written the same way.
		m_Progress_KindBar0 = gameObject.transform.FindChild( "m_uipos/GameObject_Kind/Kind0/m_Progress_KindBar0" ).GetComponent<UISlider>() as UISlider;
		m_Label_KindNum0 = gameObject.transform.FindChild( "m_uipos/GameObject_Kind/Kind0/m_Label_KindNum0" ).GetComponent<UILabel>() as UILabel;
		m_Progress_KindBar1 = gameObject.transform.FindChild( "m_uipos/GameObject_Kind/Kind1/m_Progress_KindBar1" ).GetComponent<UISlider>() as UISlider;
		m_Label_KindNum1 = gameObject.transform.FindChild( "m_uipos/GameObject_Kind/Kind1/m_Label_KindNum1" ).GetComponent<UILabel>() as UILabel;
		m_Progress_KindBar2 = gameObject.transform.FindChild( "m_uipos/GameObject_Kind/Kind2/m_Progress_KindBar2" ).GetComponent<UISlider>() as UISlider;
		m_Label_KindNum2 = gameObject.transform.FindChild( "m_uipos/GameObject_Kind/Kind2/m_Label_KindNum2" ).GetComponent<UILabel>() as UILabel;
		m_Progress_KindBar3 = gameObject.transform.FindChild( "m_uipos/GameObject_Kind/Kind3/m_Progress_KindBar3" ).GetComponent<UISlider>() as UISlider;
		m_Label_KindNum3 = gameObject.transform.FindChild( "m_uipos/GameObject_Kind/Kind3/m_Label_KindNum3" ).GetComponent<UILabel>() as UILabel;
	}
}
