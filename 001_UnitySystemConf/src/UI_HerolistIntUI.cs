/*
 * Resolves this view's widgets into public fields from fixed paths directly under m_uipos, one
 * lookup per field in declaration order. Several sets are indexed 0 to 3: Background_Up with
 * Button_Up, KindNum with Progress_KindBar, and skillLock, skillName, skillSimpleLv and
 * skillSimpleTip. The remaining fields are single labels, sprites, sliders and plain objects. Each
 * set is flat in the hierarchy, so index digits alone tie a Background_Up to its Button_Up. The
 * first missing path throws and stops the lookups after it.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CHeroListInt uses, by path under m_uipos.
/// </summary>
public class UI_HerolistIntUI : UIScriptInfo
{
	/// <summary>
	/// Background_Up0 to 3 are fetched as UISprite, while the Button_Up nodes with the same digits
	/// are kept as plain GameObjects.
	/// </summary>
	public UISprite m_Background_Up0;
	public UISprite m_Background_Up1;
	public UISprite m_Background_Up2;
	public UISprite m_Background_Up3;
	public GameObject m_Button_Close;
	public GameObject m_Button_From;
	public GameObject m_Button_Up0;
	public GameObject m_Button_Up1;
	public GameObject m_Button_Up2;
	public GameObject m_Button_Up3;
	public GameObject m_GameObject_SkillDec;
	/// <summary>
	/// m_heroeffpos and m_heropos are two separate nodes kept as GameObjects; no component is read
	/// from them.
	/// </summary>
	public GameObject m_heroeffpos;
	public GameObject m_heropos;
	/// <summary>
	/// m_HeroRateText is fetched as a UILabel even though its name lacks the Label_ prefix, so its
	/// node must carry a UILabel.
	/// </summary>
	public UILabel m_HeroRateText;
	public UILabel m_Label_HeroIntDec;
	public UILabel m_Label_HeroIntInfo;
	public UILabel m_Label_HeroKindDc;
	public UILabel m_Label_HeroName;
	public UILabel m_Label_HeroSingDc;
	/// <summary>
	/// KindNum0 to 3 pair by digit with Progress_KindBar0 to 3 further down; nothing here links
	/// them except the names.
	/// </summary>
	public UILabel m_Label_KindNum0;
	public UILabel m_Label_KindNum1;
	public UILabel m_Label_KindNum2;
	public UILabel m_Label_KindNum3;
	/// <summary>
	/// A single skillDes label, unlike the four-slot skill label sets that follow.
	/// </summary>
	public UILabel m_Label_skillDes;
	/// <summary>
	/// The skillLock, skillName, skillSimpleLv and skillSimpleTip sets run 0 to 3 and, like every
	/// field here, are found flat under m_uipos.
	/// </summary>
	public UILabel m_Label_skillLock0;
	public UILabel m_Label_skillLock1;
	public UILabel m_Label_skillLock2;
	public UILabel m_Label_skillLock3;
	public UILabel m_Label_skillName0;
	public UILabel m_Label_skillName1;
	public UILabel m_Label_skillName2;
	public UILabel m_Label_skillName3;
	public UILabel m_Label_skillSimpleLv0;
	public UILabel m_Label_skillSimpleLv1;
	public UILabel m_Label_skillSimpleLv2;
	public UILabel m_Label_skillSimpleLv3;
	public UILabel m_Label_skillSimpleTip0;
	public UILabel m_Label_skillSimpleTip1;
	public UILabel m_Label_skillSimpleTip2;
	public UILabel m_Label_skillSimpleTip3;
	/// <summary>
	/// m_Label_SoulStoneNum and m_SoulStone are sibling nodes under m_uipos, not parent and child.
	/// </summary>
	public UILabel m_Label_SoulStoneNum;
	/// <summary>
	/// m_Progress_Bar and the four KindBar fields are fetched as UISlider. A node without that
	/// component leaves its field null without an error.
	/// </summary>
	public UISlider m_Progress_Bar;
	public UISlider m_Progress_KindBar0;
	public UISlider m_Progress_KindBar1;
	public UISlider m_Progress_KindBar2;
	public UISlider m_Progress_KindBar3;
	/// <summary>
	/// m_SlideArea is bound as a UISprite, so its node must carry one.
	/// </summary>
	public UISprite m_SlideArea;
	public GameObject m_SoulStone;
	public UISprite m_Sprite_BgTop3;
	public UISprite m_Sprite_HeroRate;
	public UISprite m_Sprite_HeroRateBG;
	public UISprite m_Sprite_HeroSing;
	public UISprite m_Sprite_HeroSton;

	public override void InitView()
	{
		// A missing or destroyed gameObject, which Unity's == reports as null, makes InitView
		// return before any lookup, and every field keeps its previous value.
		if (null == base.gameObject)
		{
			return;
		}
		// Each path is relative to this object's transform, and FindChild steps into m_uipos
		// first. If any step is missing, FindChild gives null, and GetComponent or .gameObject on
		// that throws NullReferenceException.
		m_Background_Up0 = base.gameObject.transform.FindChild("m_uipos/m_Background_Up0").GetComponent<UISprite>();
		m_Background_Up1 = base.gameObject.transform.FindChild("m_uipos/m_Background_Up1").GetComponent<UISprite>();
		m_Background_Up2 = base.gameObject.transform.FindChild("m_uipos/m_Background_Up2").GetComponent<UISprite>();
		m_Background_Up3 = base.gameObject.transform.FindChild("m_uipos/m_Background_Up3").GetComponent<UISprite>();
		m_Button_Close = base.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Button_From = base.gameObject.transform.FindChild("m_uipos/m_Button_From").gameObject;
		m_Button_Up0 = base.gameObject.transform.FindChild("m_uipos/m_Button_Up0").gameObject;
		m_Button_Up1 = base.gameObject.transform.FindChild("m_uipos/m_Button_Up1").gameObject;
		m_Button_Up2 = base.gameObject.transform.FindChild("m_uipos/m_Button_Up2").gameObject;
		m_Button_Up3 = base.gameObject.transform.FindChild("m_uipos/m_Button_Up3").gameObject;
		m_GameObject_SkillDec = base.gameObject.transform.FindChild("m_uipos/m_GameObject_SkillDec").gameObject;
		m_heroeffpos = base.gameObject.transform.FindChild("m_uipos/m_heroeffpos").gameObject;
		m_heropos = base.gameObject.transform.FindChild("m_uipos/m_heropos").gameObject;
		m_HeroRateText = base.gameObject.transform.FindChild("m_uipos/m_HeroRateText").GetComponent<UILabel>();
		m_Label_HeroIntDec = base.gameObject.transform.FindChild("m_uipos/m_Label_HeroIntDec").GetComponent<UILabel>();
		m_Label_HeroIntInfo = base.gameObject.transform.FindChild("m_uipos/m_Label_HeroIntInfo").GetComponent<UILabel>();
		m_Label_HeroKindDc = base.gameObject.transform.FindChild("m_uipos/m_Label_HeroKindDc").GetComponent<UILabel>();
		m_Label_HeroName = base.gameObject.transform.FindChild("m_uipos/m_Label_HeroName").GetComponent<UILabel>();
		m_Label_HeroSingDc = base.gameObject.transform.FindChild("m_uipos/m_Label_HeroSingDc").GetComponent<UILabel>();
		m_Label_KindNum0 = base.gameObject.transform.FindChild("m_uipos/m_Label_KindNum0").GetComponent<UILabel>();
		m_Label_KindNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_KindNum1").GetComponent<UILabel>();
		m_Label_KindNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_KindNum2").GetComponent<UILabel>();
		m_Label_KindNum3 = base.gameObject.transform.FindChild("m_uipos/m_Label_KindNum3").GetComponent<UILabel>();
		m_Label_skillDes = base.gameObject.transform.FindChild("m_uipos/m_Label_skillDes").GetComponent<UILabel>();
		m_Label_skillLock0 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillLock0").GetComponent<UILabel>();
		m_Label_skillLock1 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillLock1").GetComponent<UILabel>();
		m_Label_skillLock2 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillLock2").GetComponent<UILabel>();
		m_Label_skillLock3 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillLock3").GetComponent<UILabel>();
		m_Label_skillName0 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillName0").GetComponent<UILabel>();
		m_Label_skillName1 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillName1").GetComponent<UILabel>();
		m_Label_skillName2 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillName2").GetComponent<UILabel>();
		m_Label_skillName3 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillName3").GetComponent<UILabel>();
		m_Label_skillSimpleLv0 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillSimpleLv0").GetComponent<UILabel>();
		m_Label_skillSimpleLv1 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillSimpleLv1").GetComponent<UILabel>();
		m_Label_skillSimpleLv2 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillSimpleLv2").GetComponent<UILabel>();
		m_Label_skillSimpleLv3 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillSimpleLv3").GetComponent<UILabel>();
		m_Label_skillSimpleTip0 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillSimpleTip0").GetComponent<UILabel>();
		m_Label_skillSimpleTip1 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillSimpleTip1").GetComponent<UILabel>();
		m_Label_skillSimpleTip2 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillSimpleTip2").GetComponent<UILabel>();
		m_Label_skillSimpleTip3 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillSimpleTip3").GetComponent<UILabel>();
		m_Label_SoulStoneNum = base.gameObject.transform.FindChild("m_uipos/m_Label_SoulStoneNum").GetComponent<UILabel>();
		m_Progress_Bar = base.gameObject.transform.FindChild("m_uipos/m_Progress_Bar").GetComponent<UISlider>();
		m_Progress_KindBar0 = base.gameObject.transform.FindChild("m_uipos/m_Progress_KindBar0").GetComponent<UISlider>();
		m_Progress_KindBar1 = base.gameObject.transform.FindChild("m_uipos/m_Progress_KindBar1").GetComponent<UISlider>();
		m_Progress_KindBar2 = base.gameObject.transform.FindChild("m_uipos/m_Progress_KindBar2").GetComponent<UISlider>();
		m_Progress_KindBar3 = base.gameObject.transform.FindChild("m_uipos/m_Progress_KindBar3").GetComponent<UISlider>();
		m_SlideArea = base.gameObject.transform.FindChild("m_uipos/m_SlideArea").GetComponent<UISprite>();
		m_SoulStone = base.gameObject.transform.FindChild("m_uipos/m_SoulStone").gameObject;
		m_Sprite_BgTop3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_BgTop3").GetComponent<UISprite>();
		m_Sprite_HeroRate = base.gameObject.transform.FindChild("m_uipos/m_Sprite_HeroRate").GetComponent<UISprite>();
		m_Sprite_HeroRateBG = base.gameObject.transform.FindChild("m_uipos/m_Sprite_HeroRateBG").GetComponent<UISprite>();
		m_Sprite_HeroSing = base.gameObject.transform.FindChild("m_uipos/m_Sprite_HeroSing").GetComponent<UISprite>();
		// Last lookup. When it runs, every earlier path has resolved, though any GetComponent
		// result may still be null.
		m_Sprite_HeroSton = base.gameObject.transform.FindChild("m_uipos/m_Sprite_HeroSton").GetComponent<UISprite>();
	}
}
