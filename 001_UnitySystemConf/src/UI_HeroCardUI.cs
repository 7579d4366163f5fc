/*
 * Caches references to the widgets of a hero card by resolving fixed child paths under the
 * script's own game object. InitView must run before other code reads these fields. When the
 * object is missing, it exits and every field keeps its prior value. Two objects, m_basePro and
 * m_addPro, sit directly under the root, and everything else lives under m_UI_pos. Each lookup is
 * a separate path from the root.
 */
using UnityEngine;
public class UI_HeroCardUI : UIScriptInfo 
{
	public GameObject m_basePro;
	public GameObject m_addPro;
	public GameObject m_UI_pos;
	/// <summary>
	/// Parent of the ten star slots m_Sprite_starpos0 to m_Sprite_starpos9. The digit in each field
	/// name matches the digit in its child's name one to one.
	/// </summary>
	public GameObject m_AllStarPos;
	public UISprite m_Sprite_starpos0;
	public UISprite m_Sprite_starpos1;
	public UISprite m_Sprite_starpos2;
	public UISprite m_Sprite_starpos3;
	public UISprite m_Sprite_starpos4;
	public UISprite m_Sprite_starpos5;
	public UISprite m_Sprite_starpos6;
	public UISprite m_Sprite_starpos7;
	public UISprite m_Sprite_starpos8;
	public UISprite m_Sprite_starpos9;
	public GameObject m_Button_DetailInfo;
	public UILabel m_Label_HP;
	public UILabel m_Label_AT;
	public GameObject m_Sprite_HeroInfoBG;
	public UISprite m_Sprite_Nation;
	public UISprite m_Sprite_HeroInfoBG1;
	public GameObject m_Button_addexp;
	public UILabel m_Label_lv;
	public UILabel m_Label_Title;
	public UILabel m_Label_name;
	public UILabel m_Label_Nation;
	public UISlider m_ProgressBar_exp;
	public UISprite m_Sprite_HeroSing;
	public UILabel m_Label_HeroSing;
	public UILabel m_Label_Ability;
	public UILabel m_Label_CampType;
	public UISprite m_Sprite_CampType;
	public GameObject m_UpstarShowTextPos;
	public GameObject m_heropos;
	public UISprite m_SlideArea;
	public UISprite m_Sprite_HeroRate;
	public UISprite m_Sprite_HeroRateBG;
	public UILabel m_HeroRateText;
	public override void InitView()
	{
		// Returns early without touching any field when the script has no attached object.
		if (gameObject == null)
		{
			return;
		}
		// A missing child makes FindChild return null, so .gameObject throws
		// NullReferenceException and ends the method. Fields set on earlier lines stay assigned.
		m_basePro = gameObject.transform.FindChild( "m_basePro" ).gameObject;
		m_addPro = gameObject.transform.FindChild( "m_addPro" ).gameObject;
		m_UI_pos = gameObject.transform.FindChild( "m_UI_pos" ).gameObject;
		m_AllStarPos = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos" ).gameObject;
		// Each star slot is fetched as a UISprite. A slot child without that component leaves its
		// field null, with no error raised here.
		m_Sprite_starpos0 = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos/m_Sprite_starpos0" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_starpos1 = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos/m_Sprite_starpos1" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_starpos2 = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos/m_Sprite_starpos2" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_starpos3 = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos/m_Sprite_starpos3" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_starpos4 = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos/m_Sprite_starpos4" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_starpos5 = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos/m_Sprite_starpos5" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_starpos6 = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos/m_Sprite_starpos6" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_starpos7 = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos/m_Sprite_starpos7" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_starpos8 = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos/m_Sprite_starpos8" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_starpos9 = gameObject.transform.FindChild( "m_UI_pos/m_AllStarPos/m_Sprite_starpos9" ).GetComponent<UISprite>() as UISprite;
		m_Button_DetailInfo = gameObject.transform.FindChild( "m_UI_pos/m_Button_DetailInfo" ).gameObject;
		// The HP and AT labels sit under board nodes, HeroHPBoard and HeroATBoard, which are not
		// stored.
		m_Label_HP = gameObject.transform.FindChild( "m_UI_pos/HeroHPBoard/m_Label_HP" ).GetComponent<UILabel>() as UILabel;
		m_Label_AT = gameObject.transform.FindChild( "m_UI_pos/HeroATBoard/m_Label_AT" ).GetComponent<UILabel>() as UILabel;
		// Kept as a GameObject, not a component. The following lookups reach its children by
		// repeating its full path from the root rather than searching from this object.
		m_Sprite_HeroInfoBG = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG" ).gameObject;
		m_Sprite_Nation = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Sprite_Nation" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_HeroInfoBG1 = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Sprite_HeroInfoBG1" ).GetComponent<UISprite>() as UISprite;
		// In the attribute panel the add-exp button sits directly under the root container, but
		// here it is nested inside the info background. Code shared between the two screens must
		// not assume the same path.
		m_Button_addexp = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Button_addexp" ).gameObject;
		m_Label_lv = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Label_lv" ).GetComponent<UILabel>() as UILabel;
		m_Label_Title = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Label_Title" ).GetComponent<UILabel>() as UILabel;
		m_Label_name = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Label_name" ).GetComponent<UILabel>() as UILabel;
		m_Label_Nation = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Label_Nation" ).GetComponent<UILabel>() as UILabel;
		m_ProgressBar_exp = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_ProgressBar_exp" ).GetComponent<UISlider>() as UISlider;
		m_Sprite_HeroSing = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Sprite_HeroSing" ).GetComponent<UISprite>() as UISprite;
		m_Label_HeroSing = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Label_HeroSing" ).GetComponent<UILabel>() as UILabel;
		// HeroAbilityBoard is an intermediate node between the info background and the ability
		// label; no field stores it.
		m_Label_Ability = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/HeroAbilityBoard/m_Label_Ability" ).GetComponent<UILabel>() as UILabel;
		m_Label_CampType = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Label_CampType" ).GetComponent<UILabel>() as UILabel;
		m_Sprite_CampType = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroInfoBG/m_Sprite_CampType" ).GetComponent<UISprite>() as UISprite;
		m_UpstarShowTextPos = gameObject.transform.FindChild( "m_UI_pos/m_UpstarShowTextPos" ).gameObject;
		m_heropos = gameObject.transform.FindChild( "m_UI_pos/m_heropos" ).gameObject;
		// m_SlideArea is fetched as a UISprite, so its child must carry that component for the
		// field to be non-null.
		m_SlideArea = gameObject.transform.FindChild( "m_UI_pos/m_SlideArea" ).GetComponent<UISprite>() as UISprite;
		// The rate sprite, its background and its text form a three-level chain: m_HeroRateText
		// sits inside m_Sprite_HeroRateBG, which sits inside m_Sprite_HeroRate.
		m_Sprite_HeroRate = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroRate" ).GetComponent<UISprite>() as UISprite;
		m_Sprite_HeroRateBG = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroRate/m_Sprite_HeroRateBG" ).GetComponent<UISprite>() as UISprite;
		m_HeroRateText = gameObject.transform.FindChild( "m_UI_pos/m_Sprite_HeroRate/m_Sprite_HeroRateBG/m_HeroRateText" ).GetComponent<UILabel>() as UILabel;
	}
}
